using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.Helper;
using CloudAdminConsole.Helper;
using CloudAdminDataAccess;
using CloudAdminUI.Dialogs;
using CommonHelper.Helper;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using Microsoft.Data.SqlClient;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// Database environments on the MariaDB server at 127.0.0.1 (login rrd/rrd, which .ci/run creates).
    /// </summary>
    public class DatabaseEnvironmentTests
    {
        private static readonly ResourceManager UIResources = new ResourceManager("CloudAdminUI.Properties.Resources", typeof(EnvironmentManager).Assembly);

        private static void NewProfile(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), "rrd-" + name + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            ProfileAccessor.ProfileFilePath = Path.Combine(folder, "Profile.xml");
            EnvironmentAccessor.CustomizedConfigurationFile = Path.Combine(folder, "Environments.xml");
            MessagesAccessor.Messages = new MessageHandler();
        }

        /// <summary>Makes the database environment of the connection string the current one.</summary>
        private static void UseEnvironment(string name, string connectionString)
        {
            EnvironmentAccessor.AddEnvironment(new EnvironmentData { EnvironmentName = name, EnvironmentType = EnvironmentTypes.Database, ConnectionString = connectionString });
            ProfileAccessor.Profile.CurrentEnvironment = name;
        }

        /// <summary>The wizard's Next button.</summary>
        private static void Next(Form wizard)
        {
            MainWindow.Call(MainWindow.Field<WizardControl>(wizard, "wizardControl1"), "OnNext");
        }

        private static BaseWizardPage Page(Form wizard)
        {
            return MainWindow.Field<WizardControl>(wizard, "wizardControl1").SelectedPage;
        }

        /// <summary>The wizard's action "Create new database", then the server, database name and creation login.</summary>
        private static void CreationPage(DatabaseEnvWizard wizard, string database, string server = "127.0.0.1", string password = "rrd")
        {
            MainWindow.Field<RadioGroup>(wizard, "radioGroupAction").EditValue = "CreateSQL";
            Next(wizard);
            MainWindow.Field<TextEdit>(wizard, "textEditDatabaseServer").Text = server;
            MainWindow.Field<TextEdit>(wizard, "textEditDatabaseName").Text = database;
            MainWindow.Field<ComboBoxEdit>(wizard, "comboBoxEditAuthentication").SelectedIndex = 1;
            MainWindow.Field<TextEdit>(wizard, "textEditUsername").Text = "rrd";
            MainWindow.Field<TextEdit>(wizard, "textEditPassword").Text = password;
        }

        /// <summary>Runs the steps on the form once it is shown; a failure closes it and is thrown after ShowDialog.</summary>
        private static void ShowAnswered<T>(T form, Action<T> steps) where T : Form
        {
            Exception failure = null;
            MainWindow.WhenShown<T>(shown =>
            {
                try { steps(shown); }
                catch (Exception ex) { failure = ex; shown.DialogResult = DialogResult.Abort; }
            });
            form.ShowDialog();
            if (failure != null)
                throw new AggregateException(failure);
        }

        [Fact]
        public void TheDatabaseWizardCreatesTheDatabaseAccessLoginAndSchemaThatTheEnvironmentOpens()
        {
            NewProfile("dbwizard");
            string database = "rrd_" + Guid.NewGuid().ToString("N").Substring(0, 12);
            string status = null;
            EnvironmentData created = null;
            using (EnvironmentManager manager = new EnvironmentManager(true))
                ShowAnswered(manager, shown =>
                {
                    MainWindow.WhenShown<DatabaseEnvWizard>(wizard =>
                    {
                        CreationPage(wizard, database);
                        // advanced options: a connection timeout of 30 seconds
                        MainWindow.WhenShown<DatabaseAdvancedOptionsDialog>(options =>
                        {
                            MainWindow.Field<TextEdit>(options, "textEditConnectionTimeout").Text = "30";
                            MainWindow.Field<SimpleButton>(options, "simpleButtonClose").PerformClick();
                        });
                        MainWindow.Field<SimpleButton>(wizard, "simpleButtonCreateAdvancedSettings").PerformClick();
                        Next(wizard);
                        Assert.Same(MainWindow.Field<WizardPage>(wizard, "wizardPageLicense"), Page(wizard));

                        // no licence comes with the program here: the licence page keeps the wizard
                        Next(wizard);
                        Assert.Same(MainWindow.Field<WizardPage>(wizard, "wizardPageLicense"), Page(wizard));

                        // behind the check: the access login, then the run the execute page starts
                        MainWindow.Field<ComboBoxEdit>(wizard, "comboBoxEditAccessAuthentication").SelectedIndex = 1;
                        MainWindow.Field<TextEdit>(wizard, "textEditAccessUsername").Text = database;
                        MainWindow.Field<TextEdit>(wizard, "textEditAccessPassword").Text = "Access-1";
                        MainWindow.Field<TextEdit>(wizard, "textEditAccessConfirmPassword").Text = "Access-1";
                        BackgroundWorker worker = MainWindow.Field<BackgroundWorker>(wizard, "backgroundWorkerDatabaseCreate");
                        worker.RunWorkerCompleted += (sender, e) =>
                        {
                            status = MainWindow.Field<LabelControl>(wizard, "labelExecutionStatus").Text;
                            created = wizard.CurrentEnvironment;
                            wizard.DialogResult = DialogResult.Cancel;
                        };
                        worker.RunWorkerAsync(Thread.CurrentThread.CurrentUICulture);
                    });
                    shown.BeginInvoke((Action)(() =>
                    {
                        MainWindow.Click(shown, UIResources.GetString("EnvironmentManager_ButtonDatabase"));
                        shown.DialogResult = DialogResult.Cancel;
                    }));
                });

            // the database, access login and schema are there; the licence, which the run stores last, is not
            Assert.Equal(UIResources.GetString("DatabaseWizard_CreateDatabaseFailed"), status);
            Assert.Equal(EnvironmentTypes.Database, created.EnvironmentType);
            Assert.Equal(database, created.EnvironmentName);
            MainWindow.Open("dbwizard", desktop =>
            {
                Guid connections = DataAccessor.GetRootItem(NodeTypeIds.FolderConnections).ItemId;
                Guid web = MainWindow.AddItem(connections, NodeTypeIds.Connection, "web01").ItemId;
                Assert.Equal("web01", DataAccessor.BaseItemGet(web).Text);
                // the server's clock in UTC, which the licence's time bomb reads
                Assert.InRange(DataAccessor.GetCurrentDate(), DateTime.UtcNow.AddMinutes(-5), DateTime.UtcNow.AddMinutes(5));
            }, created.ConnectionString);
        }

        /// <summary>The item jobs of the main window, each as its test does it, on new database environments.</summary>
        [Fact]
        public void TheWindowsItemJobsWorkOnADatabaseEnvironment()
        {
            MainWindow.NewDatabase = OfflineTests.CreateDatabaseEnvironment;
            try
            {
                new NewItemTests().NewItemsFromTheTreeMenuAreStoredWithTheirProperties();
                new EditItemTests().RenameCopyCutPasteDragAndDeleteInTheTree();
                new CredentialAssignmentTests().ACredentialOfAFolderIsInheritedByItsConnectionsUnlessOneHasItsOwn();
                new FindTests().ItemsAreFoundByNameAndByPropertyTextAndTheResultIsShownInTheNavigation();
                new FavoritesTests().ADroppedItemIsListedInTheFavoritesMenuOpensFromItAndIsRemoved();
                new SecurityTests().SecurityGroupsAreAdministeredFromTheMenu();
                new LogPanelTests().LogPanelsListTheEntriesAndTheDateFilterNarrowsThem();
                new LogPanelTests().ObjectDetailsShowTheSelectedItemWithItsHistoryAndChanges();
                MainWindow.Open("dbusers", desktop =>
                {
                    List<string> users = null;
                    MainWindow.WhenShown<UsersAdministrationDialog>(dialog =>
                    {
                        DataTable table = (DataTable)MainWindow.Field<DevExpress.XtraGrid.GridControl>(dialog, "gridControl").DataSource;
                        users = table.Rows.Cast<DataRow>().Select(row => (string)row["Username"]).ToList();
                        dialog.DialogResult = DialogResult.Cancel;
                    });
                    MainWindow.Call(desktop, "barButtonItemUserAccounts_ItemClick", null, null);
                    Assert.Equal(new[] { "DOMAIN\\alice" }, users);
                });
            }
            finally
            {
                MainWindow.NewDatabase = null;
            }
        }

        /// <summary>
        /// The user (DOMAIN\alice) who turned permissions on is still an administrator after a restart:
        /// the Security groups menu item is enabled and the tree shows the folder without rights of its own.
        /// </summary>
        [Fact]
        public void GroupMembershipAndRightsSurviveARestart()
        {
            MainWindow.NewDatabase = OfflineTests.CreateDatabaseEnvironment;
            try
            {
                Guid folder = Guid.Empty;
                SecurityTests.OpenWithPermissions("dbrestart", (desktop, servers) => folder = servers);
                MainWindow.Restart(desktop =>
                {
                    Assert.True(MainWindow.Field<BarButtonItem>(desktop, "barButtonItemSecurityGroups").Enabled);
                    Assert.NotNull(TreeListHelper.GetNodeById(desktop.NavigationTreeList.Nodes, folder));
                });
            }
            finally
            {
                MainWindow.NewDatabase = null;
            }
        }

        /// <summary>
        /// The server ends the session during a transaction (as a sync writes): the changes that
        /// follow fail, the commit's failure reaches the caller (a sync then reports it) instead of
        /// passing as done, and the next change is stored on a new connection.
        /// </summary>
        [Fact]
        public void ALostConnectionFailsTheTransactionAndTheNextChangeIsStored()
        {
            string environment = OfflineTests.CreateDatabaseEnvironment();
            string database = SqlHelper.GetDatabaseNameFromConnectionString(environment);
            MainWindow.Open("dbcommit", desktop =>
            {
                Guid connections = DataAccessor.GetRootItem(NodeTypeIds.FolderConnections).ItemId;
                DataAccessor.StartTransaction();
                MainWindow.AddItem(connections, NodeTypeIds.Connection, "web01");
                // the server ends the environment's sessions before the commit
                SqlConnection server = new SqlConnection(SqlHelper.GetConnectionString("127.0.0.1", database, "rrd", "rrd", SqlAuthTypes.SqlAuthentication));
                server.Open();
                using (SqlCommand kill = new SqlCommand { Connection = server, CommandText = "KILL USER @user" })
                {
                    kill.Parameters.AddWithValue("user", database);
                    kill.ExecuteNonQuery();
                }
                server.Close();
                // the next change fails, its reading and its writing each shown once
                List<string> shown = new List<string>();
                MainWindow.AnswerMessageBox(DialogResult.OK, shown);
                MainWindow.AnswerMessageBox(DialogResult.OK, shown);
                Assert.False(DataAccessor.BaseItemSet(new BaseItem { ItemId = Guid.NewGuid(), ParentItemId = connections, NodeTypeId = NodeTypeIds.Connection, Text = "web02" }));
                Assert.ThrowsAny<Exception>(() => DataAccessor.EndTransaction(true));
                Assert.Equal(2, shown.Count);
                MainWindow.AddItem(connections, NodeTypeIds.Connection, "web03");
            }, environment);
        }

        [Fact]
        public void AnOlderDatabaseIsFoundAtTheLogInAndUpgradedByTheUpgradeWizard()
        {
            NewProfile("dbupgrade");
            UseEnvironment("upgrade", OfflineTests.CreateDatabaseEnvironment());
            Assert.True(DataAccessor.Initialize(string.Empty));
            // the environment was made with scheme version 12 and stored procedure version 5
            ConfigDataAccessor.EnvironmentSettings = new EnvironmentSettings { CurrentSchemeVersion = 12, CurrentStoredProcVersion = 5 };
            Exception connectionException = null;
            int version = 0, storedProcVersion = 0;
            Assert.Equal(VersionCheck.UpgradeNeeded, DataAccessor.CheckDataSourceAndVersion(ref connectionException, ref version, ref storedProcVersion));

            // as the log-in does once the licence check has passed: the upgrade runs with the creation login
            using (DatabaseEnvUpgrade upgrade = new DatabaseEnvUpgrade(EnvironmentAccessor.CurrentEnvironment, version, storedProcVersion))
            {
                ShowAnswered(upgrade, wizard =>
                {
                    MainWindow.Field<TextEdit>(wizard, "textEditUsername").Text = "rrd";
                    MainWindow.Field<TextEdit>(wizard, "textEditPassword").Text = "rrd";
                    MainWindow.Field<BackgroundWorker>(wizard, "backgroundWorkerDatabaseUpdate").RunWorkerCompleted += (sender, e) =>
                        wizard.BeginInvoke((Action)(() => { Next(wizard); Next(wizard); }));
                    Next(wizard);
                    Assert.Same(MainWindow.Field<WizardPage>(wizard, "wizardPageProgress"), Page(wizard));
                });
                Assert.Equal(DialogResult.OK, upgrade.DialogResult);
            }

            Assert.True(DataAccessor.Initialize(string.Empty));
            Assert.Equal(VersionCheck.Supported, DataAccessor.CheckDataSourceAndVersion(ref connectionException, ref version, ref storedProcVersion));
            Assert.Equal(SqlDataAccessor.CurrentDatabaseVersion, version);
        }

        [Fact]
        public void AWrongServerOrPasswordAnExistingDatabaseAndAnUnreadableDatabaseEndInTheProgramsMessages()
        {
            NewProfile("dberrors");
            string existing = SqlHelper.GetDatabaseNameFromConnectionString(OfflineTests.CreateDatabaseEnvironment());
            List<string> shown = new List<string>();
            List<BaseWizardPage> pages = new List<BaseWizardPage>();
            using (DatabaseEnvWizard wizard = new DatabaseEnvWizard(true))
                ShowAnswered(wizard, steps =>
                {
                    // no server answers on port 1
                    CreationPage(steps, existing, "127.0.0.1,1");
                    MainWindow.AnswerMessageBox(DialogResult.OK, shown);
                    Next(steps);
                    pages.Add(Page(steps));
                    MainWindow.Field<TextEdit>(steps, "textEditDatabaseServer").Text = "127.0.0.1";
                    MainWindow.Field<TextEdit>(steps, "textEditPassword").Text = "wrong";
                    MainWindow.AnswerMessageBox(DialogResult.OK, shown);
                    Next(steps);
                    pages.Add(Page(steps));
                    // "Create new" on the existing database: the user does not overwrite it
                    MainWindow.Field<TextEdit>(steps, "textEditPassword").Text = "rrd";
                    MainWindow.AnswerMessageBox(DialogResult.No, shown);
                    Next(steps);
                    pages.Add(Page(steps));
                    steps.DialogResult = DialogResult.Cancel;
                });
            string failed = UIResources.GetString("DatabaseWizard_ConnectionCheckedFailed") + ": ";
            Assert.Equal(3, shown.Count);
            Assert.StartsWith(failed, shown[0]);
            Assert.StartsWith(failed, shown[1]);
            Assert.EndsWith(": " + string.Format(UIResources.GetString("DatabaseWizard_DatabaseOverwriteQuestion"), existing), shown[2]);
            Assert.All(pages, page => Assert.Equal("wizardPageCreationAccess", page.Name));

            // the access login of another environment cannot read this database
            string other = SqlHelper.GetDatabaseNameFromConnectionString(OfflineTests.CreateDatabaseEnvironment());
            UseEnvironment("unreadable", ConnectionHelper.EncryptConnectionString(SqlHelper.GetConnectionString("127.0.0.1", existing, other, other, SqlAuthTypes.SqlAuthentication)));
            Exception refused = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(openForm => openForm.Modal && !openForm.IsDisposed).ToArray())
                    form.DialogResult = DialogResult.Cancel;
            };
            timer.Start();
            try
            {
                EnvironmentLogin.Login(false, new CmdLineArguments());
            }
            catch (Exception ex)
            {
                refused = ex;
            }
            finally
            {
                timer.Dispose();
            }
            // the log-in dialog reads the environment's settings: the server's refusal ends the log-in,
            // and Program.Main shows it under Error_Initialize_Desktop
            Assert.Contains("'" + existing + "'", refused?.Message);
        }
    }
}
