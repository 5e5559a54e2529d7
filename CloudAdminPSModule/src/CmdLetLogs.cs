/*
 * Lists log entries as typed PowerShell objects through the Get-RDLogs cmdlet. ProcessRecord first
 * checks the static connection flag that Connect-RDEnvironment sets in CmdLetEnvironment. It then
 * turns the LogType text into a LogTypes value and the date strings into a range, and fetches raw
 * LogItem records from DataAccessor.LogsGet. Each log type has its own private method that hands
 * those records to a LogHelper table builder and maps each DataRow to its RD item class.
 * ProcessRecord then writes those items to the pipeline one object at a time.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using CloudAdminCommon.Access;
using System.Data;
using CloudAdminCommon.Helper;
using CloudAdminPSModule.PSDataObjects;
using CloudAdminPSModule.Properties;
using CloudAdminAPI.Interfaces;

namespace CloudAdminPSModule
{
    /// <summary>
    /// Only a container for the nested cmdlet class; it holds no fields or state of its own.
    /// </summary>
    public class CmdLetLogs
    {
        /// <summary>
        /// Registered as Get-RDLogs; LogType is the only mandatory parameter, and every other
        /// filter keeps its empty default unless the caller binds it.
        /// </summary>
        [Cmdlet(VerbsCommon.Get, "RDLogs")]
        public class RDLogssGetCommand : PSCmdlet
        {
            /// <summary>
            /// Parsed case-insensitively into LogTypes, so "error" and "Error" both work.
            /// </summary>
            [Parameter(Mandatory = true, ParameterSetName = "LogType")]
            public string LogType;
            /// <summary>
            /// Passed to LogsGet unchanged, so Guid.Empty is sent whenever the caller gives no item
            /// id.
            /// </summary>
            [Parameter]
            public Guid ItemId = Guid.Empty;
            /// <summary>
            /// Typed as string rather than DateTime, so a bad value reaches ProcessRecord instead
            /// of failing parameter binding.
            /// </summary>
            [Parameter]
            public string StartDate = string.Empty;
            [Parameter]
            public string EndDate = string.Empty;
            [Parameter]
            public string ItemName = string.Empty;
            [Parameter]
            public string Username = string.Empty;
            [Parameter]
            public string Computer = string.Empty;

            /// <summary>
            /// Runs once per pipeline record; since no parameter takes pipeline input, that is
            /// normally once per invocation.
            /// </summary>
            protected override void ProcessRecord()
            {
                // Requires a successful Connect-RDEnvironment in the same session; the static flag
                // is the only check.
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Resources.NoEnvironmentConnected);
                    // Only a warning is written, not an error record, so the cmdlet completes
                    // without output rather than failing.
                    return;
                }

                // Declared outside the try so it is definitely assigned after the catch, which
                // always returns.
                LogTypes logType;
                try
                {
                    // Enum.Parse also accepts numeric text, so "0" maps to the member with value
                    // 0, and an undefined number such as "99" parses without error but matches no
                    // case below.
                    logType = (LogTypes)Enum.Parse(typeof(LogTypes), LogType, true);
                }
                catch (Exception)
                {
                    // Any parse failure, including an unknown name or an empty string, ends the
                    // record before any data access.
                    WriteWarning(Resources.NoValidLogType);
                    return;
                }

                // These wide default bounds stand for an unfiltered range when no date is given.
                DateTime from = new DateTime(1900, 1, 1);
                // Each bound keeps its default when its string is empty, so an empty StartDate
                // with EndDate set still gives an open lower bound.
                DateTime to = new DateTime(5555, 1, 1);

                // An unparseable date is silently ignored and the default bound stays, so a typo
                // widens the range rather than failing. Parsing follows the current culture.
                if (!string.IsNullOrEmpty(StartDate))
                {
                    try
                    {
                        from = Convert.ToDateTime(StartDate);
                    }
                    catch (Exception)
                    { }
                }

                if (!string.IsNullOrEmpty(EndDate))
                {
                    try
                    {
                        // A date-only string converts to midnight of that day; whether entries
                        // later that day fall inside the range depends on how LogsGet compares the
                        // bound.
                        to = Convert.ToDateTime(EndDate);
                    }
                    catch (Exception)
                    { }
                }

                // The same filters go to the data layer and, for most log types, again to the
                // table helpers below.
                List<LogItem> logs = DataAccessor.LogsGet(logType, ItemId, from, to, ItemName, Username, Computer);
                // A value parsed into LogTypes that has no case here writes nothing.
                switch (logType)
                {
                    // Each case maps the whole list first and then writes item by item; passing
                    // true to WriteObject on a single item writes it once, since it is not a
                    // collection.
                    case LogTypes.Error:
                        List<RDErrorLogItem> errors = GetErrorLogItems(logs);
                        foreach (RDErrorLogItem itItem in errors)
                        {
                            WriteObject(itItem, true);
                        }
                        break;
                    case LogTypes.Change:
                        List<RDChangeLogItem> changes = GetChangeLogItems(logs);
                        foreach (RDChangeLogItem itItem in changes)
                        {
                            WriteObject(itItem, true);
                        }
                        break;
                    case LogTypes.History:
                        List<RDHistoryLogItem> accesses = GetHistoryLogItems(logs);
                        foreach (RDHistoryLogItem itItem in accesses)
                        {
                            WriteObject(itItem, true);
                        }
                        break;
                    case LogTypes.Security:
                        List<RDSecurityLogItem> securities = GetSecurityLogItems(logs);
                        foreach (RDSecurityLogItem itItem in securities)
                        {
                            WriteObject(itItem, true);
                        }
                        break;
                    case LogTypes.Logbook:
                        List<RDLogbookItem> logbooks = GetLogbookItems(logs);
                        foreach (RDLogbookItem itItem in logbooks)
                        {
                            WriteObject(itItem, true);
                        }
                        break;
                }
            }

            /// <summary>
            /// Builds a table through LogHelper, then copies named columns into one new
            /// RDChangeLogItem per row, keeping the table's row order.
            /// </summary>
            private List<RDChangeLogItem> GetChangeLogItems(List<LogItem> logs)
            {
                // Returns an empty list when the helper yields no table, so the caller just writes
                // nothing.
                DataTable changeLogDataTable = new LogHelper().GetChangeLogDataTable(logs, Username, Computer, ItemName);
                List<RDChangeLogItem> logItems = new List<RDChangeLogItem>();
                if (changeLogDataTable == null)
                {
                    return logItems;
                }

                foreach (DataRow row in changeLogDataTable.Rows)
                {
                    RDChangeLogItem changeItem = new RDChangeLogItem();
                    // The DataRow indexer throws ArgumentException if a column name is missing
                    // from the table LogHelper built, while a DBNull text value becomes an empty
                    // string through ToString.
                    changeItem.ActionText = row["Action"].ToString();
                    // Change rows take the computer from the SourceComputer column, whereas error
                    // and security rows read a column named Computer.
                    changeItem.Computername = row["SourceComputer"].ToString();
                    // Ids are parsed from their string form; a row value that is not a GUID throws
                    // FormatException.
                    changeItem.ItemId = new Guid(row["ItemId"].ToString());
                    changeItem.ItemName = row["ItemName"].ToString();
                    changeItem.LogId = new Guid(row["LogId"].ToString());
                    // A direct cast, so a DBNull or non-DateTime Timestamp throws
                    // InvalidCastException.
                    changeItem.Timestamp = (DateTime)row["Timestamp"];
                    changeItem.Username = row["Username"].ToString();
                    logItems.Add(changeItem);
                }
                return logItems;
            }

            private List<RDErrorLogItem> GetErrorLogItems(List<LogItem> logs)
            {
                // The error table takes no item name filter, unlike the change and history tables.
                DataTable errorLogDataTable = new LogHelper().GetErrorLogDataTable(logs, Username, Computer);
                List<RDErrorLogItem> logItems = new List<RDErrorLogItem>();
                if (errorLogDataTable == null)
                {
                    return logItems;
                }

                foreach (DataRow row in errorLogDataTable.Rows)
                {
                    // Error items get a LogId but no ItemId or ItemName from the row.
                    RDErrorLogItem errorItem = new RDErrorLogItem();
                    errorItem.ErrorLogType = row["TypeLocalized"].ToString();
                    errorItem.Message = row["Message"].ToString();
                    errorItem.StackTrace = row["Stacktrace"].ToString();
                    errorItem.Computername = row["Computer"].ToString();
                    errorItem.LogId = new Guid(row["LogId"].ToString());
                    errorItem.Timestamp = (DateTime)row["Timestamp"];
                    errorItem.Username = row["Username"].ToString();
                    logItems.Add(errorItem);
                }
                return logItems;
            }

            private List<RDSecurityLogItem> GetSecurityLogItems(List<LogItem> logs)
            {
                // Passes false as the last argument; its meaning is set by LogHelper.
                DataTable securityLogDataTable = new LogHelper().GetSecurityLogDataTable(logs, Username, Computer, false);
                List<RDSecurityLogItem> logItems = new List<RDSecurityLogItem>();
                if (securityLogDataTable == null)
                {
                    return logItems;
                }

                foreach (DataRow row in securityLogDataTable.Rows)
                {
                    // Security items likewise get no item fields; Action and Status are copied as
                    // text.
                    RDSecurityLogItem securityItem = new RDSecurityLogItem();
                    securityItem.Action = row["Action"].ToString();
                    securityItem.Status = row["Status"].ToString();
                    securityItem.Computername = row["Computer"].ToString();
                    securityItem.LogId = new Guid(row["LogId"].ToString());
                    securityItem.Timestamp = (DateTime)row["Timestamp"];
                    securityItem.Username = row["Username"].ToString();
                    logItems.Add(securityItem);
                }
                return logItems;
            }

            private List<RDHistoryLogItem> GetHistoryLogItems(List<LogItem> logs)
            {
                // Like the change table, the history table is filtered by user, computer and item
                // name again after LogsGet.
                DataTable historyLogDataTable = new LogHelper().GetHistoryLogDataTable(logs, Username, Computer, ItemName);
                List<RDHistoryLogItem> logItems = new List<RDHistoryLogItem>();
                if (historyLogDataTable == null)
                {
                    return logItems;
                }

                foreach (DataRow row in historyLogDataTable.Rows)
                {
                    RDHistoryLogItem historyItem = new RDHistoryLogItem();
                    historyItem.Action = row["Action"].ToString();
                    // The Protocol, Destination and UsedCred columns land in properties with
                    // different names, so renaming either side means keeping both in step.
                    historyItem.ConnectionProtocol = row["Protocol"].ToString();
                    historyItem.ConnectToComputer = row["Destination"].ToString();
                    historyItem.ConnectWithUser = row["UsedCred"].ToString();
                    historyItem.Username = row["Username"].ToString();
                    historyItem.Computername = row["SourceComputer"].ToString();
                    // A non-GUID ItemId throws here too, which aborts the whole record with no
                    // partial output, because writing starts only after the list is complete.
                    historyItem.ItemId = new Guid(row["ItemId"].ToString());
                    historyItem.ItemName = row["ItemName"].ToString();
                    historyItem.LogId = new Guid(row["LogId"].ToString());
                    historyItem.Timestamp = (DateTime)row["Timestamp"];
                    // Username is assigned a second time from the same column; the value is
                    // unchanged.
                    historyItem.Username = row["Username"].ToString();
                    logItems.Add(historyItem);
                }
                return logItems;
            }

            private List<RDLogbookItem> GetLogbookItems(List<LogItem> logs)
            {
                // The logbook table gets empty user and computer filters here, so those parameters
                // only apply through the earlier LogsGet call.
                DataTable logbookDataTable = new LogHelper().GetComputerLogDataTable(logs, string.Empty, string.Empty);
                List<RDLogbookItem> logItems = new List<RDLogbookItem>();
                if (logbookDataTable == null)
                {
                    return logItems;
                }

                foreach (DataRow row in logbookDataTable.Rows)
                {
                    RDLogbookItem item = new RDLogbookItem();
                    // Logbook items keep only Details, LogId, Timestamp and Username; no computer
                    // or item fields are mapped.
                    item.Details = row["Details"].ToString();
                    item.LogId = new Guid(row["LogId"].ToString());
                    item.Timestamp = (DateTime)row["Timestamp"];
                    item.Username = row["Username"].ToString();
                    logItems.Add(item);
                }
                return logItems;
            }
        }
    }
}
