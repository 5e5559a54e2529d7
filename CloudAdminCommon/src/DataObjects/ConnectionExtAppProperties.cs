using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// External application a connection is opened with (NodeRolePropertyIds.ExtAppAssignment).
    /// </summary>
    [Serializable]
    public class ConnectionExtAppProperties
    {
        public Guid ExtAppId { get; set; }
        public int Port { get; set; }
    }
}
