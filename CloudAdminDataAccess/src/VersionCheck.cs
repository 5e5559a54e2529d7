namespace CloudAdminDataAccess
{
    /// <summary>
    /// Result of comparing a stored environment's scheme (and stored procedure) version with the
    /// version this program uses.
    /// </summary>
    public enum VersionCheck
    {
        Valid,
        UpdateNeeded,
        StoredProcUpdate,
        NotSupported,
        UpgradeImpossible,
        NoConnection,

        Supported = Valid,
        VersionValid = Valid,
        UpgradeNeeded = UpdateNeeded,
        VersionMustBeUpgraded = UpdateNeeded,
        UpgradeNeededStoredProc = StoredProcUpdate,
        NotSupportedVersion = NotSupported
    }
}
