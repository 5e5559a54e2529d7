/*
 * Data classes for item and vault listings under the 2.x command-line version. Unlike 1.x, where
 * Root holds a vault uuid and an Overview, here Root carries its title and its full Vault object
 * directly and uses snake_case date fields. Vault adds item count, version counters and
 * timestamps.
 */
using System;
using System.Collections.Generic;

namespace PlugIn1Password.DataObjects.Version2x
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
        public string id { get; set; }
        public string title { get; set; }
        public int version { get; set; }
        public Vault vault { get; set; }
        public string category { get; set; }
        public string last_edited_by { get; set; }
        public DateTime created_at { get; set; }
        public DateTime updated_at { get; set; }
        /// <summary>
        /// Nullable because an item may have no additional information.
        /// </summary>
        public string? additional_information { get; set; }
    }

    public class Vault
    {
        /// <summary>
        /// When a tree node's Tag is this type, BrowseSyncFolders.ReadCheckStates uses id as the
        /// key for the node's check state.
        /// </summary>
        public string id { get; set; }
        public string name { get; set; }
        public int content_version { get; set; }
        public int attribute_version { get; set; }
        public int items { get; set; }
        public string type { get; set; }
        public DateTime created_at { get; set; }
        public DateTime updated_at { get; set; }
    }
}
