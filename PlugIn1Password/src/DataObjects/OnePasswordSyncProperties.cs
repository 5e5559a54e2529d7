/*
 * Holds the per-sync choices: which stored credentials to use, which vaults are selected, how
 * deletions are handled and when the last sync ran. BrowseSyncFolders reads CredentialsId and
 * SyncVaultIds from it and, when OK is clicked, replaces SyncVaultIds with the user's new
 * selection. Equality is field by field. Clone is shallow, so a clone shares the same SyncVaultIds
 * dictionary object until one side gets a new dictionary assigned.
 */
using CommonHelper.Helper;
using CloudAdminCommon.Helper;
using System;

namespace PlugIn1Password.DataObjects
{
    /// <summary>
    /// Properties for the 1Password Synchronization
    /// </summary>
    public class OnePasswordSyncProperties : ICloneable
    {
        #region Member
        public Guid                    CredentialsId  = Guid.Empty;
        public string                  Secret         = string.Empty;
        [System.Xml.Serialization.XmlIgnore]
        public string                  CredPwd        = string.Empty;
        public int                     SyncType       = 0;
        public bool                    UseApostrophe  = false;
        public bool                    SyncPrivateVault = false;
        public bool                    SyncSharedVault = false;
        public bool                    FlatSync        = false;
        /// <summary>
        /// Maps vault id to check state; BrowseSyncFolders stores only checked or indeterminate
        /// entries, so a missing id means unchecked.
        /// </summary>
        public SerializableDictionary<string, System.Windows.Forms.CheckState> SyncVaultIds = new SerializableDictionary<string, System.Windows.Forms.CheckState>();
        public SyncOptions.SyncDeleteOptions DeleteOption = SyncOptions.SyncDeleteOptions.Ask;
        public DateTime LastSync = DateTime.MinValue;
        #endregion

        #region Overrides
        public override bool Equals(object? obj)
        {
            if (!(obj is OnePasswordSyncProperties))
            {
                return false;
            }

            OnePasswordSyncProperties properties = (OnePasswordSyncProperties)obj;

            // Every member field except CredPwd must match; SyncVaultIds is compared with the
            // dictionary's own Equals.
            return (CredentialsId.Equals(properties.CredentialsId)            &&
                    Secret.Equals(properties.Secret)                          &&
                    FlatSync.Equals(properties.FlatSync)                      &&
                    UseApostrophe.Equals(properties.UseApostrophe)            &&
                    SyncPrivateVault.Equals(properties.SyncPrivateVault)      &&
                    SyncSharedVault.Equals(properties.SyncSharedVault)        &&
                    SyncVaultIds.Equals(properties.SyncVaultIds)              &&
                    DeleteOption.Equals(properties.DeleteOption)              &&
                    SyncType.Equals(properties.SyncType)                      &&
                    LastSync.Equals(properties.LastSync));
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }

}
