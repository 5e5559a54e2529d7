/*
 * Data classes for vault details and item fields under the 2.x version. Unlike 1.x, CredFields
 * describes a single field of an item through its type, purpose, label and value. PasswordDetails
 * is attached only when present.
 */
namespace PlugIn1Password.DataObjects.Version2x
{
    public class CredDetails
    {
        public string uuid { get; set; }
        public string name { get; set; }
        public string type { get; set; }
        public string? desc { get; set; }
        public string avatar { get; set; }
    }

    public class PasswordDetails
    {
        public string strength { get; set; }
    }

    public class CredFields
    {
        public string id { get; set; }
        public string type { get; set; }
        public string purpose { get; set; }
        public string? label { get; set; }
        public string? value { get; set; }
        public string reference { get; set; }
        public PasswordDetails? password_details { get; set; }
    }
}
