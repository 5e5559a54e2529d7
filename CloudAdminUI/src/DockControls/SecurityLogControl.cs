/*
 * Sets up the shared log panel for the security log of log-ins and log-outs. It defines the
 * columns, follows the security-log setting for whether logging is on, and builds the table
 * through LogHelper from the user and computer filters.
 */
namespace CloudAdminUI.DockControls
{
    using System.Collections.Generic;
    using System.Data;

    using CloudAdminAPI.Interfaces;

    using CloudAdminCommon.Access;
    using CloudAdminCommon.Helper;

    /// <summary>
    /// Panel "security log": the log-ins and log-outs of the users and whether they succeeded.
    /// </summary>
    public class SecurityLogControl : LogControlBase
    {
        public SecurityLogControl()
            : base(LogTypes.Security, false)
        {
            this.AddColumn("Timestamp", Properties.Resources.Logs_ColumnTimestamp, 130);
            this.AddColumn("Username", Properties.Resources.Logs_ColumnUsername, 130);
            this.AddColumn("Computer", Properties.Resources.Logs_ColumnClient, 110);
            this.AddColumn("Action", Properties.Resources.SecurityLog_ColumnAction, 110);
            this.AddColumn("Status", Properties.Resources.SecurityLog_ColumnStatus, 110);
        }

        protected override bool LogActivated
        {
            get { return ConfigDataAccessor.LogSettings.ActivateSecurityLog; }
        }

        protected override DataTable GetDataTable(List<LogItem> logs, string username, string computer, string itemName)
        {
            // The item-name filter is not passed on, and the last argument is fixed to false.
            return new LogHelper().GetSecurityLogDataTable(logs, username, computer, false);
        }
    }
}
