using System;
using CloudAdminAPI.Access;

namespace CloudAdminAPI.DataObjects
{
    /// <summary>
    /// One message recorded by the message handler (IMessageHandler.GetAllMessages).
    /// </summary>
    public class MessageData
    {
        public DateTime Timestamp { get; set; }
        public MessageTypes Type { get; set; }
        public string Header { get; set; }
        public string Text { get; set; }
        public string Details { get; set; }
        public Exception Exception { get; set; }
    }
}
