/*
 * Turns server, database, credential and option values into SQL Server connection strings, tests
 * such strings, and reads single values back out of them, all through the generic
 * DbConnectionStringBuilder. The longer GetConnectionString starts from the shorter one's output
 * and adds options. Each CheckConnectionString overload builds or decrypts a string and hands it
 * to Check, which opens it twice through TryOpen. The readers all go through GetValue, which
 * accepts an encrypted or plain string and looks each value up under its alias keys. No state is
 * kept between calls.
 */
using System;
using System.Data;
using System.Data.Common;
using CommonHelper.Helper;
using Microsoft.Data.SqlClient;

namespace CloudAdminDataAccess
{
    /// <summary>
    /// Builds, reads and tests the SQL Server connection strings of database environments.
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// The extra names share the numbers of the first three, so a switch cannot have cases for
        /// both Ok and DatabaseExists, and a result cannot show which name was meant.
        /// </summary>
        public enum ConnectionCheckResults
        {
            NoError,
            ServerNotFound,
            DatabaseNotExists,

            Ok = NoError,
            DatabaseExists = NoError,
            NoConnection = ServerNotFound,
            DatabaseMissing = DatabaseNotExists
        }

        public static string GetConnectionString(string server, string database, string username, string password, SqlAuthTypes authType)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder["Data Source"] = server;
            // With no database name no catalog key is written, and the string names only a server.
            if (!string.IsNullOrEmpty(database))
            {
                builder["Initial Catalog"] = database;
            }
            // Windows and system-integrated auth send no credentials, and neither does Azure
            // integrated. Device code flow sends only the user name, the Azure password and
            // service principal modes send both, and SQLAUTH_NONE writes nothing. Every other
            // value, SqlAuthentication included, falls to default with user name and password. For
            // example, server srv, an empty database and SqlAuthentication yield only Data Source,
            // User ID and Password entries.
            switch (authType)
            {
                case SqlAuthTypes.WindowsAuthentication:
                case SqlAuthTypes.SQLAUTH_SYSTEM_INTEGRATED:
                    builder["Integrated Security"] = true;
                    break;
                case SqlAuthTypes.AzureActiveDirInt:
                    builder["Authentication"] = "Active Directory Integrated";
                    break;
                case SqlAuthTypes.AzureActiveDirPassword:
                    builder["Authentication"] = "Active Directory Password";
                    builder["User ID"] = username;
                    builder["Password"] = password;
                    break;
                case SqlAuthTypes.AzureActiveDirDevice:
                    builder["Authentication"] = "Active Directory Device Code Flow";
                    builder["User ID"] = username;
                    break;
                case SqlAuthTypes.OAuth2_AAD_Service_Principal:
                    builder["Authentication"] = "Active Directory Service Principal";
                    builder["User ID"] = username;
                    builder["Password"] = password;
                    break;
                case SqlAuthTypes.SQLAUTH_NONE:
                    break;
                default:
                    builder["User ID"] = username;
                    builder["Password"] = password;
                    break;
            }
            return builder.ConnectionString;
        }

        public static string GetConnectionString(string server, string database, string username, string password, SqlAuthTypes authType,
            bool encrypt, bool trustServerCertificate, int connectionTimeoutSeconds, string failoverPartner, bool multiSubnetFailover, string spnServer)
        {
            // Encrypt and TrustServerCertificate are always written, even when false. The other
            // options are added only when set, so a timeout of zero or less, an empty failover
            // partner or SPN, or a false MultiSubnetFailover leaves its key out.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = GetConnectionString(server, database, username, password, authType) };
            builder["Encrypt"] = encrypt;
            builder["TrustServerCertificate"] = trustServerCertificate;
            if (connectionTimeoutSeconds > 0)
            {
                builder["Connect Timeout"] = connectionTimeoutSeconds;
            }
            if (!string.IsNullOrEmpty(failoverPartner))
            {
                builder["Failover Partner"] = failoverPartner;
            }
            if (multiSubnetFailover)
            {
                builder["MultiSubnetFailover"] = true;
            }
            if (!string.IsNullOrEmpty(spnServer))
            {
                builder["Server SPN"] = spnServer;
            }
            return builder.ConnectionString;
        }

        /// <summary>
        /// Reaches the server, then the database, then runs commandName (a stored procedure) in it
        /// when one is given. ex holds the error of the step that failed.
        /// </summary>
        public static ConnectionCheckResults CheckConnectionString(string server, string database, string username, string password, SqlAuthTypes authType,
            bool encrypt, bool trustServerCertificate, int connectionTimeoutSeconds, string failoverPartner, string spnServer, string commandName, out Exception ex)
        {
            // False is always passed for multiSubnetFailover, so a check never uses that option.
            return Check(GetConnectionString(server, database, username, password, authType, encrypt, trustServerCertificate, connectionTimeoutSeconds, failoverPartner, false, spnServer), commandName, out ex);
        }

        public static ConnectionCheckResults CheckConnectionString(string server, string database, string username, string password, SqlAuthTypes authType, string commandName, out Exception ex)
        {
            return Check(GetConnectionString(server, database, username, password, authType), commandName, out ex);
        }

        public static ConnectionCheckResults CheckConnectionString(string encryptedConnectionString, string commandName, out Exception ex)
        {
            // Decryption runs outside Check's error handling, so a string that cannot be decrypted
            // throws to the caller instead of coming back in ex.
            return Check(ConnectionHelper.DecryptConnectionString(encryptedConnectionString), commandName, out ex);
        }

        private static ConnectionCheckResults Check(string connectionString, string commandName, out Exception ex)
        {
            ex = null;
            // Both catalog spellings are removed because the generic builder treats them as
            // separate keys; the copy then reaches only the server.
            DbConnectionStringBuilder serverOnly = new DbConnectionStringBuilder { ConnectionString = connectionString };
            serverOnly.Remove("Initial Catalog");
            serverOnly.Remove("Database");
            // Testing the server first lets its failure be told apart as ServerNotFound; no stored
            // procedure runs here, since that needs the database.
            if (!TryOpen(serverOnly.ConnectionString, null, ref ex))
            {
                return ConnectionCheckResults.ServerNotFound;
            }
            // A failure here, whether in opening the database or in running commandName, reports
            // DatabaseNotExists, and ex holds this later error.
            if (!TryOpen(connectionString, commandName, ref ex))
            {
                return ConnectionCheckResults.DatabaseNotExists;
            }
            return ConnectionCheckResults.DatabaseExists;
        }

        private static bool TryOpen(string connectionString, string commandName, ref Exception ex)
        {
            // The result is true only when the open and the optional parameterless stored
            // procedure both succeed. On failure ex takes the exception; on success it stays as
            // the caller had it.
            SqlConnection connection = new SqlConnection(connectionString);
            try
            {
                connection.Open();
                if (!string.IsNullOrEmpty(commandName))
                {
                    using SqlCommand command = new SqlCommand();
                    command.Connection = connection;
                    command.CommandText = commandName;
                    command.CommandType = CommandType.StoredProcedure;
                    command.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception e)
            {
                ex = e;
                return false;
            }
            finally
            {
                // Close runs on every path, including when Open threw; closing a connection that
                // never opened does nothing.
                connection.Close();
            }
        }

        /// <summary>
        /// Each reader tries its keys in order and takes the first one present, so Data Source wins
        /// over Server when a string holds both.
        /// </summary>
        public static string GetDatabaseServerFromConnectionString(string connectionString) => GetValue(connectionString, "Data Source", "Server");

        public static string GetDatabaseNameFromConnectionString(string connectionString) => GetValue(connectionString, "Initial Catalog", "Database");

        public static string GetUsernameFromConnectionString(string connectionString) => GetValue(connectionString, "User ID", "UID");

        /// <summary>
        /// The password as it stands in the stored string.
        /// </summary>
        public static string GetPasswordFromConnectionString(string connectionString) => GetValue(connectionString, "Password", "PWD");

        public static string GetSPNServerFromConnectionString(string connectionString) => GetValue(connectionString, "Server SPN", "ServerSPN");

        /// <summary>
        /// Encrypt counts as on for true, yes, mandatory or strict in any letter case; any other
        /// value, or none, gives false.
        /// </summary>
        public static bool GetEncyrptFromConnectionString(string connectionString) => IsTrue(GetValue(connectionString, "Encrypt"));

        public static bool GetTrustServerCertFromConnectionString(string connectionString) => IsTrue(GetValue(connectionString, "TrustServerCertificate", "Trust Server Certificate"));

        public static SqlAuthTypes GetAuthTypeFromConnectionString(string connectionString)
        {
            // The Authentication key decides first. When it is absent or unknown, an Integrated
            // Security or Trusted_Connection value that IsTrue accepts, or sspi, means Windows,
            // and anything else is SqlAuthentication. So a string built with SQLAUTH_NONE reads
            // back as SqlAuthentication, and one built with SQLAUTH_SYSTEM_INTEGRATED reads back
            // as WindowsAuthentication.
            switch (GetValue(connectionString, "Authentication").ToLowerInvariant())
            {
                case "active directory integrated":
                    return SqlAuthTypes.AzureActiveDirInt;
                case "active directory password":
                    return SqlAuthTypes.AzureActiveDirPassword;
                case "active directory device code flow":
                    return SqlAuthTypes.AzureActiveDirDevice;
                case "active directory service principal":
                    return SqlAuthTypes.OAuth2_AAD_Service_Principal;
            }
            string integrated = GetValue(connectionString, "Integrated Security", "Trusted_Connection");
            if (IsTrue(integrated) || integrated.Equals("sspi", StringComparison.OrdinalIgnoreCase))
            {
                return SqlAuthTypes.WindowsAuthentication;
            }
            return SqlAuthTypes.SqlAuthentication;
        }

        /// <summary>
        /// A value of the connection string, which may be given as an environment stores it (encrypted).
        /// </summary>
        private static string GetValue(string connectionString, params string[] keys)
        {
            try
            {
                // Any exception from decrypting is taken to mean the string is plain, so the same
                // readers work on stored and plain strings.
                connectionString = ConnectionHelper.DecryptConnectionString(connectionString);
            }
            catch (Exception)
            {
                // not encrypted
            }
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            foreach (string key in keys)
            {
                if (builder.TryGetValue(key, out object value))
                {
                    return Convert.ToString(value);
                }
            }
            // A missing key gives an empty string rather than null, so callers can lowercase and
            // compare the result without a null check.
            return string.Empty;
        }

        private static bool IsTrue(string value) =>
            value.Equals("true", StringComparison.OrdinalIgnoreCase) || value.Equals("yes", StringComparison.OrdinalIgnoreCase) ||
            value.Equals("mandatory", StringComparison.OrdinalIgnoreCase) || value.Equals("strict", StringComparison.OrdinalIgnoreCase);
    }
}
