using System;
using CloudAdminAPI.DataObjects;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// An entry of the quick connect history: server, protocol, where it was shown and the credentials used.
    /// </summary>
    [Serializable]
    public class QuickConnectItem
    {
        public string Server { get; set; } = string.Empty;
        public ConnectionProtocols Protocol { get; set; }
        public ConnectionPlace ConnectionPlace { get; set; }
        public Guid CredentialsId { get; set; }
        public string CustomUsername { get; set; } = string.Empty;
        /// <summary>Password encrypted with vSecureIT2, Base64.</summary>
        public string CustomPassword { get; set; } = string.Empty;
        
        public override string ToString()
        {
            return Server;
        }
    }
}
