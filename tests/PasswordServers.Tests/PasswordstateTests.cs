/*
 * Runs PlugInPasswordstate against a PasswordServer seeded with folders, password lists and
 * passwords, signing in with an API key. Data places one password list, Servers (ID 10), under the
 * folder Infra, and each Password entry joins it through PasswordListID 10. With FlatSync off, the
 * local tree is therefore the synced folder, then Infra, then Servers, then the credentials, and
 * the Servers and Credential helpers walk that tree. Tests sync from the page button or the
 * command line, reseed the server to make later syncs follow changes, read saved settings back
 * after MainWindow.Restart, and check that failed syncs leave stored credentials alone. The server
 * URL goes into the static PasswordstateConfigDataAccessor settings shared by all tests.
 */
using System;
using System.Linq;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminConsole.Tests;
using DevExpress.XtraEditors;
using PlugInPasswordstate.DataObjects;
using PlugInPasswordstate.Helper;
using prileno.vSIT2;
using Xunit;

namespace PasswordServers.Tests
{
    /// <summary>
    /// PlugInPasswordState against the Passwordstate stand-in (stubs/PasswordstateServer).
    /// </summary>
    public class PasswordstateTests
    {
        /// <summary>
        /// key is the API key the server accepts; reseeding with a different key makes the folder's
        /// stored key wrong. The list's TreePath starts with the folder's path \Infra.
        /// </summary>
        private static object Data(string key, params object[] passwords)
        {
            return new
            {
                ApiKey = key,
                Folders = new[] { new { FolderID = 1, FolderName = "Infra", Description = "", TreePath = @"\Infra" } },
                PasswordLists = new[] { new { PasswordListID = 10, PasswordList = "Servers", Description = "", TreePath = @"\Infra\Servers" } },
                Passwords = passwords
            };
        }

        /// <summary>
        /// PasswordListID is a string here while the list's own ID is a number. Both are 10, which
        /// links every password to the Servers list.
        /// </summary>
        private static object Password(int id, string title, string user, string password)
        {
            return new { PasswordID = id, PasswordListID = "10", Title = title, UserName = user, Password = password, Domain = "", Description = "" };
        }

        /// <summary>A credential folder synced from the server with the API key.</summary>
        private static BaseItem SyncFolder(PasswordServer server, string key, int syncType)
        {
            // The URL goes into the static settings, not the sync properties, so each test sets it
            // before syncing.
            PasswordstateConfigDataAccessor.PasswordstateSettings = new PasswordstateSettings { ServerUrl = server.Url };
            // FlatSync false keeps the Infra and Servers levels that Servers() expects.
            // DeleteOption Delete removes local entries the server no longer returns.
            PasswordstateSyncProperties props = new PasswordstateSyncProperties { AuthType = PasswordstateAuthTypes.APIKey, APIKey = key, FlatSync = false, SyncType = syncType, DeleteOption = SyncOptions.SyncDeleteOptions.Delete };
            BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, "Vault", NodeRolePropertyIds.Sync_CredFolder_Passwordstate, props);
            Program.Role(folder.ItemId, NodeRoleIds.CredFolder_PasswordState);
            return folder;
        }

        private static IBaseItem Servers(BaseItem folder)
        {
            // Single throws if Infra or Servers is missing or appears twice, so a sync that built
            // no tree fails here.
            IBaseItem infra = DataAccessor.BaseItemGetChilds(folder.ItemId).Single(child => child.Text == "Infra");
            return DataAccessor.BaseItemGetChilds(infra.ItemId).Single(child => child.Text == "Servers");
        }

        private static CredentialsProperties Credential(IBaseItem servers, string name)
        {
            // Reads the credential by item id through StandardItemHelper, again using Single, so a
            // missing or duplicated name throws.
            return StandardItemHelper.GetCredentials(DataAccessor.BaseItemGetChilds(servers.ItemId).Single(child => child.Text == name).ItemId).CredentialsProperties;
        }

        [Fact]
        public void SyncNowOnThePageAndTheCommandLineFollowTheServer()
        {
            using (PasswordServer server = new PasswordServer("PasswordstateServer", Data("k-1", Password(100, "root", @"CORP\root", "pw1"), Password(101, "backup", "backup", "pw2"))))
            {
                Program.Open("passwordstate-sync", desktop =>
                {
                    Program.BehindLicenceCheck();
                    BaseItem folder = SyncFolder(server, "k-1", PasswordstateSyncTypes.PasswordCreateCredential);
                    // There is no polling after the click: the assertions below run as soon as
                    // PerformClick returns.
                    Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Passwordstate, page => MainWindow.Field<SimpleButton>(page, "simpleButtonSync").PerformClick());

                    IBaseItem servers = Servers(folder);
                    // OrderBy makes the check independent of the order in which children are
                    // stored.
                    Assert.Equal(new[] { "backup", "root" }, DataAccessor.BaseItemGetChilds(servers.ItemId).Select(child => child.Text).OrderBy(text => text));
                    CredentialsProperties root = Credential(servers, "root");
                    Assert.Equal("CORP", root.Domain);
                    Assert.Equal("root", root.Username);
                    // GetClearTextPassword turns the stored password back into text so it can be
                    // compared with the seeded value.
                    Assert.Equal("pw1", vSecureIT2.GetClearTextPassword(root.Password));

                    // Password 100 gets a new password, 101 is dropped and 102 is added. After the
                    // sync, root must carry pw1-new and backup must be gone.
                    server.Seed(Data("k-1", Password(100, "root", @"CORP\root", "pw1-new"), Password(102, "web", "web", "pw3")));
                    Assert.Equal(1, Program.CommandLineSync("Passwordstate", folder.ItemId));
                    Assert.Equal(new[] { "root", "web" }, DataAccessor.BaseItemGetChilds(servers.ItemId).Select(child => child.Text).OrderBy(text => text));
                    Assert.Equal("pw1-new", vSecureIT2.GetClearTextPassword(Credential(servers, "root").Password));
                });
            }
        }

        [Fact]
        public void ACredentialReadWhenUsedIsFetchedAtConnect()
        {
            using (PasswordServer server = new PasswordServer("PasswordstateServer", Data("k-1", Password(100, "root", @"CORP\root", "pw1"))))
            {
                Program.Open("passwordstate-connect", desktop =>
                {
                    // With SyncType 1 the credential is stored without a username, as asserted
                    // below. ConnectWith then yields the username, domain and password from the
                    // server.
                    BaseItem folder = SyncFolder(server, "k-1", 1);
                    Assert.Equal(1, Program.CommandLineSync("Passwordstate", folder.ItemId));
                    // Single: exactly one password exists under Servers.
                    IBaseItem root = DataAccessor.BaseItemGetChilds(Servers(folder).ItemId).Single();
                    Assert.Equal(string.Empty, Credential(Servers(folder), "root").Username);

                    CredentialsProperties used = Program.ConnectWith(root.ItemId).CredentialsParameter.CredentialsProperties;
                    Assert.Equal("root", used.Username);
                    Assert.Equal("CORP", used.Domain);
                    Assert.Equal("pw1", Program.Password(used));
                });
            }
        }

        [Fact]
        public void TheServerAddressAndTheSyncPageAreSavedAndReadBack()
        {
            Guid folderId = Guid.Empty;
            Program.Open("passwordstate-settings", desktop =>
            {
                // No server runs in this test; the URL is only saved and read back.
                Program.OnPage(desktop, Guid.Empty, NodeRolePropertyIds.EnvironmentSettings_Passwordstate, page => MainWindow.Field<TextEdit>(page, "textEditServerUrl").Text = "https://vault.example/");
                BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, "Vault", NodeRolePropertyIds.Sync_CredFolder_Passwordstate, new PasswordstateSyncProperties());
                Program.Role(folder.ItemId, NodeRoleIds.CredFolder_PasswordState);
                folderId = folder.ItemId;
                Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Passwordstate, page =>
                {
                    // Index 1 is expected to come back as PasswordstateAuthTypes.APIKey after
                    // Restart.
                    MainWindow.Field<ComboBoxEdit>(page, "comboBoxEditAuthentication").SelectedIndex = 1;
                    MainWindow.Field<TextEdit>(page, "textEditApiKey").Text = "k-2";
                    MainWindow.Field<CheckEdit>(page, "checkEditFlat").Checked = false;
                });
            });
            // These checks run in a new session from MainWindow.Restart, after the page edits
            // above.
            MainWindow.Restart(desktop =>
            {
                Assert.Equal("https://vault.example/", PasswordstateConfigDataAccessor.PasswordstateSettings.ServerUrl);
                PasswordstateSyncProperties props = (PasswordstateSyncProperties)PropertiesHelper.GetPropertyObjectFromList(
                    DataAccessor.PropertiesItemGet(DataAccessor.BaseItemGet(folderId), NodeTypeIds.FolderCredentials), typeof(PasswordstateSyncProperties));
                Assert.Equal(PasswordstateAuthTypes.APIKey, props.AuthType);
                Assert.Equal("k-2", props.APIKey);
                Assert.False(props.FlatSync);
            });
        }

        [Fact]
        public void TheFolderPickerLimitsTheSyncToTheCheckedFolders()
        {
            // Two folders, each with one list and one password: root sits in Infra\Servers (list
            // 10) and lp in Office\Printers (list 20).
            object data = new
            {
                ApiKey = "k-1",
                Folders = new[] { new { FolderID = 1, FolderName = "Infra", Description = "", TreePath = @"\Infra" }, new { FolderID = 2, FolderName = "Office", Description = "", TreePath = @"\Office" } },
                PasswordLists = new[] { new { PasswordListID = 10, PasswordList = "Servers", Description = "", TreePath = @"\Infra\Servers" }, new { PasswordListID = 20, PasswordList = "Printers", Description = "", TreePath = @"\Office\Printers" } },
                Passwords = new[] { Password(100, "root", "root", "pw1"), new { PasswordID = 200, PasswordListID = "20", Title = "lp", UserName = "lp", Password = "pw2", Domain = "", Description = "" } }
            };
            using (PasswordServer server = new PasswordServer("PasswordstateServer", data))
            {
                Program.Open("passwordstate-picker", desktop =>
                {
                    BaseItem folder = SyncFolder(server, "k-1", PasswordstateSyncTypes.PasswordCreateCredential);
                    Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Passwordstate, page =>
                    {
                        // The handler is registered before the browse button click below opens the
                        // dialog, and OK is clicked in finally so the dialog always closes.
                        MainWindow.WhenShown<PlugInPasswordstate.Dialogs.BrowseSyncFolders>(dialog =>
                        {
                            try
                            {
                                // the user checks "Infra": its password list is checked with it
                                DevExpress.XtraTreeList.Nodes.TreeListNode infra = MainWindow.AllNodes(MainWindow.Field<DevExpress.XtraTreeList.TreeList>(dialog, "treeList1").Nodes).Single(node => ((FolderItem)node.Tag).Text == "Infra");
                                infra.CheckState = System.Windows.Forms.CheckState.Checked;
                                // The test sets the first child's state itself rather than relying
                                // on the tree to cascade the check.
                                infra.Nodes[0].CheckState = System.Windows.Forms.CheckState.Checked;
                            }
                            finally { MainWindow.Field<SimpleButton>(dialog, "simpleButtonOK").PerformClick(); }
                        });
                        ButtonEdit browse = MainWindow.Field<ButtonEdit>(page, "buttonEditBrowseFolders");
                        // The click is raised through OnButtonClick with the editor's first
                        // button.
                        MainWindow.Call(browse, "OnButtonClick", new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(browse.Properties.Buttons[0]));
                    });
                    // The sync must bring in only the Infra branch: Office, Printers and lp are
                    // absent from the expected names.
                    Assert.Equal(1, Program.CommandLineSync("Passwordstate", folder.ItemId));
                    Assert.Equal(new[] { "Infra", "Servers", "root" }, Program.Below(folder.ItemId));
                });
            }
        }

        [Fact]
        public void AWrongKeyOrNoServerLeavesTheSyncedCredentials()
        {
            using (PasswordServer server = new PasswordServer("PasswordstateServer", Data("k-1", Password(100, "root", "root", "pw1"))))
            {
                Program.Open("passwordstate-errors", desktop =>
                {
                    BaseItem folder = SyncFolder(server, "k-1", PasswordstateSyncTypes.PasswordCreateCredential);
                    Assert.Equal(1, Program.CommandLineSync("Passwordstate", folder.ItemId));

                    // The data is unchanged but the key is different, so the stored k-1 is
                    // rejected and the sync is expected to return -100.
                    server.Seed(Data("k-other", Password(100, "root", "root", "pw1")));
                    Assert.Equal(-100, Program.CommandLineSync("Passwordstate", folder.ItemId));
                    // With the server disposed the sync fails again. After both failures, root
                    // still holds pw1.
                    server.Dispose();
                    Assert.Equal(-100, Program.CommandLineSync("Passwordstate", folder.ItemId));
                    Assert.Equal("pw1", vSecureIT2.GetClearTextPassword(Credential(Servers(folder), "root").Password));
                });
            }
        }
    }
}
