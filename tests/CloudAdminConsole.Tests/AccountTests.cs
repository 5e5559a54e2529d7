using System.Data;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Security;
using CloudAdminCommon.Access;
using CloudAdminDataAccess;
using CloudAdminUI.Dialogs;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// Tools > User Accounts lists the environment's users and sets their two-factor use; the
    /// account settings switch the log-in type; the protection items protect a file environment
    /// with a password.
    /// </summary>
    public class AccountTests
    {
        [Fact]
        public void TheUsersDialogSetsTwoFactorUseAndTheAccountSettingsSwitchTheLogInType()
        {
            MainWindow.Open("accounts", desktop =>
            {
                MainWindow.WhenShown<UsersAdministrationDialog>(dialog =>
                {
                    GridView view = MainWindow.Field<GridView>(dialog, "gridView");
                    DataTable users = (DataTable)MainWindow.Field<DevExpress.XtraGrid.GridControl>(dialog, "gridControl").DataSource;
                    view.FocusedRowHandle = users.Rows.IndexOf(users.Rows.Cast<DataRow>().Single(row => (string)row["Username"] == "DOMAIN\\alice"));
                    MainWindow.Click(dialog, "Activate 2FA...");
                    Assert.True((bool)view.GetFocusedDataRow()["Use2FA"]);
                    dialog.DialogResult = DialogResult.Cancel;
                });
                MainWindow.Call(desktop, "barButtonItemUserAccounts_ItemClick", null, null);
                Assert.True(DataAccessor.ConsoleUserGetAll().Single(user => user.Username == "alice").Use2FA);

                // the log-in becomes the internal user "alice" with a password of the environment
                MainWindow.WhenShown<DialogAccountSettings>(dialog =>
                {
                    EnterInternalLogIn(dialog, "alice", "Secret-1", "Secret-1");
                    MainWindow.AnswerMessageBox(DialogResult.Yes);
                    MainWindow.Field<SimpleButton>(dialog, "simpleButtonOK").PerformClick();
                });
                MainWindow.Call(desktop, "barButtonItemEnvUserAccount_ItemClick", null, null);
            });

            MainWindow.Restart(desktop =>
            {
                Assert.True(DataAccessor.User.Use2FA);
                Assert.Equal(SecurityUserTypes.InternalUsername, DataAccessor.User.UserType);
                Assert.Equal(1, ProfileAccessor.Profile.LastLoginType);
            });
        }

        [Fact]
        public void AnEnvironmentProtectedWithAPasswordOpensOnlyWithItUntilTheProtectionIsRemoved()
        {
            MainWindow.Open("protection", desktop =>
            {
                ProtectWithEnvironmentPassword(desktop, "Env-Pwd-1");
                Assert.Equal(EnvironmentProtectionTypes.EnvironmentPassword, EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection);

                // the log-in of a password-protected file environment reads it with the password entered
                bool openedWithWrongPassword = DataAccessor.InitializeWithPassword("wrong");
                Assert.True(DataAccessor.InitializeWithPassword("Env-Pwd-1"));
                Assert.False(openedWithWrongPassword);
                Assert.NotNull(DataAccessor.BaseItemGet(GlobalIds.ID_DEFAULT_CONNECTION));

                MainWindow.AnswerMessageBox(DialogResult.Yes);
                MainWindow.Call(desktop, "barCheckItemProtectionModeWindowsAccount_CheckedChanged", null, null);
                Assert.Equal(EnvironmentProtectionTypes.WindowsAccount, EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection);
                Assert.True(DataAccessor.InitializeWithPassword(string.Empty));
            });
        }

        [Fact]
        public void CancellingTheNewPasswordOfAnotherProtectionKeepsTheEnvironmentPassword()
        {
            MainWindow.Open("protection-cancel", desktop =>
            {
                ProtectWithEnvironmentPassword(desktop, "Env-Pwd-1");
                Assert.True(DataAccessor.InitializeWithPassword("Env-Pwd-1"));

                // Username/Pwd is clicked and its password dialog cancelled
                MainWindow.AnswerMessageBox(DialogResult.Yes);
                MainWindow.WhenShown<DialogChangePwd>(dialog => dialog.DialogResult = DialogResult.Cancel);
                MainWindow.Field<BarCheckItem>(desktop, "barCheckItemProtectionModeUsernamePwd").Checked = true;
                Assert.Equal(EnvironmentProtectionTypes.EnvironmentPassword, EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection);
                Assert.True(MainWindow.Field<BarCheckItem>(desktop, "barCheckItemProtectionModeEnvironmentPwd").Checked);
                Assert.False(MainWindow.Field<BarCheckItem>(desktop, "barCheckItemProtectionModeUsernamePwd").Checked);
                Assert.False(DataAccessor.InitializeWithPassword("wrong"));
                Assert.True(DataAccessor.InitializeWithPassword("Env-Pwd-1"));
            });
        }

        /// <summary>Environment password chosen as protection: the change confirmed and the password typed in its dialog.</summary>
        private static void ProtectWithEnvironmentPassword(Desktop desktop, string password)
        {
            MainWindow.AnswerMessageBox(DialogResult.Yes);
            MainWindow.WhenShown<DialogChangePwd>(dialog =>
            {
                foreach (TextEdit edit in dialog.Controls.OfType<TextEdit>())
                    edit.Text = password;
                dialog.AcceptButton.PerformClick();
            });
            MainWindow.Call(desktop, "barCheckItemProtectionModeEnvironmentPwd_CheckedChanged", null, null);
        }

        /// <summary>In the account settings: the internal user's page, with the user name, password and its confirmation typed in.</summary>
        internal static void EnterInternalLogIn(DialogAccountSettings dialog, string username, string password, string confirmation)
        {
            MainWindow.Field<CheckButton>(dialog, "checkButtonChangeSettings").Checked = true;
            MainWindow.Field<TabPane>(dialog, "tabPane1").SelectedPage = MainWindow.Field<TabNavigationPage>(dialog, "tabNavigationPageInternalUser");
            MainWindow.Field<TextEdit>(dialog, "textEditInternalUsername").Text = username;
            MainWindow.Field<TextEdit>(dialog, "textEditInternalUserPassword").Text = password;
            MainWindow.Field<TextEdit>(dialog, "textEditInternalUserConfirmPassword").Text = confirmation;
        }
    }
}
