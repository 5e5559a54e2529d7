using CloudAdminCommon.Helper;
using System;

namespace PlugInKeeper.DataObjects
{
    /// <summary>
    /// Storage of Sync-Settings
    /// </summary>
    public class KeeperSyncProperties : ICloneable
    {
        public Guid CredentialsId = Guid.Empty;   // hier weden credentials in den Feldern Psswort und was du möchtest gespeichert
        public string CredPwd = string.Empty;
        public bool FlatSync = true; //Mach ich default = true   
        /// <summary>
        /// SyncType only decides ResolveCredExternal during sync; any non-zero value enables it.
        /// </summary>
        public int SyncType;   // 0 ... direct; 1,2,... depending on different storage types
        public SyncOptions.SyncDeleteOptions DeleteOption;
        /// <summary>
        /// Written as UTC after each successful sync.
        /// </summary>
        public DateTime LastSync = DateTime.MinValue; // Zeitpunkt (UTC) des letzten Syncs

        public override bool Equals(object obj)
        {
            if (!(obj is KeeperSyncProperties)) return false;
            KeeperSyncProperties kspo = (KeeperSyncProperties)obj;
            // CredPwd is not compared, so two objects that differ only in it count as equal.
            if (!CredentialsId.Equals(kspo.CredentialsId)) return false;
            if (!FlatSync.Equals(kspo.FlatSync)) return false;
            if (!DeleteOption.Equals(kspo.DeleteOption)) return false;
            if (!SyncType.Equals(kspo.SyncType)) return false;
            if (!LastSync.Equals(kspo.LastSync)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            // Reference hash, so equal objects may produce different hash codes.
            return base.GetHashCode();
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
