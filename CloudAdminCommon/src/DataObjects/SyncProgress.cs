namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// One line of the progress a sync or import reports to its BackgroundWorker
    /// (ReportProgress user state): what happened to which object.
    /// </summary>
    public class SyncProgress
    {
        public enum Progress
        {
            SUCCESS,
            UPDATE,
            ERROR
        }

        public Progress CurrentStatus { get; set; }
        public string Action { get; set; } = string.Empty;
        public string Details { get; set; } = string.Empty;
    }
}
