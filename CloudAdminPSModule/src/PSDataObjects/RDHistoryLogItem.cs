/*
 * Holds one history-log entry with the connection details recorded for it; Action starts null, the
 * other strings empty and the Guids as Guid.Empty.
 */
using System;

namespace CloudAdminPSModule.PSDataObjects {
    public class RDHistoryLogItem {
        public Guid LogId;
        public DateTime Timestamp;
        public Guid ItemId;
        public string Username = string.Empty;
        public string Action;
        public string ItemName = string.Empty;
        public string Computername = string.Empty;
        public string ConnectWithUser = string.Empty;
        public string ConnectToComputer = string.Empty;
        public string ConnectionProtocol = string.Empty;
    }
}
