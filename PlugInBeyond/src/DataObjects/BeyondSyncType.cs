namespace PlugInBeyond.DataObjects
{
    /// <summary>
    /// The values of BeyondSyncProperties.SyncType: the indexes of the sync type combo box
    /// (CredSyncHelper.SetSyncTypeComboBox).
    /// </summary>
    public static class BeyondSyncType
    {
        /// <summary>The credentials are stored with their details; otherwise each is read from Password Safe when used.</summary>
        public const int CredStore = 0;
    }
}
