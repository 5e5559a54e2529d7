/*
 * Runs PlugInPleasant against a PasswordServer seeded with a folder tree rooted at RootId and with
 * credentials inside those folders, signing in as user sync. Here the server URL is kept on
 * PleasantSyncProperties itself rather than in static settings. Tests cover syncing from the page
 * and the command line, a sign-in password typed at a prompt, picking a subfolder, reading
 * credentials when used, saving the page, and failed syncs. Folder and credential ids are static
 * fields, so reseeded data reuses the same ids within a test.
 */
using System;
using System.IO;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using CloudAdminConsole.Tests;
using DevExpress.XtraEditors;
using PlugInPleasant.DataObjects;
using Xunit;

namespace PasswordServers.Tests
{
    /// <summary>
    /// PlugInPleasant against the Pleasant Password Server stand-in (stubs/PleasantServer).
    /// </summary>
    public class PleasantTests
    {
        /// <summary>
        /// These ids are created once when the class is first used and shared by all its tests.
        /// Reusing RootCred across seeds keeps root the same credential on the server, so a resync
        /// updates it instead of adding a new one.
        /// </summary>
        private static readonly Guid Root = Guid.NewGuid(), Servers = Guid.NewGuid(), RootCred = Guid.NewGuid(), BackupCred = Guid.NewGuid(), WebCred = Guid.NewGuid();

        /// <summary>
        /// Root has an empty ParentId and is the RootId, and Servers sits below it. The sync user's
        /// password is always sync-pw.
        /// </summary>
        private static object Data(params object[] credentials)
        {
            return new
            {
                Users = new { sync = "sync-pw" },
                RootId = Root,
                Folders = new[] { new { Id = Root, ParentId = Guid.Empty, Name = "Root", Notes = "" }, new { Id = Servers, ParentId = Root, Name = "Servers", Notes = "racks" } },
                Credentials = credentials
            };
        }

        /// <summary>
        /// Every entry built here goes into Servers; a test that needs another folder builds its
        /// credential inline.
        /// </summary>
        private static object Entry(Guid id, string name, string username, string password)
        {
            return new { Id = id, FolderId = Servers, Name = name, Username = username, Notes = "", Password = password };
        }

        /// <summary>
        /// password has to equal the seeded sync-pw for the sign-in to succeed. DeleteOption Delete
        /// removes local credentials the server no longer returns.
        /// </summary>
        private static BaseItem SyncFolder(PasswordServer server, string password, int syncType)
        {
            PleasantSyncProperties props = new PleasantSyncProperties { Url = server.Url, CredentialsId = Program.Credential("Pleasant sign-in", "sync", password), SyncType = syncType, DeleteOption = SyncOptions.SyncDeleteOptions.Delete };
            BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, "Pleasant", NodeRolePropertyIds.Sync_CredFolder_Pleasant, props);
            Program.Role(folder.ItemId, NodeRoleIds.CredFolder_Pleasant);
            return folder;
        }

        [Fact]
        public void SyncNowOnThePageAndTheCommandLineFollowTheServer()
        {
            using (PasswordServer server = new PasswordServer("PleasantServer", Data(Entry(RootCred, "root", @"CORP\root", "pw1"), Entry(BackupCred, "backup", "backup", "pw2"))))
            {
                Program.Open("pleasant-sync", desktop =>
                {
                    Program.BehindLicenceCheck();
                    BaseItem folder = SyncFolder(server, "sync-pw", CredSyncTypes.AsCredential);
                    Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Pleasant, page => MainWindow.Field<SimpleButton>(page, "simpleButtonSync").PerformClick());
                    // Root itself is not listed: the names start with Servers below it.
                    Assert.Equal(new[] { "Servers", "backup", "root" }, Program.Below(folder.ItemId));
                    CredentialsProperties root = Program.CredentialBelow(folder.ItemId, "root");
                    Assert.Equal("CORP", root.Domain);
                    Assert.Equal("root", root.Username);
                    Assert.Equal("pw1", Program.Password(root));

                    // Same RootCred id with a new password, BackupCred dropped, and WebCred added.
                    server.Seed(Data(Entry(RootCred, "root", @"CORP\root", "pw1-new"), Entry(WebCred, "web", "web", "pw3")));
                    Assert.Equal(1, Program.CommandLineSync("Pleasant", folder.ItemId));
                    Assert.Equal(new[] { "Servers", "root", "web" }, Program.Below(folder.ItemId));
                    Assert.Equal("pw1-new", Program.Password(Program.CredentialBelow(folder.ItemId, "root")));
                });
            }
        }

        [Fact]
        public void APasswordTypedInForTheSignInSyncsButIsNotStoredWithTheFolder()
        {
            using (PasswordServer server = new PasswordServer("PleasantServer", Data(Entry(RootCred, "root", @"CORP\root", "pw1"), Entry(BackupCred, "backup", "backup", "pw2"))))
            {
                Program.Open("pleasant-prompt", desktop =>
                {
                    Program.BehindLicenceCheck();
                    // The sign-in credential stores only a username and asks for the password each
                    // time, so the sync has to get it from the PasswordDialog.
                    BaseItem signIn = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "Pleasant sign-in", NodeRolePropertyIds.CredentialProperties, new CredentialsProperties { Username = "sync", AlwaysPromptForPassword = true });
                    BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, "Pleasant", NodeRolePropertyIds.Sync_CredFolder_Pleasant,
                        new PleasantSyncProperties { Url = server.Url, CredentialsId = signIn.ItemId, SyncType = CredSyncTypes.AsCredential, DeleteOption = SyncOptions.SyncDeleteOptions.Delete });
                    Program.Role(folder.ItemId, NodeRoleIds.CredFolder_Pleasant);

                    // Registered before the sync click that opens the prompt; the typed password
                    // matches the seeded sync-pw.
                    MainWindow.WhenShown<PasswordDialog>(dialog =>
                    {
                        MainWindow.Field<TextEdit>(dialog, "m_Password").Text = "sync-pw";
                        MainWindow.Field<SimpleButton>(dialog, "m_ButtonOK").PerformClick();
                    });
                    Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Pleasant, page => MainWindow.Field<SimpleButton>(page, "simpleButtonSync").PerformClick());
                    Assert.Equal(new[] { "Servers", "backup", "root" }, Program.Below(folder.ItemId));
                    // The folder's saved properties must not contain the typed password, which
                    // shows it was used only for this sync.
                    Assert.DoesNotContain("sync-pw", DataAccessor.PropertiesGet(DataAccessor.BaseItemGet(folder.ItemId), NodeTypeIds.FolderCredentials, NodeRolePropertyIds.Sync_CredFolder_Pleasant));
                });
            }
        }

        [Fact]
        public void AFolderCheckedBelowAnUncheckedFolderIsSyncedWithItsCredentials()
        {
            // Web adds a third level (Root, Servers, Web) and holds web's credential, while root's
            // credential stays in Servers.
            Guid web = Guid.NewGuid();
            object data = new
            {
                Users = new { sync = "sync-pw" },
                RootId = Root,
                Folders = new[] { new { Id = Root, ParentId = Guid.Empty, Name = "Root", Notes = "" }, new { Id = Servers, ParentId = Root, Name = "Servers", Notes = "" }, new { Id = web, ParentId = Servers, Name = "Web", Notes = "" } },
                Credentials = new[] { Entry(RootCred, "root", "root", "pw1"), new { Id = WebCred, FolderId = web, Name = "web", Username = "web", Notes = "", Password = "pw3" } }
            };
            using (PasswordServer server = new PasswordServer("PleasantServer", data))
            {
                Program.Open("pleasant-subfolder", desktop =>
                {
                    PleasantSyncProperties props = new PleasantSyncProperties { Url = server.Url, CredentialsId = Program.Credential("Pleasant sign-in", "sync", "sync-pw"), SyncType = CredSyncTypes.AsCredential, DeleteOption = SyncOptions.SyncDeleteOptions.Delete };
                    // Only Web is checked; Servers and Root have no entry. The expected result is
                    // Web and its credential directly below the local folder, without root.
                    props.SyncFolderIds.Add(web, System.Windows.Forms.CheckState.Checked);
                    BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, "Pleasant", NodeRolePropertyIds.Sync_CredFolder_Pleasant, props);
                    Program.Role(folder.ItemId, NodeRoleIds.CredFolder_Pleasant);

                    Assert.Equal(1, Program.CommandLineSync("Pleasant", folder.ItemId));
                    Assert.Equal(new[] { "Web", "web" }, Program.Below(folder.ItemId));
                    Assert.Equal("pw3", Program.Password(Program.CredentialBelow(folder.ItemId, "web")));
                });
            }
        }

        [Fact]
        public void ACredentialReadWhenUsedIsFetchedAtConnect()
        {
            using (PasswordServer server = new PasswordServer("PleasantServer", Data(Entry(RootCred, "root", @"CORP\root", "pw1"))))
            {
                Program.Open("pleasant-connect", desktop =>
                {
                    // With SyncType 1 the credential is stored without a username, and ConnectWith
                    // must fetch the details from the server.
                    BaseItem folder = SyncFolder(server, "sync-pw", 1);
                    Assert.Equal(1, Program.CommandLineSync("Pleasant", folder.ItemId));
                    Assert.Equal(string.Empty, Program.CredentialBelow(folder.ItemId, "root").Username);

                    Guid root = DataAccessor.BaseItemGetAllChilds(folder.ItemId).Find(child => child.Text == "root").ItemId;
                    CredentialsProperties used = Program.ConnectWith(root).CredentialsParameter.CredentialsProperties;
                    Assert.Equal("root", used.Username);
                    Assert.Equal("CORP", used.Domain);
                    Assert.Equal("pw1", Program.Password(used));
                });
            }
        }

        [Fact]
        public void TheSyncPageIsSavedAndReadBack()
        {
            Guid folderId = Guid.Empty;
            Program.Open("pleasant-page", desktop =>
            {
                BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, "Pleasant", NodeRolePropertyIds.Sync_CredFolder_Pleasant, new PleasantSyncProperties());
                Program.Role(folder.ItemId, NodeRoleIds.CredFolder_Pleasant);
                folderId = folder.ItemId;
                Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Pleasant, page =>
                {
                    // No server runs in this test; the URL is only stored on the properties.
                    MainWindow.Field<TextEdit>(page, "textEditApiUrl").Text = "https://pleasant.example:10001";
                    MainWindow.Field<CheckEdit>(page, "checkEditFlat").Checked = true;
                    // The combo index is set to the CredSyncTypes.AsCredential value itself and is
                    // expected back as SyncType.
                    MainWindow.Field<ComboBoxEdit>(page, "comboBoxEditType").SelectedIndex = CredSyncTypes.AsCredential;
                });
            });
            // These checks run in a new session from MainWindow.Restart, after the page edits
            // above.
            MainWindow.Restart(desktop =>
            {
                PleasantSyncProperties props = (PleasantSyncProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(
                    DataAccessor.PropertiesItemGet(DataAccessor.BaseItemGet(folderId), NodeTypeIds.FolderCredentials), typeof(PleasantSyncProperties));
                Assert.Equal("https://pleasant.example:10001", props.Url);
                Assert.True(props.FlatSync);
                Assert.Equal(CredSyncTypes.AsCredential, props.SyncType);
            });
        }

        [Fact]
        public void AWrongPasswordOrNoServerIsReportedAndLeavesTheSyncedCredentials()
        {
            string output = Path.GetTempFileName();
            using (PasswordServer server = new PasswordServer("PleasantServer", Data(Entry(RootCred, "root", "root", "pw1"))))
            {
                Program.Open("pleasant-errors", desktop =>
                {
                    BaseItem folder = SyncFolder(server, "sync-pw", CredSyncTypes.AsCredential);
                    Assert.Equal(1, Program.CommandLineSync("Pleasant", folder.ItemId));

                    // The new seed changes the sync password and holds no folders or credentials.
                    // The sync is expected to return -100 and write No valid token to the output.
                    // Because it fails, the empty data deletes nothing locally.
                    server.Seed(new { Users = new { sync = "changed" }, RootId = Root, Folders = new object[0], Credentials = new object[0] });
                    Assert.Equal(-100, Program.CommandLineSync("Pleasant", folder.ItemId, output));
                    Assert.Contains("No valid token", File.ReadAllText(output));
                    // With the server disposed the sync fails again, and root still holds pw1.
                    server.Dispose();
                    Assert.Equal(-100, Program.CommandLineSync("Pleasant", folder.ItemId, output));
                    Assert.Equal("pw1", Program.Password(Program.CredentialBelow(folder.ItemId, "root")));
                });
            }
        }
    }
}
