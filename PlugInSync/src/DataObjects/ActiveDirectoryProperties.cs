using System;
using System.Xml.Serialization;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Helper;

namespace PlugInSync.DataObjects
{
    /// <summary>
    /// Settings of a folder that is synchronized with the computers of Active Directory OUs or groups.
    /// </summary>
    [Serializable]
    public class ActiveDirectoryProperties : ICloneable
    {
        public enum ADSyncType
        {
            OU,
            Group
        }

        /// <summary>
        /// Attribute that identifies an existing connection for a directory object.
        /// </summary>
        public enum SyncField
        {
            objectSid,
            Name,
            SID = objectSid
        }

        /// <summary>
        /// Connection name and destination taken from the computer object (in the order of the
        /// name mapping combo box).
        /// </summary>
        public enum SyncNameMapping
        {
            NameName,
            NameFQDN,
            FQDNFQDN,
            NameDescName,
            NameDescFQDN
        }

        public enum SyncOSType
        {
            All,
            Servers,
            Clients
        }

        public ADSyncType SyncType = ADSyncType.OU;

        /// <summary>
        /// One OU, several OUs separated by "||", or the groups one per line.
        /// </summary>
        public string OU = string.Empty;

        /// <summary>
        /// Distinguished names of excluded OUs, separated by "||".
        /// </summary>
        public string ExcludeOU = string.Empty;

        public bool SingleOU = true;
        public bool IncludeStructure = true;
        public bool FlatSync;
        public bool CreateRootNode;
        public bool IgnoreDestination;
        public bool NoDescription;
        public bool NoDestination;
        public bool SyncDeactivatedObjects;
        public bool UseSsl;
        public SyncField CompareField = SyncField.objectSid;
        public SyncNameMapping NameMapping = SyncNameMapping.NameName;
        public SyncOSType SyncOnlyOSType = SyncOSType.All;
        public SyncOptions.SyncDeleteOptions DeleteOption;
        public ConnectionProtocols Protocol;
        public Guid CredentialsId = Guid.Empty;
        public string Custom1 = string.Empty;
        public string Custom2 = string.Empty;
        public string Custom3 = string.Empty;
        public DateTime LastSync = DateTime.MinValue;

        /// <summary>
        /// Password typed in for credentials that always prompt; kept for one sync only.
        /// </summary>
        [XmlIgnore]
        public string CredPwd = string.Empty;

        [XmlIgnore]
        public bool ImportOnly;

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
