/*
 * Holds one client's id, name and hostname as plain settable strings.
 */
namespace PlugInRPort.DataObjects
{
    public class Datum
    {
        public string id { get; set; }
        public string name { get; set; }
        public string hostname { get; set; }
    }
}
