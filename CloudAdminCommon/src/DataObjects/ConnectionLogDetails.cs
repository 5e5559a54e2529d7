/*
 * Serializable record of one connection history entry: protocol, target computer, user and whether
 * it marks a disconnect; strings default to empty, not null.
 */
using System;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Details of a connection history entry.
    /// </summary>
    [Serializable]
    public class ConnectionLogDetails
    {
        public string ConnectionProtocol { get; set; } = string.Empty;
        public string ConnectToComputer { get; set; } = string.Empty;
        public string ConnectWithUser { get; set; } = string.Empty;
        public bool Disconnect { get; set; }
    }
}
