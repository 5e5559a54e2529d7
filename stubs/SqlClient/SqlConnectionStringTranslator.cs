// Stand-in for Microsoft.Data.SqlClient's connection string handling: turns the SQL Server keys
// the code builds into MySqlConnector's keys for MariaDB.
using System;
using System.Data.Common;
using MySqlConnector;

namespace Microsoft.Data.SqlClient
{
    internal static class SqlConnectionStringTranslator
    {
        internal static string ToMySql(string connectionString)
        {
            DbConnectionStringBuilder sql = new DbConnectionStringBuilder { ConnectionString = connectionString ?? string.Empty };
            MySqlConnectionStringBuilder my = new MySqlConnectionStringBuilder();
            bool integrated = false;
            string encrypt = null;
            bool trustServerCertificate = false;

            foreach (string key in sql.Keys)
            {
                string value = Convert.ToString(sql[key]);
                // Keys not in this switch, misspelled ones included, are skipped without error,
                // while SqlClient rejects an unknown keyword with ArgumentException.
                switch (key.Replace(" ", string.Empty).ToLowerInvariant())
                {
                    case "datasource":
                    case "server":
                    case "address":
                    case "addr":
                    case "networkaddress":
                        SetServer(my, value);
                        break;
                    case "initialcatalog":
                    case "database":
                        my.Database = value;
                        break;
                    case "userid":
                    case "uid":
                    case "user":
                        my.UserID = value;
                        break;
                    case "password":
                    case "pwd":
                        my.Password = value;
                        break;
                    case "integratedsecurity":
                    case "trusted_connection":
                        integrated = value.Equals("sspi", StringComparison.OrdinalIgnoreCase) || value.Equals("true", StringComparison.OrdinalIgnoreCase) || value.Equals("yes", StringComparison.OrdinalIgnoreCase);
                        break;
                    case "connecttimeout":
                    case "connectiontimeout":
                    case "timeout":
                        my.ConnectionTimeout = uint.Parse(value);
                        break;
                    case "encrypt":
                        encrypt = value.ToLowerInvariant();
                        break;
                    case "trustservercertificate":
                        // bool.Parse accepts only true and false, so a value such as yes throws
                        // FormatException here and for the other bool.Parse keys, while SqlClient
                        // also accepts yes and no.
                        trustServerCertificate = bool.Parse(value);
                        break;
                    case "applicationname":
                        my.ApplicationName = value;
                        break;
                    case "pooling":
                        my.Pooling = bool.Parse(value);
                        break;
                    case "maxpoolsize":
                        my.MaximumPoolSize = uint.Parse(value);
                        break;
                    case "minpoolsize":
                        my.MinimumPoolSize = uint.Parse(value);
                        break;
                    case "persistsecurityinfo":
                        my.PersistSecurityInfo = bool.Parse(value);
                        break;
                    // SQL Server only (failover, SPN, MARS, Azure AD modes…): no MariaDB counterpart.
                }
            }

            // Windows authentication: MariaDB knows the account under the signed-in user's name.
            if (integrated && string.IsNullOrEmpty(my.UserID))
            {
                my.UserID = Environment.UserName;
            }

            if (encrypt == "false" || encrypt == "no" || encrypt == "optional")
            {
                my.SslMode = MySqlSslMode.None;
            }
            else if (encrypt != null)
            {
                // Encrypt=Strict with TrustServerCertificate=true gives Required here, which does
                // not verify the certificate, while SqlClient ignores TrustServerCertificate under
                // Strict.
                my.SslMode = trustServerCertificate ? MySqlSslMode.Required : MySqlSslMode.VerifyFull;
            }

            return my.ConnectionString;
        }

        // "tcp:host,port" and "host\instance" are SQL Server forms; "." and "(local)" mean this machine.
        private static void SetServer(MySqlConnectionStringBuilder my, string value)
        {
            string server = value.Trim();
            if (server.StartsWith("tcp:", StringComparison.OrdinalIgnoreCase))
            {
                server = server.Substring(4);
            }
            int comma = server.IndexOf(',');
            if (comma >= 0)
            {
                my.Port = uint.Parse(server.Substring(comma + 1).Trim());
                server = server.Substring(0, comma);
            }
            int backslash = server.IndexOf('\\');
            if (backslash >= 0)
            {
                // The instance name is dropped, so with no ",port" the MySqlConnector default port
                // is used, while SqlClient finds a named instance's port through the SQL Server
                // Browser service.
                server = server.Substring(0, backslash);
            }
            if (server == "." || server.Equals("(local)", StringComparison.OrdinalIgnoreCase) || server.Equals("(localdb)", StringComparison.OrdinalIgnoreCase))
            {
                server = "localhost";
            }
            my.Server = server;
        }
    }
}
