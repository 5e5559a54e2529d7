/*
 * Runs the PlugInPasswordDepot sync against a PasswordServer started for each test, driving the
 * console UI through the Program and MainWindow helpers. Each test builds server data with Data
 * and Entry and creates a synced credential folder with SyncFolder. It then syncs from the
 * folder's page (SyncNow) or the command line, and inspects the items stored under the folder.
 * server.Seed replaces the data mid-test, so a later sync must follow the server. Second-factor
 * prompts are answered by registering a PasswordDialog handler through SecondFactor before the
 * action that opens the prompt. The server URL lives in the static
 * PasswordDepotConfigDataAccessor.PasswordDepotSettings, so every test sets it before syncing.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CloudAdminConsole.Tests;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PlugInPasswordDepot.DataObjects;
using PlugInPasswordDepot.Dialogs;
using PlugInPasswordDepot.Helper;
using Xunit;

namespace PasswordServers.Tests
{
    /// <summary>
    /// PlugInPasswordDepot against the Password Depot stand-in (stubs/PasswordDepotServer).
    /// </summary>
    public class PasswordDepotTests
    {
        /// <summary>
        /// Builds the seed data: one user named sync whose fields come from user (pass, and in some
        /// tests tfcode), and one database named Main with fingerprint db1. The first entry,
        /// fingerprint f1 and named Servers, is the parent every Entry points at, so synced
        /// credentials end up below a Servers item. The given entries are appended after it.
        /// </summary>
        private static object Data(object user, params object[] entries)
        {
            return new { Users = new { sync = user }, Databases = new[] { new { name = "Main", fingerprint = "db1", Entries = new object[] { new { fingerprint = "f1", parent = "", name = "Servers", itemclass = "-1" } }.Concat(entries) } } };
        }

        /// <summary>
        /// One entry whose parent is f1. login may carry a domain, as in CORP\root, which the tests
        /// expect to come back split into Domain CORP and Username root.
        /// </summary>
        private static object Entry(string fingerprint, string name, string login, string pass)
        {
            return new { fingerprint, parent = "f1", name, itemclass = "0", login, pass, comment = "" };
        }

        /// <summary>
        /// Creates a credential folder that syncs database db1, the fingerprint Data gives, and
        /// signs in with a new credential for user sync and the given password. DeleteOption Delete
        /// is why entries missing from a later seed disappear locally. The server URL goes into the
        /// shared static settings, not into the folder properties.
        /// </summary>
        private static BaseItem SyncFolder(PasswordServer server, string password, int syncType)
        {
            PasswordDepotConfigDataAccessor.PasswordDepotSettings = new PasswordDepotSettings { ServerUrl = server.Url };
            PasswordDepotSyncProperties props = new PasswordDepotSyncProperties { CredentialsId = Program.Credential("Password Depot sign-in", "sync", password), DatabaseFingerprints = { "db1" }, DatabaseNames = "Main", SyncType = syncType, DeleteOption = SyncOptions.SyncDeleteOptions.Delete };
            BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, "Depot", NodeRolePropertyIds.Sync_CredFolder_PasswordDepot, props);
            // The role is assigned after the item exists because it needs the new ItemId.
            Program.Role(folder.ItemId, NodeRoleIds.CredFolder_PasswordDepot);
            return folder;
        }

        /// <summary>Answers the next second-factor prompt with the code.</summary>
        private static void SecondFactor(string code)
        {
            // This only registers the handler, so callers invoke SecondFactor before the sync or
            // connect that opens the prompt.
            MainWindow.WhenShown<PasswordDialog>(dialog =>
            {
                MainWindow.Field<TextEdit>(dialog, "m_Password").Text = code;
                MainWindow.Field<SimpleButton>(dialog, "m_ButtonOK").PerformClick();
            });
        }

        /// <summary>"Synchronize now" on the folder's page; waits until the sync has filled the folder.</summary>
        private static void SyncNow(CloudAdminConsole.Desktop desktop, BaseItem folder)
        {
            Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_PasswordDepot, page =>
            {
                // Finds the button by its caption from the resources, not by field name.
                MainWindow.AllControls(page).OfType<SimpleButton>().First(button => button.Text == CloudAdminResources.Resources.Sync_SynchNow).PerformClick();
                // Polls up to 100 times, 100 ms apart (about 10 seconds), and stops as soon as the
                // folder has any child. Application.DoEvents processes pending window messages
                // between waits so work queued on the UI thread can run. If nothing arrives, the
                // loop just ends and the caller's assertions fail.
                for (int i = 0; i < 100 && DataAccessor.BaseItemGetChilds(folder.ItemId).Count == 0; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
            });
        }

        [Fact]
        public void SyncNowOnThePageAndTheCommandLineFollowTheServer()
        {
            using (PasswordServer server = new PasswordServer("PasswordDepotServer", Data(new { pass = "pd-pw" }, Entry("e1", "root", @"CORP\root", "pw1"), Entry("e2", "backup", "backup", "pw2"))))
            {
                Program.Open("depot-sync", desktop =>
                {
                    Program.BehindLicenceCheck();
                    BaseItem folder = SyncFolder(server, "pd-pw", 0);
                    SyncNow(desktop, folder);
                    // The expected names cover every level below the folder: the Servers entry and
                    // both credentials under it.
                    Assert.Equal(new[] { "Servers", "backup", "root" }, Program.Below(folder.ItemId));
                    CredentialsProperties root = Program.CredentialBelow(folder.ItemId, "root");
                    Assert.Equal("CORP", root.Domain);
                    Assert.Equal("root", root.Username);
                    Assert.Equal("pw1", Program.Password(root));

                    // The reseed changes e1's password, drops e2 and adds e3. The command-line
                    // sync is expected to return 1, remove backup through DeleteOption Delete, add
                    // web and update root's password in place.
                    server.Seed(Data(new { pass = "pd-pw" }, Entry("e1", "root", @"CORP\root", "pw1-new"), Entry("e3", "web", "web", "pw3")));
                    Assert.Equal(1, Program.CommandLineSync("PasswordDepot", folder.ItemId));
                    Assert.Equal(new[] { "Servers", "root", "web" }, Program.Below(folder.ItemId));
                    Assert.Equal("pw1-new", Program.Password(Program.CredentialBelow(folder.ItemId, "root")));
                });
            }
        }

        [Fact]
        public void ACredentialReadWhenUsedIsFetchedAtConnectAfterTheSecondFactor()
        {
            using (PasswordServer server = new PasswordServer("PasswordDepotServer", Data(new { pass = "pd-pw" }, Entry("e1", "root", @"CORP\root", "pw1"))))
            {
                Program.Open("depot-connect", desktop =>
                {
                    // With the External sync type the stored credential has no username, as the
                    // next assertion expects. The details come from the server only when the
                    // credential is used.
                    BaseItem folder = SyncFolder(server, "pd-pw", PasswordDepotSyncProperties.SyncTypes.External);
                    Assert.Equal(1, Program.CommandLineSync("PasswordDepot", folder.ItemId));
                    Assert.Equal(string.Empty, Program.CredentialBelow(folder.ItemId, "root").Username);

                    // Only now does the seeded user carry tfcode, so the sync above ran without a
                    // prompt while the connect below must pass the code. The handler is registered
                    // before ConnectWith opens it.
                    server.Seed(Data(new { pass = "pd-pw", tfcode = "424242" }, Entry("e1", "root", @"CORP\root", "pw1")));
                    SecondFactor("424242");
                    Guid root = DataAccessor.BaseItemGetAllChilds(folder.ItemId).Find(child => child.Text == "root").ItemId;
                    // The credentials used for the connection come from the server at this point,
                    // with CORP\root split into domain and username.
                    CredentialsProperties used = Program.ConnectWith(root).CredentialsParameter.CredentialsProperties;
                    Assert.Equal("root", used.Username);
                    Assert.Equal("CORP", used.Domain);
                    Assert.Equal("pw1", Program.Password(used));
                });
            }
        }

        [Fact]
        public void TheServerAddressAndTheFolderPageWithItsDatabasePickedAfterTheSecondFactorAreSavedAndReadBack()
        {
            // Captured outside Open so the Restart block, which runs after the first session and
            // after the server is disposed, can look the folder up again.
            Guid folderId = Guid.Empty;
            using (PasswordServer server = new PasswordServer("PasswordDepotServer", Data(new { pass = "pd-pw", tfcode = "424242" })))
            {
                Program.Open("depot-page", desktop =>
                {
                    Program.OnPage(desktop, Guid.Empty, NodeRolePropertyIds.EnvironmentSettings_PasswordDepot, page => MainWindow.Field<TextEdit>(page, "textEditServerUrl").Text = server.Url);
                    Guid credential = Program.Credential("Password Depot sign-in", "sync", "pd-pw");
                    // The folder starts with only the sign-in credential; the databases and flat
                    // mode are chosen on its page below.
                    BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, "Depot", NodeRolePropertyIds.Sync_CredFolder_PasswordDepot, new PasswordDepotSyncProperties { CredentialsId = credential });
                    Program.Role(folder.ItemId, NodeRoleIds.CredFolder_PasswordDepot);
                    folderId = folder.ItemId;
                    Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_PasswordDepot, page =>
                    {
                        // The seeded user has tfcode, so listing databases asks for the code
                        // first. Both dialog handlers are registered before the button click that
                        // triggers them.
                        SecondFactor("424242");
                        MainWindow.WhenShown<SelectDatabasesDialog>(dialog =>
                        {
                            // OK is clicked in finally so the dialog closes even when the single
                            // list or single database is missing, and the test fails on its
                            // assertions instead of staying open.
                            try
                            {
                                CheckedListBoxControl list = MainWindow.AllControls(dialog).OfType<CheckedListBoxControl>().Single();
                                ((CheckedListBoxItem)list.Items.Cast<object>().Single()).CheckState = CheckState.Checked;
                            }
                            finally { MainWindow.Field<SimpleButton>(dialog, "simpleButtonOK").PerformClick(); }
                        });
                        ButtonEdit databases = MainWindow.Field<ButtonEdit>(page, "buttonEditDatabases");
                        // The button editor's click is raised through OnButtonClick with its first
                        // button, the way a user click would raise it.
                        MainWindow.Call(databases, "OnButtonClick", new ButtonPressedEventArgs(databases.Properties.Buttons[0]));
                        MainWindow.Field<CheckEdit>(page, "checkEditFlat").Checked = true;
                    });
                });
            }
            MainWindow.Restart(desktop =>
            {
                PasswordDepotSyncProperties props = (PasswordDepotSyncProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(
                    DataAccessor.PropertiesItemGet(DataAccessor.BaseItemGet(folderId), NodeTypeIds.FolderCredentials), typeof(PasswordDepotSyncProperties));
                // The saved URL is a loopback address with a port that varies, so only its prefix
                // is checked.
                Assert.StartsWith("http://127.0.0.1:", PasswordDepotConfigDataAccessor.PasswordDepotSettings.ServerUrl);
                // db1 and Main are the fingerprint and name of the one database in Data, checked
                // in the dialog.
                Assert.Equal(new[] { "db1" }, props.DatabaseFingerprints);
                Assert.Equal("Main", props.DatabaseNames);
                Assert.True(props.FlatSync);
                Assert.NotEqual(Guid.Empty, props.CredentialsId);
            });
        }

        [Fact]
        public void ASecondFactorIsAskedForAndAWrongPasswordOrNoServerIsReportedLeavingTheCredentials()
        {
            // Temporary file for the command-line sync's output, read below to check the reported
            // error.
            string output = Path.GetTempFileName();
            using (PasswordServer server = new PasswordServer("PasswordDepotServer", Data(new { pass = "pd-pw", tfcode = "424242" }, Entry("e1", "root", "root", "pw1"))))
            {
                Program.Open("depot-errors", desktop =>
                {
                    Program.BehindLicenceCheck();
                    BaseItem folder = SyncFolder(server, "pd-pw", 0);
                    // The user has tfcode, so the first sync prompts for the code; the handler is
                    // registered before SyncNow.
                    SecondFactor("424242");
                    SyncNow(desktop, folder);
                    Assert.Equal(new[] { "Servers", "root" }, Program.Below(folder.ItemId));

                    // The server's password for sync no longer matches pd-pw, so the next sync is
                    // expected to return -100 and write the quoted message, spelled as the code
                    // emits it, to the output file.
                    server.Seed(Data(new { pass = "changed" }));
                    Assert.Equal(-100, Program.CommandLineSync("PasswordDepot", folder.ItemId, output));
                    Assert.Contains("An error has occurred during syncronicing the password depot", File.ReadAllText(output));
                    // With the server gone the sync returns -100 again. Across both failures the
                    // earlier credential keeps pw1, even with DeleteOption Delete.
                    server.Dispose();
                    Assert.Equal(-100, Program.CommandLineSync("PasswordDepot", folder.ItemId, output));
                    Assert.Equal("pw1", Program.Password(Program.CredentialBelow(folder.ItemId, "root")));
                });
            }
        }
    }
}
