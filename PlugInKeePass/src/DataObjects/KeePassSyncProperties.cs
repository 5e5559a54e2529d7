using System;
using CloudAdminCommon.Helper;

namespace PlugInKeePass.DataObjects
{
    /// <summary>
    /// Properties for sync KeePass password files
    /// </summary>
    public class KeePassSyncProperties : ICloneable
    {
        /// <summary>
        /// Path to KeePass file
        /// </summary>
        public string Filename = string.Empty;

        /// <summary>
        /// Indicate, if master password should be set to access the database
        /// </summary>
        public bool SetMasterPassword = false;

        /// <summary>
        /// Credentials id for credentials with authentication password for database
        /// </summary>
        public Guid CredentialsId = Guid.Empty;

        /// <summary>
        /// Indicate, if keyfile should be used to access the database
        /// </summary>
        public bool UseKeyFile = false;

        /// <summary>
        /// Path to key file to access the database
        /// </summary>
        public string KeyFile = string.Empty;

        /// <summary>
        /// Indicate, if windows account should be used to access the database
        /// </summary>
        public bool UseWindowsAccount = false;

        /// <summary>
        /// Last sync with the KeePass database
        /// </summary>
        public DateTime LastSync = DateTime.MinValue;

        /// <summary>
        ///  Indicate, if a flat structure sync should be apply to avoid ambiguous names
        /// </summary>
        public bool FlatSync = false;

        /// <summary>
        /// Delete folder and credential items, if not anymore needed
        /// </summary>
        public SyncOptions.SyncDeleteOptions DeleteOption;

        /// <summary>
        /// Username and password from database are syncronised (0) or only password objects are sync and user have to authenticate
        /// </summary>
        public Int32 SyncType = 1;

        /// <summary>
        /// used as temporary storage for credential password during sync
        /// </summary>
        [NonSerialized()]
        public string CredPwd = string.Empty;

        /// <summary>
        /// Mapping for custom field 1
        /// </summary>
        public string Custom1Mapping = string.Empty;
        /// <summary>
        /// Mapping for custom field 2
        /// </summary>
        public string Custom2Mapping = string.Empty;
        /// <summary>
        /// Mapping for custom field 3
        /// </summary>
        public string Custom3Mapping = string.Empty;

        /// <summary>
        /// Override class object
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Null and other types compare as unequal.
            if (!(obj is KeePassSyncProperties))
                return false;

            KeePassSyncProperties o = (KeePassSyncProperties)obj;
            // LastSync and CredPwd are left out, so properties that differ only in sync time or a
            // prompted password count as equal.
            return Filename.Equals(o.Filename) &&
                   SetMasterPassword.Equals(o.SetMasterPassword) &&
                   UseKeyFile.Equals(o.UseKeyFile) &&
                   string.Equals(KeyFile, o.KeyFile) &&
                   UseWindowsAccount.Equals(o.UseWindowsAccount) &&
                   CredentialsId.Equals(o.CredentialsId) &&
                   FlatSync.Equals(o.FlatSync) &&
                   DeleteOption.Equals(o.DeleteOption) &&
                   SyncType.Equals(o.SyncType) &&
                   Custom1Mapping.Equals(o.Custom1Mapping) &&
                   Custom2Mapping.Equals(o.Custom2Mapping) &&
                   Custom3Mapping.Equals(o.Custom3Mapping);
        }

        /// <summary>
        /// Override class object
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash is based on the reference and not on the fields compared in Equals, so
            // equal objects can have different hashes.
            return base.GetHashCode();
        }

        /// <summary>
        /// Create copy of object
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // A shallow copy is enough because all fields are value types or immutable strings.
            return this.MemberwiseClone();
        }
    }
}
