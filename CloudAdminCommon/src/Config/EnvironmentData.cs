using System;
using System.Xml.Serialization;
using CloudAdminAPI.DataObjects;
using CloudAdminDataAccess;

namespace CloudAdminCommon.Config
{
    /// <summary>
    /// One entry of the environments configuration file: its name, kind, protection and where
    /// its data is (file path, or the encrypted connection string of a database).
    /// </summary>
    [Serializable]
    public class EnvironmentData
    {
        public string EnvironmentName { get; set; } = string.Empty;
        public EnvironmentTypes EnvironmentType { get; set; } = EnvironmentTypes.File;
        public EnvironmentProtectionTypes EnvironmentProtection { get; set; }
        public string ConnectionString { get; set; } = string.Empty;
        /// <summary>Stored in the all-users configuration file rather than the user's own.</summary>
        public bool AllUsersEnvironment { get; set; }
        /// <summary>How the database is accessed; -1 when the entry names none.</summary>
        [XmlIgnore]
        public SqlAuthTypes AccessAuthType { get; set; } = (SqlAuthTypes)(-1);

        /// <summary>AccessAuthType as stored (a number, since -1 is no member of the enum).</summary>
        [XmlElement("AccessAuthType")]
        public int AccessAuthTypeValue
        {
            get { return (int)AccessAuthType; }
            set { AccessAuthType = (SqlAuthTypes)value; }
        }
    }
}
