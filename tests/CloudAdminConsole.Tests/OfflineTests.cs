using System;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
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
        /// <summary>Answers the next message box with Yes (or OK).</summary>
        private static void AnswerNextMessageBox()
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(cp => cp.GetType().Name == "MessageBoxForm" && cp.Visible);
                if (box == null)
                    return;
                timer.Dispose();
                box.DialogResult = DialogResult.Yes;
            };
            timer.Start();
        }

        /// <summary>
        /// Creates a new database environment on the MariaDB server at 127.0.0.1 as DatabaseEnvWizard
        /// does (with the login rrd/rrd that .ci/run creates): database, access login, tables and
        /// procedures; returns the environment's encrypted connection string.
        /// </summary>
        private static string CreateDatabaseEnvironment()
        {
            string database = "rrd_" + Guid.NewGuid().ToString("N").Substring(0, 12);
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
            executer.ExecuteCreateDatabaseScripts.AddRange(new[] { "Scripts.Main.CreateDatabase.sql", "Scripts.Main.CreateAccessSqlUser.sql" });
            executer.ExecuteScripts.AddRange(CloudAdminDataAccess.Scripts.DatabaseScripts.CreateDatabaseCurrent);
            Assert.True(executer.Start(null) == ScriptExecuteResults.NoError, executer.ExecutionException?.ToString());
            return ConnectionHelper.EncryptConnectionString(SqlHelper.GetConnectionString("127.0.0.1", database, database, database, SqlAuthTypes.SqlAuthentication));
        }

        [Fact]
        public void AnItemAddedOfflineReachesTheEnvironmentAfterSwitchingBack()
        {
            Guid added = Guid.NewGuid();
            MainWindow.Open("offline", desktop =>
            {
                BarButtonItem offlineButton = MainWindow.Field<BarButtonItem>(desktop, "barButtonItemOffline");
                string caption = offlineButton.Caption;
                AnswerNextMessageBox();
                MainWindow.Call(desktop, "barButtonItemOffline_ItemClick", null, null);
                Assert.True(DataAccessor.Offline);
                Assert.NotEqual(caption, offlineButton.Caption);

                BaseItem item = new BaseItem { ItemId = added, ParentItemId = DataAccessor.GetRootItem(NodeTypeIds.FolderConnections).ItemId, NodeTypeId = NodeTypeIds.Connection, ImageId = NodeTypesAccessor.GetNodeType(NodeTypeIds.Connection).ImageId, Text = "offline01" };
                Assert.True(DataAccessor.BaseItemSet(item));

                // back online: "Try now" finds the environment, the sync takes the recorded change over
                MainWindow.WhenShown<OfflineReconnectDialog>(dialog =>
                {
                    AnswerNextMessageBox();
                    MainWindow.WhenShown<OfflineSync>(sync =>
                    {
                        AnswerNextMessageBox();
                        MainWindow.Field<SimpleButton>(sync, "simpleButtonSync").PerformClick();
                    });
                    MainWindow.Field<SimpleButton>(dialog, "simpleButtonTryNow").PerformClick();
                });
                MainWindow.Call(desktop, "barButtonItemOffline_ItemClick", null, null);
                Assert.False(DataAccessor.Offline);
            }, CreateDatabaseEnvironment());
            MainWindow.Restart(desktop => Assert.Equal("offline01", DataAccessor.BaseItemGet(added).Text));
        }
    }
}
