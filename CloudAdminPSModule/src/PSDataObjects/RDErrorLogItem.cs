/*
 * Holds one error-log entry; Username and Computername start empty, the other strings null.
 */
using System;

namespace CloudAdminPSModule.PSDataObjects {
    public class RDErrorLogItem {
        public Guid LogId;
        public DateTime Timestamp;
        public string Username = string.Empty;
        public string Computername = string.Empty;
        public string ErrorLogType;
        public string Message;
        public string StackTrace;
    }
}
