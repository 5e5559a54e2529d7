using System.Collections.Generic;

namespace PlugInTopicus.DataObjects.ResponseJson
{
    // The JSON answers of the KeyHub REST API (application/vnd.topicus.keyhub+json) that
    // KeyHubClient reads: only the members the plug-in uses.

    /// <summary>A link of a KeyHub object; its id identifies the object.</summary>
    public class Link
    {
        public long Id { get; set; }
    }

    /// <summary>The signed-in account (account/me).</summary>
    public class Account
    {
        public List<Link> Links { get; set; }
    }

    /// <summary>A vault (of the account or of a group) with its records.</summary>
    public class Vault
    {
        public List<Record> Records { get; set; }
    }

    /// <summary>A record of a vault: name and user; the secret is read on its own (VaultRecord).</summary>
    public class Record
    {
        public List<Link> Links { get; set; }
        public string Name { get; set; }
        public string Username { get; set; }
    }

    /// <summary>A vault record read with additional=secret.</summary>
    public class VaultRecord
    {
        public AdditionalObjects AdditionalObjects { get; set; }
    }

    public class AdditionalObjects
    {
        public Secret Secret { get; set; }
    }

    public class Secret
    {
        public string Password { get; set; }
    }

    /// <summary>The groups of the account.</summary>
    public class Groups
    {
        public List<Group> Items { get; set; }
    }

    public class Group
    {
        public List<Link> Links { get; set; }
        public string Name { get; set; }
        public bool Admin { get; set; }
    }

    /// <summary>The rotating password of the account (account/provisioning/tokenpwd).</summary>
    public class TokenPassword
    {
        public string Password { get; set; }
    }
}
