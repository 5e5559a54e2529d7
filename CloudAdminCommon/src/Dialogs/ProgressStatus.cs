namespace CloudAdminCommon.Dialogs
{
    /// <summary>Kind of a line in the details of the progress dialog.</summary>
    public enum ProgressStatus
    {
        Normal,
        /// <summary>An error of the running step.</summary>
        Error,
        /// <summary>An error reported by the source being read (e.g. the external program).</summary>
        ErrorSrc
    }
}
