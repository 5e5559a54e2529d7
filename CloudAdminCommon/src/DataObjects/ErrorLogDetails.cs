using System;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Details of an error log entry (stored as the log item's XML details).
    /// </summary>
    [Serializable]
    public class ErrorLogDetails
    {
        public ErrorLogTypes ErrorLogType { get; set; }
        public string Message { get; set; } = string.Empty;
        public string StackTrace { get; set; } = string.Empty;
    }
}
