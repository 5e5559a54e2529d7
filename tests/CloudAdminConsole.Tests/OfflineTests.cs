/*
 * Runs the console against a freshly created database environment, switches it offline, adds an
 * item and switches back. Back online, the reconnect dialog and then the sync dialog move the
 * recorded change to the environment. CreateDatabaseEnvironment builds that environment with
 * ScriptExecuter and returns an encrypted connection string, which is passed to MainWindow.Open.
 * The restart at the end reads the item from the environment to prove the sync wrote it.
 */
using System;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminDataAccess;
using CommonHelper.Helper;
using CloudAdminUI.Dialogs;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Xunit;

namespace CloudAdminConsole.Tests
{
    public class OfflineTests
    {
        /// <summary>
        /// Creates a new database environment on the MariaDB server at 127.0.0.1 as DatabaseEnvWizard
        /// does (with the login rrd/rrd that .ci/run creates): database, access login, tables and
        /// procedures; returns the environment's encrypted connection string.
        /// </summary>
        internal static string CreateDatabaseEnvironment()
        {
            // A random 12-character suffix gives every run its own database; the same name serves
            // as the access login and its password.
            string database = "rrd_" + Guid.NewGuid().ToString("N").Substring(0, 12);
            // Two logins are set: the create login runs the database scripts, and the access login
            // is the one the environment's connection string will use.
            ScriptExecuter executer = new ScriptExecuter
            {
                AssemblyName = "CloudAdminDataAccess.dll",
                RootNamespace = "CloudAdminDataAccess.",
                DatabaseServer = "127.0.0.1",
                DatabaseName = database,
                DatabaseCreateUser = "rrd",
                DatabaseCreatePassword = "rrd",
                DatabaseCreateAuth = SqlAuthTypes.SqlAuthentication,
                DatabaseAccessUser = database,
                DatabaseAccessPassword = database,
                DatabaseAccessAuth = SqlAuthTypes.SqlAuthentication,
                ExecuteCreateDatabase = true
            };
            // Database and access login come first, from the create scripts; the table and
            // procedure scripts in ExecuteScripts run afterwards.
            executer.ExecuteCreateDatabaseScripts.AddRange(new[] { "Scripts.Main.CreateDatabase.sql", "Scripts.Main.CreateAccessSqlUser.sql" });
            executer.ExecuteScripts.AddRange(CloudAdminDataAccess.Scripts.DatabaseScripts.CreateDatabaseCurrent);
            // Any other result fails the test, with the execution exception text as its message.
            Assert.True(executer.Start(null) == ScriptExecuteResults.NoError, executer.ExecutionException?.ToString());
            // The connection string uses the access login, not the create login, and is encrypted
            // as the console stores it.
            return ConnectionHelper.EncryptConnectionString(SqlHelper.GetConnectionString("127.0.0.1", database, database, database, SqlAuthTypes.SqlAuthentication));
        }

        [Fact]
        public void AnItemAddedOfflineReachesTheEnvironmentAfterSwitchingBack()
        {
            Guid added = Guid.Empty;
            MainWindow.Open("offline", desktop =>
            {
                BarButtonItem offlineButton = MainWindow.Field<BarButtonItem>(desktop, "barButtonItemOffline");
                // The caption is kept so that the check below can confirm the button switched to
                // its offline state.
                string caption = offlineButton.Caption;
                // Yes confirms the prompt shown on going offline.
                MainWindow.AnswerMessageBox(DialogResult.Yes);
                MainWindow.Call(desktop, "barButtonItemOffline_ItemClick", null, null);
                Assert.True(DataAccessor.Offline);
                Assert.NotEqual(caption, offlineButton.Caption);

                // Added while offline, so it is recorded for the later sync.
                added = MainWindow.AddItem(DataAccessor.GetRootItem(NodeTypeIds.FolderConnections).ItemId, NodeTypeIds.Connection, "offline01").ItemId;

                // back online: "Try now" finds the environment, the sync takes the recorded change over
                MainWindow.WhenShown<OfflineReconnectDialog>(dialog =>
                {
                    MainWindow.AnswerMessageBox(DialogResult.Yes);
                    MainWindow.WhenShown<OfflineSync>(sync =>
                    {
                        // Yes is queued for the prompt that the sync button raises.
                        MainWindow.AnswerMessageBox(DialogResult.Yes);
                        MainWindow.Field<SimpleButton>(sync, "simpleButtonSync").PerformClick();
                    });
                    // Try now finds the environment reachable and opens the OfflineSync dialog
                    // handled above.
                    MainWindow.Field<SimpleButton>(dialog, "simpleButtonTryNow").PerformClick();
                });
                // The same button now switches back online and shows OfflineReconnectDialog.
                MainWindow.Call(desktop, "barButtonItemOffline_ItemClick", null, null);
                Assert.False(DataAccessor.Offline);
            }, CreateDatabaseEnvironment());
            // After a restart the item is read from the environment, so its text proves the sync
            // stored it.
            MainWindow.Restart(desktop => Assert.Equal("offline01", DataAccessor.BaseItemGet(added).Text));
        }
    }
}
