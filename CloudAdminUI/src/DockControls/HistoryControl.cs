/*
 * Sets up the shared log panel for the history of started connections and applications, used both
 * as a general panel and inside the object overview. It defines the columns, dropping the item
 * name in the object overview, and builds the table through LogHelper with all three filters.
 */
namespace CloudAdminUI.DockControls
{
    using System.Collections.Generic;
    using System.Data;

    using CloudAdminAPI.Interfaces;

    using CloudAdminCommon.Helper;

    /// <summary>
    /// Panel "history": the connections and applications started, where to and with which
    /// credentials; in the object overview those of the chosen item.
    /// </summary>
    public class HistoryControl : LogControlBase
    {
        public HistoryControl(bool isObjectOverview)
            : base(LogTypes.History, isObjectOverview)
        {
            this.AddColumn("Timestamp", Properties.Resources.Logs_ColumnTimestamp, 130);
            // Within the object overview every row is for the chosen item, so a name column would
            // repeat the same value on every row.
            if (!isObjectOverview)
            {
                this.AddColumn("ItemName", Properties.Resources.HistoryLog_ColumnName, 150);
            }
            this.AddColumn("Action", Properties.Resources.HistoryLog_ColumnAction, 90);
            this.AddColumn("Protocol", Properties.Resources.HistoryLog_ColumnProtocol, 70);
            this.AddColumn("Destination", Properties.Resources.HistoryLog_ColumnDestination, 150);
            this.AddColumn("UsedCred", Properties.Resources.HistoryLog_ColumnUsedCreds, 110);
            this.AddColumn("Username", Properties.Resources.Logs_ColumnUsername, 110);
            this.AddColumn("SourceComputer", Properties.Resources.Logs_ColumnClient, 110);
        }

        protected override DataTable GetDataTable(List<LogItem> logs, string username, string computer, string itemName)
        {
            return new LogHelper().GetHistoryLogDataTable(logs, username, computer, itemName);
        }
    }
}
