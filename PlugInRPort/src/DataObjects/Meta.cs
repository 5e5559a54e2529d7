/*
 * Holds a single integer count as a plain settable property.
 */
namespace PlugInRPort.DataObjects
{
    public class Meta
    {
        public int count { get; set; }
    }

}
