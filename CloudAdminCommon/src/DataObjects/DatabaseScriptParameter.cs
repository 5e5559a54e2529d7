using System.Globalization;
using CloudAdminDataAccess;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// What a database upgrade run needs: the target, the credentials allowed to change the
    /// schema, and the versions the database has now.
    /// </summary>
    public class DatabaseScriptParameter
    {
        public CultureInfo CultureInfo { get; set; }
        public string DatabaseServer { get; set; } = string.Empty;
        public string DatabaseName { get; set; } = string.Empty;
        public string DatabaseCreateUser { get; set; } = string.Empty;
        public string DatabaseCreatePassword { get; set; } = string.Empty;
        public SqlAuthTypes DatabaseCreateAuth { get; set; }
        public bool UseSSLEncryption { get; set; }
        public bool TrustServerCertificate { get; set; }
        public string SPNServer { get; set; } = string.Empty;
        public int CurrentDatabaseVersion { get; set; }
        public int CurrentStoredProcVersion { get; set; }
    }
}
