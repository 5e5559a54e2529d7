/*
 * Settings for synchronising credentials: host, credential id, filter, reason, sync type, delete
 * option and last sync time. It also holds a password field that carries NonSerialized and
 * XmlIgnore, so those serializers skip it. Equals and Clone let callers detect changes and work on
 * copies.
 */
using CloudAdminCommon.Helper;
using System;


namespace PlugInCyberArk.DataObjects
{
    public class CyberArkCredSyncProperties : ICloneable
    {
        public string HostIp = string.Empty;
        public Guid CredentialsId = Guid.Empty;
        [NonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        public string CredPwd = string.Empty;
        public string Filter = string.Empty;
        public string Reason = string.Empty;
        public int SyncType;
        public SyncOptions.SyncDeleteOptions DeleteOption;
        public DateTime LastSync = DateTime.MinValue;

        /// <summary>
        /// Only DeleteOption, Filter, Reason, SyncType and LastSync are compared. HostIp,
        /// CredentialsId and CredPwd have no effect on the result.
        /// </summary>
        public override bool Equals(object obj)
        {

            if (!(obj is CyberArkCredSyncProperties))
                return false;

            CyberArkCredSyncProperties test = (CyberArkCredSyncProperties)obj;

            if (
                test.DeleteOption.Equals(DeleteOption) &&
                test.Filter.Equals(Filter) &&
                test.Reason.Equals(Reason) &&
                test.SyncType.Equals(SyncType) &&
                test.LastSync.Equals(LastSync)
                )
                return true;
            else
                return false;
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
