using System;
using System.Collections.Generic;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;
using CommonHelper.Helper;

namespace CloudAdminCommon.Access
{
    /// <summary>
    /// Change, connection history, security and error logs, and the state of the items
    /// (checked out, connected).
    /// </summary>
    public static partial class DataAccessor
    {
        private static List<ItemStateProperties> m_ItemStates;

        /// <summary>
        /// Set by bulk changes (import, data optimizer) that must not fill the change log.
        /// </summary>
        public static bool TurnOffChangeLog { get; set; }

        #region write

        public static bool LogItemAdd(LogItem item)
        {
            RecordOfflineChange(ChangeActionTypes.Add, ChangeDestinationTypes.Logs, SerializerFunctions.GetXmlStringForObject(typeof(LogItem), item), string.Empty);
            return m_DataAccessor.LogsAdd(item);
        }

        private static LogItem NewLogItem(LogTypes logType, Guid itemId, string itemName, Type detailsType, object details)
        {
            bool userData = ConfigDataAccessor.LogSettings.LogUserRelevantData;
            return new LogItem
            {
                LogType = logType,
                ItemId = itemId,
                ItemName = itemName ?? string.Empty,
                Username = userData ? GetUserFullname() : string.Empty,
                Computername = userData ? Environment.MachineName : string.Empty,
                Details = SerializerFunctions.GetXmlStringForObject(detailsType, details)
            };
        }

        /// <summary>
        /// Writes a change log entry for the item when the change log is on.
        /// </summary>
        public static void AddChangeLogItem(IBaseItem item, string action, List<string> details)
        {
            if (item == null) return;
            AddChangeLogItem(item.ItemId, item.Text, action, details);
        }

        public static void AddChangeLogItem(Guid itemId, string itemName, string action, List<string> details)
        {
            if (TurnOffChangeLog || m_DataAccessor == null || !ConfigDataAccessor.LogSettings.ActivateChangeLog) return;
            ChangeLogDetails changeDetails = new ChangeLogDetails { Action = action, Details = details ?? new List<string>() };
            LogItemAdd(NewLogItem(LogTypes.Change, itemId, itemName, typeof(ChangeLogDetails), changeDetails));
        }

        /// <summary>
        /// Writes a security log entry: a login (or logout) of the user and whether it succeeded.
        /// </summary>
        public static void AddSecurityLogItem(string username, bool login, bool successful)
        {
            LogItem item = NewLogItem(LogTypes.Security, Guid.Empty, string.Empty, typeof(SecurityLogDetails),
                new SecurityLogDetails { Login = login, Successful = successful });
            item.Username = username;
            LogItemAdd(item);
        }

        /// <summary>
        /// Writes a connection history entry for a started external application.
        /// </summary>
        public static void AddConnectionHistoryItem(ExtAppParameter parameter)
        {
            ConnectionLogDetails details = new ConnectionLogDetails
            {
                ConnectionProtocol = "ExtApp",
                ConnectToComputer = parameter.ExtAppProperties != null ? parameter.ExtAppProperties.Filename : string.Empty,
                ConnectWithUser = GetUserFullname()
            };
            LogItemAdd(NewLogItem(LogTypes.History, parameter.BaseItem.ItemId, parameter.BaseItem.Text, typeof(ConnectionLogDetails), details));
        }

        /// <summary>
        /// Writes a connection history entry for a connect (or, with disconnect set, a disconnect).
        /// </summary>
        public static void AddConnectionHistoryItem(ConnectionParameter parameter, bool disconnect)
        {
            CredentialsProperties creds = parameter.CredentialsParameter != null ? parameter.CredentialsParameter.CredentialsProperties : null;
            ConnectionLogDetails details = new ConnectionLogDetails
            {
                ConnectionProtocol = parameter.Protocol.ToString(),
                ConnectToComputer = parameter.ConnectionProperties != null ? parameter.ConnectionProperties.Destination : string.Empty,
                ConnectWithUser = creds == null ? string.Empty : string.IsNullOrEmpty(creds.Domain) ? creds.Username : creds.Domain + "\\" + creds.Username,
                Disconnect = disconnect
            };
            LogItemAdd(NewLogItem(LogTypes.History, parameter.BaseItem.ItemId, parameter.BaseItem.Text, typeof(ConnectionLogDetails), details));
        }

        #endregion

        #region read and clean up

        public static List<LogItem> LogsGet(LogTypes logType, Guid itemId)
        {
            return LogsGet(logType, itemId, DateTime.MaxValue, DateTime.MaxValue, string.Empty, string.Empty, string.Empty);
        }

        /// <summary>
        /// Log entries of the type, filtered by item (Guid.Empty: all), time range
        /// (DateTime.MaxValue: open), and parts of the item, user and computer names.
        /// </summary>
        public static List<LogItem> LogsGet(LogTypes logType, Guid itemId, DateTime startDate, DateTime endDate, string itemName, string username, string computer)
        {
            return m_DataAccessor.LogsGet(logType, itemId, startDate, endDate, itemName, username, computer) ?? new List<LogItem>();
        }

        /// <summary>
        /// Removes the log entries the log settings say are too old or too many.
        /// </summary>
        public static void ClearProtocols()
        {
            var settings = ConfigDataAccessor.LogSettings;
            if (settings.DeleteChangeLogOlderThan && settings.DeleteChangeLogOlderThanDays > 0)
            {
                m_DataAccessor.LogsRemoveByDays(LogTypes.Change, settings.DeleteChangeLogOlderThanDays);
            }
            if (settings.DeleteErrorLogOlderThan && settings.DeleteErrorLogOlderThanDays > 0)
            {
                m_DataAccessor.LogsRemoveByDays(LogTypes.Error, settings.DeleteErrorLogOlderThanDays);
            }
            if (settings.DeleteHistoryLogOlderThanDays > 0)
            {
                m_DataAccessor.LogsRemoveByDays(LogTypes.History, settings.DeleteHistoryLogOlderThanDays);
            }
            if (settings.DeleteSecurityLogOlderThanDays > 0)
            {
                m_DataAccessor.LogsRemoveByDays(LogTypes.Security, settings.DeleteSecurityLogOlderThanDays);
            }
            if (settings.MaximumHistoryEntries > 0)
            {
                m_DataAccessor.LogsRemoveByCount(LogTypes.History, settings.MaximumHistoryEntries);
            }
            if (settings.MaximumSecurityLogEntries > 0)
            {
                m_DataAccessor.LogsRemoveByCount(LogTypes.Security, settings.MaximumSecurityLogEntries);
            }
        }

        #endregion

        #region item states

        /// <summary>
        /// Reads the states of all items (checked out, connected) from the data source.
        /// </summary>
        public static void ItemStateRefreshAll()
        {
            m_ItemStates = m_DataAccessor.ItemStateGet(Guid.Empty) ?? new List<ItemStateProperties>();
        }

        public static ItemStateProperties ItemStateGet(Guid itemId)
        {
            if (m_ItemStates == null) ItemStateRefreshAll();
            return m_ItemStates.Find(cp => cp.ItemId == itemId);
        }

        #endregion
    }
}
