using System;
using CloudAdminAPI.DataObjects;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Settings of a connection folder (NodeRolePropertyIds.FolderConnection): the protocol new
    /// connections in the folder get.
    /// </summary>
    [Serializable]
    public class FolderConnectionProperties
    {
        public ConnectionProtocols Protocol { get; set; } = ConnectionProtocols.Default;
    }
}
