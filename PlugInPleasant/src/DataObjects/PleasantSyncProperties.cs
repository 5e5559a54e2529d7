namespace PlugInPleasant.DataObjects
{
  using CloudAdminCommon.Helper;
  using CommonHelper.Helper;
  using System;
  using System.Windows.Forms;

  /// <summary>
  /// Pleasant Sync Eigenschaften.
  /// </summary>
  [Serializable]
  public class PleasantSyncProperties : ICloneable
  {
    /// <summary>
    /// Excluded from binary serialization so the password is not persisted. It is also left out of
    /// Equals.
    /// </summary>
    [NonSerialized]
    public string CredPwd = string.Empty;
    public string Url = string.Empty;
    public Guid CredentialsId = Guid.Empty;
    public bool FlatSync = false;
    public SyncOptions.SyncDeleteOptions DeleteOption;
    /// <summary>
    /// RDO / Cloud / ThinMan / VirtualRouter.
    /// </summary>
    public int SyncType = (int)SyncOptions.SyncTypes.External;
    /// <summary>
    /// Datum des letzten Synchronisierens.
    /// </summary>
    public DateTime LastSync = DateTime.MinValue;
    /// <summary>
    /// Folder id to check state. Holds checked and indeterminate folders only.
    /// </summary>
    public SerializableDictionary<Guid, CheckState> SyncFolderIds = new SerializableDictionary<Guid, CheckState>();
    /// <summary>
    /// Sitzung: Prüft, ob diese Objekte gleich sind.
    /// </summary>
    /// 
    /// <param name="obj">Das zu prüfende Objekt</param>
    /// 
    /// <returns>true = gleich</returns>
    public override bool Equals(System.Object obj)
    {
      // If parameter is null, return false. 
      if (!(obj is PleasantSyncProperties))
        return false;
      var item = (PleasantSyncProperties)obj;

      return this.Url.Equals(item.Url) &&
          this.CredentialsId.Equals(item.CredentialsId) &&
          this.FlatSync.Equals(item.FlatSync) &&
          this.DeleteOption.Equals(item.DeleteOption)&&
          this.SyncType.Equals(item.SyncType)&&
          this.SyncFolderIds.Equals(item.SyncFolderIds)&&
          this.LastSync.Equals(item.LastSync);
    }

    /// <summary>
    /// Sitzung: Errechnet den Hash-Code. 
    /// </summary>
    /// 
    /// <returns>
    /// Der Hash-Code für den Eintrag.
    /// </returns>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    /// <summary>
    /// Sitzung: Klont diese Instanz. 
    /// </summary>
    /// 
    /// <returns>
    /// Die Kopie dieses Objekts. 
    /// </returns>
    public object Clone()
    {
      // Shallow copy: the clone shares the same SyncFolderIds dictionary. A change made inside the
      // dictionary shows in both objects.
      return this.MemberwiseClone();
    }
  }
}
