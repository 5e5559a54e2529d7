/*
 * Holds one security-log entry; Action and Status start null, Username and Computername empty.
 */
using System;

namespace CloudAdminPSModule.PSDataObjects {
    public class RDSecurityLogItem {
        public Guid LogId;
        public DateTime Timestamp;
        public string Username = string.Empty;
        public string Computername = string.Empty;
        public string Action;
        public string Status;
    }
}
