using System;

namespace CloudAdminAPI.Interfaces
{
    /// <summary>
    /// One log entry (change, error, security, history or logbook); Details holds XML of the
    /// type-specific details. SetTimestampByCode keeps Timestamp instead of the store's time.
    /// </summary>
    [Serializable]
    public class LogItem
    {
        public Guid LogId { get; set; }
        public LogTypes LogType { get; set; }
        public DateTime Timestamp { get; set; }
        public bool SetTimestampByCode { get; set; }
        public Guid ItemId { get; set; }
        public string ItemName { get; set; } = string.Empty;
        public string Username { get; set; } = string.Empty;
        public string Computername { get; set; } = string.Empty;
        public string Details { get; set; } = string.Empty;
    }
}
