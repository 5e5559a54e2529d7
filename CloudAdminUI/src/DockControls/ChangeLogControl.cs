/*
 * Sets up the shared log panel for change-log entries. It defines the grid columns, reports
 * whether change logging is switched on in the log settings, and hands the loaded log items and
 * the user, computer and item filters to LogHelper to build the table.
 */
namespace CloudAdminUI.DockControls
{
    using System.Collections.Generic;
    using System.Data;

    using CloudAdminAPI.Interfaces;

    using CloudAdminCommon.Access;
    using CloudAdminCommon.Helper;

    /// <summary>
    /// Panel "change log": who changed which item and how; in the object overview the changes of
    /// the chosen item.
    /// </summary>
    public class ChangeLogControl : LogControlBase
    {
        public ChangeLogControl(bool isObjectOverview)
            : base(LogTypes.Change, isObjectOverview)
        {
            this.AddColumn("Timestamp", Properties.Resources.Logs_ColumnTimestamp, 130);
            // In the object overview every row belongs to the one chosen item, so the item name
            // column is left out.
            if (!isObjectOverview)
            {
                this.AddColumn("ItemName", Properties.Resources.Logs_ColumnItemName, 150);
            }
            this.AddColumn("Action", Properties.Resources.HistoryLog_ColumnAction, 150);
            this.AddColumn("Details", Properties.Resources.Logbook_ColumnDetails, 250);
            this.AddColumn("Username", Properties.Resources.Logs_ColumnUsername, 110);
            this.AddColumn("SourceComputer", Properties.Resources.Logs_ColumnClient, 110);
        }

        protected override bool LogActivated
        {
            get { return ConfigDataAccessor.LogSettings.ActivateChangeLog; }
        }

        protected override DataTable GetDataTable(List<LogItem> logs, string username, string computer, string itemName)
        {
            return new LogHelper().GetChangeLogDataTable(logs, username, computer, itemName);
        }
    }
}
