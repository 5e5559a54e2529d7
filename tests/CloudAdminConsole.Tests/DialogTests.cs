/*
 * Drives two main-window menu flows and checks the data layer once they are done. The first test
 * goes offline, adds a connection and sets the reconnect timer in the offline dialog. It then
 * reconnects with "Try now" and runs the offline sync, and a restart must still find the added
 * connection. The second test enters an internal log-in whose password and confirmation differ,
 * and checks that the user never becomes an internal user. Each dialog handler is registered with
 * WhenShown before the menu call that opens the dialog.
 */
using System;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Security;
using CloudAdminCommon.Access;
using CloudAdminUI.Dialogs;
using DevExpress.XtraEditors;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// Dialogs of the main window's menus: the offline sync after a reconnect timer was set offline,
    /// and the account settings' internal log-in.
    /// </summary>
    public class DialogTests
    {
        [Fact]
        public void ChangesMadeOfflineReachTheEnvironmentAlsoWhenTheReconnectTimerWasSetOffline()
        {
            // Set inside the first session's callback and read after Restart, so the id outlives
            // that session.
            Guid added = Guid.Empty;
            MainWindow.Open("offlinetimer", desktop =>
            {
                // The answer is queued before the click because going offline asks a question
                // first.
                MainWindow.AnswerMessageBox(DialogResult.Yes);
                MainWindow.Call(desktop, "barButtonItemOffline_ItemClick", null, null);
                Assert.True(DataAccessor.Offline);

                // Created while offline, so it exists only as an offline change until the sync
                // below.
                added = MainWindow.AddItem(DataAccessor.GetRootItem(NodeTypeIds.FolderConnections).ItemId, NodeTypeIds.Connection, "offline02").ItemId;

                // the automatic reconnect is set (stored in the user's internal settings while offline)
                MainWindow.WhenShown<OfflineReconnectDialog>(dialog => MainWindow.Field<SimpleButton>(dialog, "simpleButtonSetTimer").PerformClick());
                // While offline, this click brings up the reconnect dialog rather than going
                // online; Set timer closes it and the state stays offline.
                MainWindow.Call(desktop, "barButtonItemOffline_ItemClick", null, null);
                Assert.True(DataAccessor.Offline);

                // back online: "Try now", then the sync of every change listed
                MainWindow.WhenShown<OfflineReconnectDialog>(dialog =>
                {
                    // Answers the message box that Try now raises before the sync dialog appears.
                    MainWindow.AnswerMessageBox(DialogResult.Yes);
                    MainWindow.WhenShown<OfflineSync>(sync =>
                    {
                        // Queued for the confirmation that the Sync button raises.
                        MainWindow.AnswerMessageBox(DialogResult.Yes);
                        MainWindow.Field<SimpleButton>(sync, "simpleButtonSync").PerformClick();
                        // a failed sync keeps the dialog open
                        sync.BeginInvoke((Action)(() => { if (sync.Visible) sync.DialogResult = DialogResult.Abort; }));
                    });
                    // Clicked only after both inner answers are registered, since Try now leads to
                    // the message box and then to the sync dialog.
                    MainWindow.Field<SimpleButton>(dialog, "simpleButtonTryNow").PerformClick();
                });
                MainWindow.Call(desktop, "barButtonItemOffline_ItemClick", null, null);
                Assert.False(DataAccessor.Offline);
            }, OfflineTests.CreateDatabaseEnvironment());
            // Checked after a restart, so the connection must have outlived the first session to
            // be found.
            MainWindow.Restart(desktop => Assert.Equal("offline02", DataAccessor.BaseItemGet(added)?.Text));
        }

        [Fact]
        public void AnInternalLogInIsNotTakenWhileItsPasswordAndConfirmationDiffer()
        {
            // Starts as true so the final assert also fails if the dialog handler never ran.
            bool okEnabled = true;
            MainWindow.Open("accountconfirm", desktop =>
            {
                MainWindow.WhenShown<DialogAccountSettings>(dialog =>
                {
                    AccountTests.EnterInternalLogIn(dialog, "alice", "Secret-1", "Secret-2");
                    SimpleButton ok = MainWindow.Field<SimpleButton>(dialog, "simpleButtonOK");
                    okEnabled = ok.Enabled;
                    // A confirmation is queued only when OK is enabled, so a wrongly enabled
                    // button can still finish its click and the assert below reports it.
                    if (okEnabled)
                        MainWindow.AnswerMessageBox(DialogResult.Yes);
                    ok.PerformClick();
                    // If OK left the dialog open, Cancel is set after the click has been processed
                    // so the menu call can return.
                    dialog.BeginInvoke((Action)(() => { if (dialog.Visible) dialog.DialogResult = DialogResult.Cancel; }));
                });
                MainWindow.Call(desktop, "barButtonItemEnvUserAccount_ItemClick", null, null);
                // Read inside the session, before the window closes.
                Assert.NotEqual(SecurityUserTypes.InternalUsername, DataAccessor.User.UserType);
            });
            // The state of the OK button is asserted after the session, from the value captured in
            // the handler.
            Assert.False(okEnabled);
        }
    }
}
