/*
 * Holds one logbook entry; Details starts null, Username empty.
 */
using System;

namespace CloudAdminPSModule.PSDataObjects {
    public class RDLogbookItem {
        public Guid LogId;
        public DateTime Timestamp;
        public string Username = string.Empty;
        public string Details;
    }
}
