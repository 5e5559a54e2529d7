using System;
using CloudAdminAPI.BaseIds;

namespace CloudAdminAPI.DataObjects
{
    /// <summary>
    /// Who holds an item (connected or checked out), since when and until when.
    /// </summary>
    [Serializable]
    public class ItemStateProperties
    {
        public Guid ItemId { get; set; }
        public ItemStateTypes StateType { get; set; }
        public Guid UserId { get; set; }
        public string UserName { get; set; } = string.Empty;
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Comment { get; set; } = string.Empty;
        public bool AutoCheckin { get; set; }
        public string ExtraTag { get; set; } = string.Empty;
    }
}
