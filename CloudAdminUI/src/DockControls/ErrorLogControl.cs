/*
 * Sets up the shared log panel for the error log outside the object overview. It defines the grid
 * columns, takes its on/off state from the error-log setting, and builds the table through
 * LogHelper from the loaded items and the user and computer filters.
 */
namespace CloudAdminUI.DockControls
{
    using System.Collections.Generic;
    using System.Data;

    using CloudAdminAPI.Interfaces;

    using CloudAdminCommon.Access;
    using CloudAdminCommon.Helper;

    /// <summary>
    /// Panel "error log": the errors, failures and warnings the program logged.
    /// </summary>
    public class ErrorLogControl : LogControlBase
    {
        public ErrorLogControl()
            : base(LogTypes.Error, false)
        {
            this.AddColumn("Timestamp", Properties.Resources.Logs_ColumnTimestamp, 130);
            this.AddColumn("TypeLocalized", Properties.Resources.ErrorLog_ColumnType, 80);
            this.AddColumn("Message", Properties.Resources.ErrorLog_ColumnMessage, 300);
            this.AddColumn("Stacktrace", Properties.Resources.ErrorLog_ColumnStacktrace, 200);
            this.AddColumn("Username", Properties.Resources.Logs_ColumnUsername, 110);
            this.AddColumn("Computer", Properties.Resources.Logs_ColumnClient, 110);
        }

        protected override bool LogActivated
        {
            get { return ConfigDataAccessor.LogSettings.ActivateErrorLog; }
        }

        protected override DataTable GetDataTable(List<LogItem> logs, string username, string computer, string itemName)
        {
            // Only the user and computer filters reach LogHelper; itemName is not used here.
            return new LogHelper().GetErrorLogDataTable(logs, username, computer);
        }
    }
}
