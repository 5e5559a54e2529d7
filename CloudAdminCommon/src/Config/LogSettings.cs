using System;
using System.Collections.Generic;

namespace CloudAdminCommon.Config
{
    /// <summary>
    /// What the environment logs and how long logs are kept (EnvironmentSettings_Logs); DataAccessor.ClearProtocols removes what is older.
    /// </summary>
    [Serializable]
    public class LogSettings
    {
        public bool ActivateChangeLog { get; set; } = true;
        public bool ActivateErrorLog { get; set; } = true;
        public bool ActivateSecurityLog { get; set; }
        public bool LogUserRelevantData { get; set; }
        public bool DeleteChangeLogOlderThan { get; set; }
        public int DeleteChangeLogOlderThanDays { get; set; } = 365;
        public bool DeleteErrorLogOlderThan { get; set; }
        public int DeleteErrorLogOlderThanDays { get; set; } = 90;
        /// <summary>Connection history entries older than this are removed; 0 keeps them.</summary>
        public int DeleteHistoryLogOlderThanDays { get; set; }
        /// <summary>Security log entries older than this are removed; 0 keeps them.</summary>
        public int DeleteSecurityLogOlderThanDays { get; set; }
        /// <summary>Only this many newest connection history entries are kept; 0 keeps all.</summary>
        public int MaximumHistoryEntries { get; set; }
        /// <summary>Only this many newest security log entries are kept; 0 keeps all.</summary>
        public int MaximumSecurityLogEntries { get; set; }
    }
}
