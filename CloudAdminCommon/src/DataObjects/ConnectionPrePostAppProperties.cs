using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Applications started before and after a connection (NodeRolePropertyIds.ConnectionPrePostApp).
    /// </summary>
    [Serializable]
    public class ConnectionPrePostAppProperties
    {
        public Guid PreStartAppId { get; set; }
        public Guid PostStartAppId { get; set; }
    }
}
