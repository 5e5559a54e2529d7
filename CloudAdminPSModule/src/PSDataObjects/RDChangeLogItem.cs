/*
 * Holds one change-log entry as public fields; the string fields start empty rather than null.
 */
using System;

namespace CloudAdminPSModule.PSDataObjects {
    public class RDChangeLogItem {
        public Guid LogId;
        public DateTime Timestamp;
        public string Username = string.Empty;
        public Guid ItemId;
        public string ItemName = string.Empty;
        public string Computername = string.Empty;
        public string ActionText = string.Empty;
    }
}
