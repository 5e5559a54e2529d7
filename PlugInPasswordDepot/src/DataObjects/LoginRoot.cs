/*
 * Plain data classes that the Password Depot helper fills from JSON replies with Newtonsoft.Json.
 * The lowercase property names are the JSON field names, so renaming one breaks that mapping.
 * LoginRoot holds the login reply. DatabaseEntries and RootEntry are the two shapes of the list
 * reply, holding Database and Entry items.
 */
namespace PlugInPasswordDepot.DataObjects
{
    /// <summary>
    /// The Login information
    /// </summary>
    public class LoginRoot
    {
        public string value { get; set; }
        /// <summary>
        /// After a successful login the helper copies access_token and client_id into its own
        /// fields and sends them as headers on later requests.
        /// </summary>
        public string access_token { get; set; }
        public string client_id { get; set; }
    }

    /// <summary>
    /// The databases properties
    /// </summary>
    public class Database
    {
        public string name { get; set; }
        public string fingerprint { get; set; }
        public System.DateTime date { get; set; }
        public string rights { get; set; }
        public string reasondelete { get; set; }
        public string hash { get; set; }
    }

    /// <summary>
    /// The Database Entries
    /// </summary>
    public class DatabaseEntries
    {
        /// <summary>
        /// The selection dialog shows each of these by name and keeps the whole object as the
        /// item's value.
        /// </summary>
        public System.Collections.Generic.List<Database> databases { get; set; }
        public string infoclasses { get; set; }
        public string policyforce { get; set; }
        public string policyminlength { get; set; }
        public string policyincludeatleast { get; set; }
        public string policymingroups { get; set; }
        public string policyselectedgroups { get; set; }
    }

    /// <summary>
    /// The Entries properties
    /// </summary>
    public class Entry
    {
        public string name { get; set; }
        public string fingerprint { get; set; }
        /// <summary>
        /// After parsing, the helper overwrites this with the fingerprint of the folder it queried,
        /// or an empty string at the top level, and later rebuilds the folder tree from it.
        /// </summary>
        public string parentfingerprint { get; set; }
        public string rights { get; set; }
        /// <summary>
        /// This is compared as text. The helper treats "-1" as a folder and "0" as a credential
        /// entry, and leaves any other value out of the sync list.
        /// </summary>
        public string itemclass { get; set; }
        public string login { get; set; }
        public string url { get; set; }
        public string importance { get; set; }
        public System.DateTime date { get; set; }
        public string icon { get; set; }
        public string secondeye { get; set; }
        public string hash { get; set; }
    }

    /// <summary>
    /// The Entries
    /// </summary>
    public class RootEntry
    {
        public string name { get; set; }
        public string parent { get; set; }
        public System.Collections.Generic.List<Entry> entries { get; set; }
        public string infoclasses { get; set; }
        public string reasondelete { get; set; }
    }
}
