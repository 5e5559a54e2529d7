using System;

namespace CloudAdminAPI.DataObjects
{
    /// <summary>
    /// State of an open connection tab, saved with the layout so the session can be restored.
    /// The Qc fields hold a quick connection that has no stored item.
    /// </summary>
    [Serializable]
    public class ConnStateParams
    {
        public Guid ItemId { get; set; }
        public Guid TabId { get; set; }
        public Guid CredId { get; set; }
        public int Monitor { get; set; }
        public ConnectionPlace Place { get; set; }
        public ConnectionProtocols Protocol { get; set; }
        public bool ExtApp { get; set; }
        public string QcServer { get; set; } = string.Empty;
        public string QcUser { get; set; } = string.Empty;
        public byte[] QcPwd { get; set; }
        public bool QcUseCustomCreds { get; set; }
    }
}
