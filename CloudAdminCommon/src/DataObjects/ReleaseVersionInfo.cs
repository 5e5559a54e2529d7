namespace CloudAdminCommon.DataObjects
{
    /// <summary>One release in the release notes list (e.g. main release "2025", release "Patch3").</summary>
    public class ReleaseVersionInfo
    {
        public string MainRelease { get; set; } = string.Empty;
        public string ReleaseName { get; set; } = string.Empty;
        /// <summary>The text of the release's row in the list (the release notes grid's column).</summary>
        public string DisplayText => ReleaseName;
    }
}
