namespace CloudAdminAPI.BaseIds
{
    /// <summary>
    /// Return codes of IPlugInSyncSilent.SyncSilent (also the process exit code of a command-line sync).
    /// </summary>
    public enum SyncSilentResult
    {
        Complete = 1,
        Unknown = -1,
        NoSyncProperties = -71,
        Failed = -100
    }
}
