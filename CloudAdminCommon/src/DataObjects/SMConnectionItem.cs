namespace CloudAdminCommon.DataObjects
{
    /// <summary>One operation of the shutdown manager: on the server of the connection, for one session (log off, message) or the whole server.</summary>
    public class SMConnectionItem
    {
        public SMConnectionItem(ConnectionParameter connectionParameter, int sessionId, bool wait, string message, SMOperation operation)
        {
            ConnectionParameter = connectionParameter;
            SessionId = sessionId;
            Wait = wait;
            Message = message;
            Operation = operation;
        }

        public ConnectionParameter ConnectionParameter { get; }
        public int SessionId { get; }
        /// <summary>Wait until the server has done it (log off, message answered).</summary>
        public bool Wait { get; }
        /// <summary>Text of a message (SendMessage).</summary>
        public string Message { get; }
        public SMOperation Operation { get; }
    }
}
