namespace PlugInPleasant.DataObjects
{
  /// <summary>
  /// The values of PleasantSyncProperties.SyncType: the indexes of the sync type combo box
  /// (CredSyncHelper.SetSyncTypeComboBox). Types above AsCredential keep only a placeholder that is
  /// read from Pleasant when it is used.
  /// </summary>
  public static class CredSyncTypes
  {
    /// <summary>The credentials are imported with user, domain and password.</summary>
    public const int AsCredential = 0;
  }
}
