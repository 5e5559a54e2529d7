using System;

namespace CloudAdminAPI.Interfaces
{
    /// <summary>
    /// One log entry (change, error, security, history or logbook); Details holds XML of the
    /// type-specific details. SetTimestampByCode keeps Timestamp instead of the store's time.
    /// Sorts newest first, so a sorted log list keeps its latest entries at the front.
    /// </summary>
    [Serializable]
    public class LogItem : IComparable<LogItem>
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

        public int CompareTo(LogItem other)
        {
            return other.Timestamp.CompareTo(Timestamp);
        }
    }
}
