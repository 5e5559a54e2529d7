namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// The fields of SyncParameter a connection sync writes to the connections: a field whose
    /// flag is off is left as it is (new connections keep its default). The names follow the
    /// CSV column names.
    /// </summary>
    public class SyncColumns
    {
        public bool ConnectionId { get; set; }
        public bool ConnectionName { get; set; }
        public bool ConnectionDestination { get; set; }
        public bool ConnectionDescription { get; set; }
        public bool ConnectionPort { get; set; }
        public bool ConnectionProtocol { get; set; }
        /// <summary>The protocol is set only on connections the sync creates.</summary>
        public bool ConnectionProtocolForNew { get; set; }
        public bool ConnectionUrl { get; set; }
        public bool ConnectionMACAddress { get; set; }
        public bool ConnectionIpAddress { get; set; }
        public bool ConnectionCustom1 { get; set; }
        public bool ConnectionCustom2 { get; set; }
        public bool ConnectionCustom3 { get; set; }
        public bool ConnectionExternalId { get; set; }
        public bool ConnectionImageId { get; set; }
        public bool FolderId { get; set; }
        public bool FolderName { get; set; }
        public bool RdpStartProgram { get; set; }
        public bool RdpExecutablePath { get; set; }
        public bool RdpFolderPath { get; set; }

        /// <summary>
        /// Active Directory: name, destination, description, SID and custom fields; the protocol
        /// only for new connections.
        /// </summary>
        public static SyncColumns GetADSyncColumns()
        {
            return new SyncColumns
            {
                ConnectionName = true,
                ConnectionDestination = true,
                ConnectionDescription = true,
                ConnectionExternalId = true,
                ConnectionCustom1 = true,
                ConnectionCustom2 = true,
                ConnectionCustom3 = true,
                ConnectionProtocolForNew = true
            };
        }

        /// <summary>
        /// Azure: name, destination, description, resource id, public address and image.
        /// </summary>
        public static SyncColumns GetAzureSyncColumns()
        {
            return new SyncColumns
            {
                ConnectionName = true,
                ConnectionDestination = true,
                ConnectionDescription = true,
                ConnectionExternalId = true,
                ConnectionIpAddress = true,
                ConnectionImageId = true
            };
        }

        /// <summary>
        /// Virtual machines: name, destination, description, id, network data and custom
        /// fields; the protocol only for new connections.
        /// </summary>
        public static SyncColumns GetVMSyncColumns()
        {
            return new SyncColumns
            {
                ConnectionName = true,
                ConnectionDestination = true,
                ConnectionDescription = true,
                ConnectionExternalId = true,
                ConnectionIpAddress = true,
                ConnectionMACAddress = true,
                ConnectionCustom1 = true,
                ConnectionCustom2 = true,
                ConnectionCustom3 = true,
                ConnectionProtocolForNew = true
            };
        }
    }
}
