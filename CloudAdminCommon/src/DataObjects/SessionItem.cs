namespace CloudAdminCommon.DataObjects
{
    /// <summary>A user session on a remote desktop server.</summary>
    public class SessionItem
    {
        /// <summary>The protocol of the client that opened the session (Terminal Services numbers).</summary>
        public enum ProtocolType
        {
            Console = 0,
            ICA = 1,
            RDP = 2
        }

        public int SessionID { get; set; }
        public string UserName { get; set; } = string.Empty;
        public string ClientName { get; set; } = string.Empty;
        public SessionState SessionState { get; set; }
        public ProtocolType ClientProtocolType { get; set; }
    }
}
