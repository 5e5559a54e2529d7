using System;
using CloudAdminAPI.DataObjects;

namespace PlugInSync.DataObjects
{
    /// <summary>
    /// One connection row read from a CSV file; the fields are the recognized columns.
    /// </summary>
    public class CsvConnection
    {
        public string Name = string.Empty;
        public string Destination = string.Empty;
        public string Description = string.Empty;
        public ConnectionProtocols Protocol;
        public int Port;
        public string Url = string.Empty;
        public string MACAddress = string.Empty;
        public string IpAddress = string.Empty;
        public string Custom1 = string.Empty;
        public string Custom2 = string.Empty;
        public string Custom3 = string.Empty;
        public string ExternalId = string.Empty;
        public Guid ImageId;
        public string Folder = string.Empty;
        public bool RdpStartProgram;
        public string RdpExecutablePath = string.Empty;
        public string RdpStartFolder = string.Empty;
    }
}
