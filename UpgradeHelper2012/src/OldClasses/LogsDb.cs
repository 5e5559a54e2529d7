/*
 * Reads the 2012 database's error, change and security logs and its configuration table. Each read
 * uses one stored procedure on a provider from GetDbProvider.GetProvider. Every read sets the
 * procedure, runs a reader, turns each row into one item through the provider's typed getters, and
 * closes the connection in a finally block. The connection is therefore closed even when a read
 * throws. Columns holding SQL NULL come back as 0, an empty string or DateTime.MinValue.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UpgradeHelper2012.OldClasses
{
    /// <summary>
    /// One row of the 2012 change log: which item was changed, by whom, where and when.
    /// </summary>
    public class ChangeLogItem
    {
        public int Id;
        public string DataItemName = string.Empty;
        public string Username = string.Empty;
        public string Workstation = string.Empty;
        public DateTime InsertDate;
    }

    /// <summary>
    /// Reads the logs of the 2012 database through its stored procedures; a filter narrows them
    /// by user name, an empty one reads all.
    /// </summary>
    public class LogsDb
    {
        public static List<ErrorLogItem> GetAllErrorLogs(string connectionString, string userFilter)
        {
            // Columns are read by name, so a procedure that stops returning one of these columns
            // makes the read throw.
            return ReadAll(connectionString, "vConsoleSelectAllErrorLogs", userFilter, p => new ErrorLogItem
            {
                ErrorId = p.GetInt32FromReader("ErrorId"),
                ErrorTypeId = p.GetInt32FromReader("ErrorTypeId"),
                ErrorCategory = p.GetStringFromReader("ErrorCategory"),
                Title = p.GetStringFromReader("Title"),
                Details = p.GetStringFromReader("Details"),
                ExceptionMessage = p.GetStringFromReader("ExceptionMessage"),
                ExceptionStack = p.GetStringFromReader("ExceptionStack"),
                ExceptionType = p.GetStringFromReader("ExceptionType"),
                UserName = p.GetStringFromReader("UserName"),
                Computer = p.GetStringFromReader("Computer"),
                InsertDate = p.GetDateTimeFromReader("InsertDate"),
            });
        }

        public static List<ChangeLogItem> GetAllChangeLogs(string connectionString, string userFilter)
        {
            return ReadAll(connectionString, "vConsoleSelectAllChangeLogs", userFilter, p => new ChangeLogItem
            {
                Id = p.GetInt32FromReader("Id"),
                DataItemName = p.GetStringFromReader("DataItemName"),
                Username = p.GetStringFromReader("Username"),
                Workstation = p.GetStringFromReader("Workstation"),
                InsertDate = p.GetDateTimeFromReader("InsertDate"),
            });
        }

        public static List<SecurityLogItem> GetAllSecurityLogs(string connectionString, string userFilter)
        {
            return ReadAll(connectionString, "vConsoleSelectAllSecurityLogs", userFilter, p => new SecurityLogItem
            {
                Id = p.GetInt32FromReader("Id"),
                Successfull = p.GetInt32FromReader("Successfull") == 1,
                Username = p.GetStringFromReader("Username"),
                ActionType = p.GetInt32FromReader("ActionType"),
                InsertDate = p.GetDateTimeFromReader("InsertDate"),
                Computername = p.GetStringFromReader("Computername"),
            });
        }

        /// <summary>Runs the log procedure with the user filter and reads one item from each row.</summary>
        private static List<T> ReadAll<T>(string connectionString, string command, string userFilter, Func<IDbProvider, T> readRow)
        {
            List<T> result = new List<T>();
            // A new provider is taken for every call, and each call closes its own connection when
            // done.
            IDbProvider p = GetDbProvider.GetProvider(connectionString);
            try
            {
                p.SetCommand(command);
                // A null filter is sent as SQL NULL by AddParameter.
                p.AddParameter("@Username", System.Data.DbType.String, 255, userFilter);
                // If the provider's exception mode is off, a failed procedure yields no rows and
                // so an empty list.
                p.ExecuteReader();
                while (p.ReadNextRow())
                    result.Add(readRow(p));
            }
            finally
            {
                p.CloseConnection();
            }
            return result;
        }
    }

    /// <summary>
    /// The 2012 database's configuration: one row per preference, name and value.
    /// </summary>
    public class ConfigDb
    {
        /// <summary>
        /// Rows are keyed by ConfigName. When a name appears twice, the later row overwrites the
        /// earlier one, and a NULL name becomes the empty-string key.
        /// </summary>
        public static Hashtable LoadConfigurationValues(string connectionString)
        {
            Hashtable result = new Hashtable();
            IDbProvider p = GetDbProvider.GetProvider(connectionString);
            try
            {
                p.SetCommand("vCCGetConfiguration");
                p.ExecuteReader();
                while (p.ReadNextRow())
                    result[p.GetStringFromReader("ConfigName")] = p.GetStringFromReader("ConfigValue");
            }
            finally
            {
                p.CloseConnection();
            }
            return result;
        }
    }
}
