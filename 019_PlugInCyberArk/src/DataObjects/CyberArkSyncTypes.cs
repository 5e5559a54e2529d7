namespace PlugInCyberArk.DataObjects
{
    /// <summary>
    /// The values of CyberArkCredSyncProperties.SyncType, the indexes of the sync type combo box
    /// (CredSyncHelper.SetSyncTypeComboBox): the types after Manually read the credential from
    /// CyberArk when it is used.
    /// </summary>
    public static class CyberArkSyncTypes
    {
        /// <summary>The credentials are imported with user and domain (the vault's passwords are not read).</summary>
        public const int Manually = 0;
    }
}
