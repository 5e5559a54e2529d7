/*
 * Data classes for one vault's details and an item's username, optional password, title and
 * optional description under the 1.x version.
 */
namespace PlugIn1Password.DataObjects.Version1x
{
    public class CredDetails
    {
        public string uuid { get; set; }
        public string name { get; set; }
        public string type { get; set; }
        public string desc { get; set; }
        public string avatar { get; set; }
    }

    public class CredFields
    {
        public string username { get; set; }
        public string? password { get; set; }
        public string title { get; set; }
        public string? desc { get; set; }
    }
}
