using System;
using CloudAdminAPI.Interfaces;

namespace CloudAdminAPI.Helper
{
    /// <summary>
    /// One row of the find list. The text fields start empty so the search can compare them
    /// whether or not the item's properties were loaded.
    /// </summary>
    public class FindItem
    {
        public IBaseItem BaseItem { get; set; }
        public Guid ItemId { get; set; }
        public Guid NodeType { get; set; }
        public int ImageIndex { get; set; }
        public string DisplayName { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string TypeText { get; set; } = string.Empty;
        public string DisplayPath { get; set; } = string.Empty;
        public string Destination { get; set; } = string.Empty;
        public string IpAddress { get; set; } = string.Empty;
        public string Username { get; set; } = string.Empty;
        public string Custom1 { get; set; } = string.Empty;
        public string Custom2 { get; set; } = string.Empty;
        public string Custom3 { get; set; } = string.Empty;
    }
}
