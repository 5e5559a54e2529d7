/*
 * Carries one synced folder's connection and sync settings. SyncPasswordSafe reads them, stamps
 * LastSync and stores them as XML in the folder's properties. Equals compares them, and Clone
 * copies them.
 */
using CloudAdminCommon.Helper;
using System;

namespace PlugInPasswordSafe.DataObjects
{
    
    public class PasswordSafeSyncProperties : ICloneable
    {
        public String HostIp       = String.Empty;
        public Guid   CredentialsId = Guid.Empty;
        public String CredPwd      = String.Empty;
        public String Database     = String.Empty;

        public bool FlatSync = true;
        /// <summary>
        /// Compared with SyncOptions.SyncTypes.Import: equal means full credentials are imported,
        /// while any other value keeps only names and descriptions and sets ResolveCredExternal.
        /// </summary>
        public int SyncType = 0;
        public SyncOptions.SyncDeleteOptions DeleteOption;
        public DateTime LastSync = DateTime.MinValue;

        public override bool Equals(object obj)
        {
            //Check for null
            if (!(obj is PasswordSafeSyncProperties))
                return false;

            PasswordSafeSyncProperties aObj = (PasswordSafeSyncProperties)obj;

            // CredPwd takes no part in this comparison.
            return (this.HostIp.Equals(aObj.HostIp) &&
                    this.CredentialsId.Equals(aObj.CredentialsId) &&
                    this.Database.Equals(aObj.Database) &&
                    this.FlatSync.Equals(aObj.FlatSync) &&
                    this.DeleteOption.Equals(aObj.DeleteOption) &&
                    this.SyncType.Equals(aObj.SyncType) &&
                    this.LastSync.Equals(aObj.LastSync));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
