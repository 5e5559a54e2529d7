using System;
using System.Collections.Generic;

namespace CloudAdminAPI.Helper
{
    /// <summary>
    /// Tree nodes put on the clipboard by copy (Copy true) or cut (Copy false). CopyNodeTypeId is
    /// the node type of the first node and decides where a paste is allowed.
    /// </summary>
    [Serializable]
    public class NodesCopyData
    {
        public List<Guid> NodeIds { get; set; } = new List<Guid>();
        public bool Copy { get; set; }
        public Guid CopyNodeTypeId { get; set; }
    }
}
