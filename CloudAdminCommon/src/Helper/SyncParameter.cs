using System;
using System.Collections.Generic;
using CloudAdminAPI.DataObjects;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// One object of a sync source: a folder (with its Childs) or an item. NodeTypeId says which.
    /// </summary>
    public abstract class SyncObject<T> where T : SyncObject<T>
    {
        public Guid NodeTypeId { get; set; }
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        /// <summary>The id of the object in the source system.</summary>
        public string ExternalIdentifier { get; set; } = string.Empty;
        /// <summary>Image of the item; Guid.Empty for the image of its node type.</summary>
        public Guid ImageId { get; set; }
        public string Custom1 { get; set; } = string.Empty;
        public string Custom2 { get; set; } = string.Empty;
        public string Custom3 { get; set; } = string.Empty;
        /// <summary>The objects in a folder; null for none.</summary>
        public List<T> Childs;
    }

    /// <summary>
    /// A connection folder or connection of a sync source (ConnectionSyncHelper).
    /// </summary>
    public class SyncParameter : SyncObject<SyncParameter>
    {
        /// <summary>Destination (host name or address) of the connection.</summary>
        public string ComputerName { get; set; } = string.Empty;
        public ConnectionProtocols Protocol { get; set; }
        /// <summary>Port; 0 keeps the protocol's port.</summary>
        public int Port { get; set; }
        public string IPv4 { get; set; } = string.Empty;
        /// <summary>The addresses of further network adapters.</summary>
        public List<string> AdditionalIPv4 { get; set; } = new List<string>();
        public string MACAddress { get; set; } = string.Empty;
        public string Url { get; set; } = string.Empty;
        /// <summary>Virtual machines: the console id and the host, handed back per item by SyncSubObjects.</summary>
        public string ConsoleIdentifier { get; set; } = string.Empty;
        public string HostIdentifier { get; set; } = string.Empty;
        public bool RdpStartProgram { get; set; }
        public string RdpExecutablePath { get; set; } = string.Empty;
        public string RdpStartFolder { get; set; } = string.Empty;
    }
}
