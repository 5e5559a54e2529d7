/*
 * Builds a grid of all console users and offers four commands that act on the focused row: three
 * variants of Update2FA and a confirmed delete. Each command writes its change through
 * DataAccessor and then rebuilds the table from a fresh read, so the grid shows stored state
 * rather than the edited objects.
 */
namespace CloudAdminUI.Dialogs
{
    using System;
    using System.Data;
    using System.Windows.Forms;

    using CloudAdminAPI.Security;

    using CloudAdminCommon.Access;

    using DevExpress.XtraEditors;

    /// <summary>
    /// Lists the users of the environment; turns two-factor authentication on or off for a user,
    /// resets it (the user enrols again at the next log-in), and deletes users.
    /// </summary>
    public class UsersAdministrationDialog : GridListDialogBase
    {
        public UsersAdministrationDialog()
            : base(Properties.Resources.UserAdministration_Title, Properties.Resources.UserAdministration_Info)
        {
            this.AddColumn("Username", Properties.Resources.UserAdministration_Column_Username, 220);
            this.AddColumn("Type", Properties.Resources.AccountSettings_UserType, 120);
            this.AddColumn("Use2FA", Properties.Resources.UserAdministration_Column_Use2FA, 70);

            // The flag pairs are (use, clearKey). Activate keeps any stored key, deactivate clears
            // it, and reset keeps the factor on but clears the key.
            this.AddCommand(Properties.Resources.UserAdministration_Menu_Activate2FA, (s, e) => this.Update2FA(true, false));
            this.AddCommand(Properties.Resources.UserAdministration_Menu_Deactivate2FA, (s, e) => this.Update2FA(false, true));
            this.AddCommand(Properties.Resources.UserAdministration_Menu_Reset2FA, (s, e) => this.Update2FA(true, true));
            this.AddCommand(Properties.Resources.UserAdministration_Delete, this.ButtonDelete_Click);

            this.RefreshList();
        }

        private void RefreshList()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Username", typeof(string));
            table.Columns.Add("Type", typeof(string));
            table.Columns.Add("Use2FA", typeof(bool));
            // The Data column gets no grid column of its own; it carries the ConsoleUser so each
            // row leads back to its user object.
            table.Columns.Add("Data", typeof(ConsoleUser));
            foreach (ConsoleUser user in DataAccessor.ConsoleUserGetAll())
            {
                string name = string.IsNullOrEmpty(user.Domain) ? user.Username : user.Domain + "\\" + user.Username;
                table.Rows.Add(name, user.TypeLocalized, user.Use2FA, user);
            }
            this.gridControl.DataSource = table;
        }

        /// <summary>
        /// Sets whether the user must pass the second factor; clearKey drops the user's stored
        /// second-factor key, so a new one is set up at the next log-in.
        /// </summary>
        private void Update2FA(bool use2FA, bool clearKey)
        {
            ConsoleUser user = this.FocusedObject<ConsoleUser>();
            // The command does nothing when no row is focused.
            if (user == null)
            {
                return;
            }

            user.Use2FA = use2FA;
            if (clearKey)
            {
                user.ExtraTag = string.Empty;
                user.Extension = string.Empty;
            }
            DataAccessor.User2FAUpdate(user);
            this.RefreshList();
        }

        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            ConsoleUser user = this.FocusedObject<ConsoleUser>();
            // Deletion goes ahead only on an explicit Yes; No or closing the box leaves the user
            // in place.
            if (user == null || XtraMessageBox.Show(this, Properties.Resources.UserAdministration_DeleteDetails, Properties.Resources.UserAdministration_DeleteTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            DataAccessor.UserDelete(user.Id);
            this.RefreshList();
        }
    }
}
