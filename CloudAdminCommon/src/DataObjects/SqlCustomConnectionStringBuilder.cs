/*
 * Parses a connection string once into a DbConnectionStringBuilder and answers each question by
 * looking up the usual synonyms of a key. Get returns the value of the first key found or an empty
 * string, so every property works on a non-null string; the boolean properties map that string
 * through IsTrue. Only the authentication type is read from the raw string, by SqlHelper.
 */
using System;
using System.Data.Common;
using CloudAdminDataAccess;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Reads the parts of a (decrypted) SQL Server connection string that the environment dialogs
    /// show, with SQL Server's defaults for keys that are missing.
    /// </summary>
    public class SqlCustomConnectionStringBuilder
    {
        private readonly DbConnectionStringBuilder m_Builder;
        private readonly string m_ConnectionString;

        public SqlCustomConnectionStringBuilder(string connectionString)
        {
            m_ConnectionString = connectionString;
            // A malformed connection string makes this assignment throw, so the object is never
            // built from one.
            m_Builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
        }

        public string DatabaseServer => Get("Data Source", "Server", "Address", "Addr", "Network Address");
        public string DatabaseName => Get("Initial Catalog", "Database");
        public string User => Get("User ID", "UID", "User");
        public string Password => Get("Password", "PWD");
        public string FailoverPartner => Get("Failover Partner");
        public string SPNServer => Get("Server SPN", "ServerSPN");
        public bool Encrypt => IsTrue(Get("Encrypt"));
        public bool TrustServerCertificate => IsTrue(Get("TrustServerCertificate", "Trust Server Certificate"));
        public bool MultiSubnetFailover => IsTrue(Get("MultiSubnetFailover", "Multi Subnet Failover"));

        public bool IntegratedSecurity
        {
            get
            {
                string value = Get("Integrated Security", "Trusted_Connection");
                // Also accepts SSPI: Integrated Security=SSPI and Trusted_Connection=yes both give
                // true, while false, no or a missing key give false.
                return IsTrue(value) || value.Equals("sspi", StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Connect timeout in seconds; 15 (SQL Server's default) when the string sets none.
        /// </summary>
        public int Timeout
        {
            get
            {
                string value = Get("Connect Timeout", "Connection Timeout", "Timeout");
                // Connect Timeout=30 gives 30; a value that is not a number makes Convert.ToInt32
                // throw.
                return value.Length > 0 ? Convert.ToInt32(value) : 15;
            }
        }

        public SqlAuthTypes AuthType => SqlHelper.GetAuthTypeFromConnectionString(m_ConnectionString);

        private string Get(params string[] keys)
        {
            // Keys are tried in the order given, so when a string sets both Data Source and
            // Server, Data Source wins.
            foreach (string key in keys)
            {
                if (m_Builder.TryGetValue(key, out object value))
                {
                    return Convert.ToString(value);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Anything outside these four words, including an empty string, counts as false.
        /// </summary>
        private static bool IsTrue(string value) =>
            value.Equals("true", StringComparison.OrdinalIgnoreCase) || value.Equals("yes", StringComparison.OrdinalIgnoreCase) ||
            value.Equals("mandatory", StringComparison.OrdinalIgnoreCase) || value.Equals("strict", StringComparison.OrdinalIgnoreCase);
    }
}
