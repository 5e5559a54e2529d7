/*
 * Data classes for item and vault listings under the 1.x command-line version. Root is one item,
 * pointing to its vault by vaultUuid and carrying title, URLs and tags in its Overview. Vault is a
 * vault entry identified by uuid.
 */
using System;
using System.Collections.Generic;

namespace PlugIn1Password.DataObjects.Version1x
{
    public class Overview
    {
        public List<object> URLs { get; set; }
        public string ainfo { get; set; }
        public bool pgrng { get; set; }
        public List<object> tags { get; set; }
        public string title { get; set; }
        public string url { get; set; }
    }

    public class Root
    {
        public string uuid { get; set; }
        public string templateUuid { get; set; }
        public string trashed { get; set; }
        public DateTime createdAt { get; set; }
        public DateTime updatedAt { get; set; }
        public string changerUuid { get; set; }
        public string vaultUuid { get; set; }
        public Overview overview { get; set; }
    }

    /// <summary>
    /// When a tree node's Tag is this type, BrowseSyncFolders.ReadCheckStates uses uuid as the key
    /// for the node's check state.
    /// </summary>
    public class Vault
    {
        public string uuid { get; set; }
        public string name { get; set; }
        public string type { get; set; }
        public string desc { get; set; }
    }
}
