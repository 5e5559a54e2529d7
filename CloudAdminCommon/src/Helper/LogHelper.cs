/*
 * Each Get...DataTable method filters the entries by user, computer and item name and parses each
 * entry's XML details into its typed details object. It then adds one row per entry to a table
 * whose first three columns are always LogId, Timestamp and Username. Export fetches one log type
 * for a time range and builds the same table with empty filters through GetDataTable. It then
 * writes the table as semicolon-separated lines. GetItemPath stands apart and walks parent ids
 * upward through DataAccessor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using CommonHelper.Helper;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// The log entries as tables (one column per detail, for the log views and the PowerShell
    /// module) and their export to a file.
    /// </summary>
    public class LogHelper
    {
        /// <summary>
        /// Writes the entries of the log in the time range to the file (";"-separated, header
        /// line with the column names). Returns 1 when written, 0 when the range has no entries
        /// (nothing is written), -1 when the file cannot be written.
        /// </summary>
        public int Export(string file, LogTypes logType, DateTime startDate, DateTime endDate)
        {
            // GetDataTable gives null only for a log type it has no table for, so that case also
            // returns -1, not 0.
            DataTable table = GetDataTable(logType, DataAccessor.LogsGet(logType, Guid.Empty, startDate, endDate, string.Empty, string.Empty, string.Empty));
            if (table == null)
                return -1;
            if (table.Rows.Count == 0)
                return 0;

            List<string> lines = new List<string>();
            List<string> cells = new List<string>();
            // The header comes from the column names, for example
            // "LogId;Timestamp;Username;Computer;Details" for the logbook.
            foreach (DataColumn column in table.Columns)
                cells.Add(column.ColumnName);
            lines.Add(string.Join(";", cells));
            foreach (DataRow row in table.Rows)
            {
                cells.Clear();
                foreach (object value in row.ItemArray)
                    cells.Add(Convert.ToString(value).Replace(';', ',').Replace("\r", " ").Replace("\n", " "));
                lines.Add(string.Join(";", cells));
            }

            try
            {
                // Any exception while writing, such as a missing folder or a locked file, gives
                // -1. An existing file is overwritten.
                File.WriteAllLines(file, lines);
            }
            catch (Exception)
            {
                return -1;
            }
            return 1;
        }

        private DataTable GetDataTable(LogTypes logType, List<LogItem> logs)
        {
            switch (logType)
            {
                // Empty filters keep every fetched entry, and the security log is exported with
                // failed and successful entries alike.
                case LogTypes.Change: return GetChangeLogDataTable(logs, string.Empty, string.Empty, string.Empty);
                case LogTypes.Error: return GetErrorLogDataTable(logs, string.Empty, string.Empty);
                case LogTypes.History: return GetHistoryLogDataTable(logs, string.Empty, string.Empty, string.Empty);
                case LogTypes.Security: return GetSecurityLogDataTable(logs, string.Empty, string.Empty, false);
                case LogTypes.Logbook: return GetComputerLogDataTable(logs, string.Empty, string.Empty);
                default: return null;
            }
        }

        /// <summary>
        /// Columns LogId, Timestamp, Username, SourceComputer, ItemId, ItemName, Action, Details.
        /// The filters keep the entries whose user, computer and item names contain them.
        /// </summary>
        public DataTable GetChangeLogDataTable(List<LogItem> logs, string username, string computer, string itemName)
        {
            // Rows.Add takes values in column order. Each Add must therefore list LogId, Timestamp
            // and Username first and then one value for each of these columns.
            DataTable table = NewTable("SourceComputer", "ItemId", "ItemName", "Action", "Details");
            foreach (LogItem log in Filter(logs, username, computer, itemName))
            {
                // When deserializing gives null, a default details object is used, so the row
                // still appears with empty detail cells.
                ChangeLogDetails details = (ChangeLogDetails)SerializerFunctions.GetObjectFromXmlString(typeof(ChangeLogDetails), log.Details) ?? new ChangeLogDetails();
                table.Rows.Add(log.LogId, log.Timestamp, log.Username, log.Computername, log.ItemId, log.ItemName, details.Action,
                    string.Join(", ", details.Details ?? new List<string>()));
            }
            return table;
        }

        /// <summary>
        /// Columns LogId, Timestamp, Username, Computer, Type, TypeLocalized, Message, Stacktrace.
        /// </summary>
        public DataTable GetErrorLogDataTable(List<LogItem> logs, string username, string computer)
        {
            DataTable table = NewTable("Computer", "Type", "TypeLocalized", "Message", "Stacktrace");
            foreach (LogItem log in Filter(logs, username, computer, string.Empty))
            {
                ErrorLogDetails details = (ErrorLogDetails)SerializerFunctions.GetObjectFromXmlString(typeof(ErrorLogDetails), log.Details) ?? new ErrorLogDetails();
                // Error and Warning get their resource texts and any other type gets its enum
                // name; the Type column always holds the enum name.
                string typeText = details.ErrorLogType == ErrorLogTypes.Error ? CloudAdminResources.Resources.Error
                    : details.ErrorLogType == ErrorLogTypes.Warning ? CloudAdminResources.Resources.Warning : details.ErrorLogType.ToString();
                table.Rows.Add(log.LogId, log.Timestamp, log.Username, log.Computername, details.ErrorLogType.ToString(), typeText, details.Message, details.StackTrace);
            }
            return table;
        }

        /// <summary>
        /// Columns LogId, Timestamp, Username, Computer, Action (Login/Logout), Status
        /// (Successful/Failed); onlyFailed keeps the failed ones.
        /// </summary>
        public DataTable GetSecurityLogDataTable(List<LogItem> logs, string username, string computer, bool onlyFailed)
        {
            DataTable table = NewTable("Computer", "Action", "Status");
            foreach (LogItem log in Filter(logs, username, computer, string.Empty))
            {
                SecurityLogDetails details = (SecurityLogDetails)SerializerFunctions.GetObjectFromXmlString(typeof(SecurityLogDetails), log.Details) ?? new SecurityLogDetails();
                // The failed-only check runs after the name filters, on the parsed details.
                if (onlyFailed && details.Successful)
                    continue;
                table.Rows.Add(log.LogId, log.Timestamp, log.Username, log.Computername, details.Login ? "Login" : "Logout",
                    details.Successful ? "Successful" : "Failed");
            }
            return table;
        }

        /// <summary>
        /// Columns LogId, Timestamp, Username, SourceComputer, ItemId, ItemName, Action
        /// (Connect/Disconnect), Protocol, Destination, UsedCred.
        /// </summary>
        public DataTable GetHistoryLogDataTable(List<LogItem> logs, string username, string computer, string itemName)
        {
            DataTable table = NewTable("SourceComputer", "ItemId", "ItemName", "Action", "Protocol", "Destination", "UsedCred");
            foreach (LogItem log in Filter(logs, username, computer, itemName))
            {
                ConnectionLogDetails details = (ConnectionLogDetails)SerializerFunctions.GetObjectFromXmlString(typeof(ConnectionLogDetails), log.Details) ?? new ConnectionLogDetails();
                table.Rows.Add(log.LogId, log.Timestamp, log.Username, log.Computername, log.ItemId, log.ItemName,
                    details.Disconnect ? "Disconnect" : "Connect", details.ConnectionProtocol, details.ConnectToComputer, details.ConnectWithUser);
            }
            return table;
        }

        /// <summary>
        /// The logbook: columns LogId, Timestamp, Username, Computer, Details.
        /// </summary>
        public DataTable GetComputerLogDataTable(List<LogItem> logs, string username, string computer)
        {
            DataTable table = NewTable("Computer", "Details");
            foreach (LogItem log in Filter(logs, username, computer, string.Empty))
            {
                LogbookDetails details = (LogbookDetails)SerializerFunctions.GetObjectFromXmlString(typeof(LogbookDetails), log.Details) ?? new LogbookDetails();
                table.Rows.Add(log.LogId, log.Timestamp, log.Username, log.Computername, details.Details);
            }
            return table;
        }

        /// <summary>
        /// Where the item is: the names of the folders above it, "Connections\Servers".
        /// </summary>
        public static string GetItemPath(IBaseItem item)
        {
            List<string> names = new List<string>();
            // The item itself is left out. The walk stops at the first parent id that resolves to
            // nothing, and a null item gives an empty string.
            IBaseItem parent = item != null ? DataAccessor.BaseItemGet(item.ParentItemId) : null;
            while (parent != null)
            {
                names.Insert(0, parent.Text);
                parent = DataAccessor.BaseItemGet(parent.ParentItemId);
            }
            return string.Join("\\", names);
        }

        private static DataTable NewTable(params string[] columns)
        {
            DataTable table = new DataTable();
            table.Columns.Add("LogId", typeof(Guid));
            table.Columns.Add("Timestamp", typeof(DateTime));
            table.Columns.Add("Username", typeof(string));
            foreach (string column in columns)
                table.Columns.Add(column, column == "ItemId" ? typeof(Guid) : typeof(string));
            return table;
        }

        private static List<LogItem> Filter(List<LogItem> logs, string username, string computer, string itemName)
        {
            // A null list counts as empty. FindAll returns a new list and leaves the input
            // unchanged.
            return (logs ?? new List<LogItem>()).FindAll(cp => Contains(cp.Username, username) && Contains(cp.Computername, computer) && Contains(cp.ItemName, itemName));
        }

        private static bool Contains(string value, string part)
        {
            // An empty or null filter matches everything. Otherwise this is a case-insensitive
            // substring test with a null value treated as empty, so "adm" matches "Administrator".
            return string.IsNullOrEmpty(part) || (value ?? string.Empty).IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
