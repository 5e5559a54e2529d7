namespace PlugInCyberArk.DataObjects
{
    /// <summary>
    /// The value of CyberArkCredSyncProperties.SyncType that the folder page stores: the plug-in
    /// reads no credential from CyberArk when it is used, so the credentials are imported.
    /// </summary>
    public static class CyberArkSyncTypes
    {
        /// <summary>The credentials are imported with user and domain (the vault's passwords are not read).</summary>
        public const int Manually = 0;
    }
}
