/*
 * Tests the credential-folder plug-in in PlugInTopicus against a PasswordServer started as
 * "KeyHubServer", seeded with one client, an account, personal records and one group "Ops" holding
 * records. KeyHubFolder writes the program-wide TopicusSettings (host, client id, secret) before
 * creating a folder with TopicusSyncProperties. Syncs run inside DesktopBrowser.Run, because
 * sign-in goes through a browser. The tests compare the credentials created below the folder with
 * the seeded records. Re-seeding checks that a later sync follows the server's changes, and a
 * wrong secret checks that failure leaves existing credentials alone.
 */
using System;
using System.Linq;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminConsole.Tests;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using PlugInTopicus.Access;
using PlugInTopicus.DataObjects;
using prileno.vSIT2;
using Xunit;

namespace PasswordServers.Tests
{
    /// <summary>
    /// PlugInTopicus and the Topicus KeyHub stand-in (stubs/KeyHubServer).
    /// </summary>
    public class TopicusTests
    {

        /// <summary>
        /// Every seed registers client rrd with secret "client-secret", so KeyHubFolder signs in
        /// only when handed that secret. The refused-sign-in test relies on this by passing another
        /// one.
        /// </summary>
        private static object Data(string tokenPassword, object[] personal, params object[] groupRecords)
        {
            return new
            {
                Clients = new { rrd = "client-secret" }, AccountId = 7, TokenPassword = tokenPassword, Personal = personal,
                Groups = new[] { new { id = 21, name = "Ops", admin = false, Records = groupRecords } }
            };
        }

        /// <summary>
        /// The record's name becomes the credential's name and username is kept apart, as the sync
        /// test shows with a record named "web" whose username is "www".
        /// </summary>
        private static object Record(int id, string name, string username, string password)
        {
            return new { id, name, username, password };
        }

        private static BaseItem KeyHubFolder(PasswordServer server, string secret, TopicusSyncProperties props = null)
        {
            TopicusConfigDataAccessor.TopicusSettings = new TopicusSettings { HostIp = server.Url.TrimEnd('/'), ClientId = "rrd", ClientSecret = secret };
            // Without props, the folder starts from a default TopicusSyncProperties.
            BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, "KeyHub", NodeRolePropertyIds.Sync_CredFolder_Topicus, props ?? new TopicusSyncProperties());
            Program.Role(folder.ItemId, NodeRoleIds.CredFolder_Topicus);
            return folder;
        }

        /// <summary>
        /// The environment settings page must save host, client id and secret into
        /// TopicusConfigDataAccessor, readable after a restart.
        /// </summary>
        [Fact]
        public void TheSettingsPageIsSavedAndReadBack()
        {
            Program.Open("keyhub-settings", desktop =>
            {
                // Guid.Empty opens the page without an item, since these settings belong to no
                // folder.
                Program.OnPage(desktop, Guid.Empty, NodeRolePropertyIds.EnvironmentSettings_Topicus, page =>
                {
                    MainWindow.Field<TextEdit>(page, "textEditHostIp").Text = "https://keyhub.example";
                    MainWindow.Field<TextEdit>(page, "textEditClientId").Text = "rrd";
                    MainWindow.Field<TextEdit>(page, "textEditClientSecret").Text = "client-secret";
                });
            });
            MainWindow.Restart(desktop =>
            {
                TopicusSettings settings = TopicusConfigDataAccessor.TopicusSettings;
                Assert.Equal("https://keyhub.example", settings.HostIp);
                Assert.Equal("rrd", settings.ClientId);
                Assert.Equal("client-secret", settings.ClientSecret);
            });
        }

        /// <summary>
        /// The page changes two boxes. SyncPublicObjects, never touched here, must still read true
        /// after the restart.
        /// </summary>
        [Fact]
        public void TheFolderPageIsSavedAndReadBack()
        {
            Guid folderId = Guid.Empty;
            Program.Open("keyhub-page", desktop =>
            {
                BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, "KeyHub", NodeRolePropertyIds.Sync_CredFolder_Topicus, new TopicusSyncProperties());
                Program.Role(folder.ItemId, NodeRoleIds.CredFolder_Topicus);
                folderId = folder.ItemId;
                Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Topicus, page =>
                {
                    MainWindow.Field<CheckEdit>(page, "checkEditSyncPrivate").Checked = false;
                    MainWindow.Field<CheckEdit>(page, "checkEditRotatingPwd").Checked = true;
                });
            });
            MainWindow.Restart(desktop =>
            {
                TopicusSyncProperties props = (TopicusSyncProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(
                    DataAccessor.PropertiesItemGet(DataAccessor.BaseItemGet(folderId), NodeTypeIds.FolderCredentials), typeof(TopicusSyncProperties));
                // Stored as false only because the page unchecked it.
                Assert.False(props.SyncPrivateObjects);
                Assert.True(props.SyncPublicObjects);
                Assert.True(props.SyncRotatingPwd);
            });
        }

        [Fact]
        public void SyncNowOnThePageAndTheCommandLineSignInThroughTheBrowserAndFollowTheVault()
        {
            using (PasswordServer server = new PasswordServer("KeyHubServer", Data("t1", new object[0], Record(31, "root", "root", "r1"), Record(32, "web", "www", "w1"))))
            {
                DesktopBrowser.Run(() => Program.Open("keyhub-sync", desktop =>
                {
                    Program.BehindLicenceCheck();
                    BaseItem folder = KeyHubFolder(server, "client-secret");
                    // No polling follows the click: the credentials are expected below the folder
                    // as soon as PerformClick returns.
                    Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Topicus, page => MainWindow.Field<SimpleButton>(page, "simpleButtonSync").PerformClick());
                    Assert.Equal("r1", Program.Password(Program.CredentialBelow(folder.ItemId, "root")));
                    Assert.Equal("www", Program.CredentialBelow(folder.ItemId, "web").Username);

                    // Only root stays, now with password r2. The assertion checks that the
                    // existing credential's password is updated; web's fate is not checked.
                    server.Seed(Data("t1", new object[0], Record(31, "root", "root", "r2")));
                    Assert.Equal(1, Program.CommandLineSync("Topicus", folder.ItemId));
                    Assert.Equal("r2", Program.Password(Program.CredentialBelow(folder.ItemId, "root")));
                }));
            }
        }

        /// <summary>
        /// A wrong client secret must end the sync with -100 and leave a hand-built Ops/root tree,
        /// including root's password, unchanged.
        /// </summary>
        [Fact]
        public void ARefusedSignInIsReportedAndLeavesTheSyncedCredentials()
        {
            // A temporary file path is handed to the command-line sync as its output target.
            string output = System.IO.Path.GetTempFileName();
            using (PasswordServer server = new PasswordServer("KeyHubServer", Data("t1", new object[0], Record(31, "root", "root", "r1"))))
            {
                DesktopBrowser.Run(() => Program.Open("keyhub-errors", desktop =>
                {
                    BaseItem folder = KeyHubFolder(server, "wrong-secret");
                    // Builds by hand the Ops group folder and root credential a successful sync
                    // would create, so no successful sign-in is needed first.
                    BaseItem ops = MainWindow.AddItem(folder.ItemId, NodeTypeIds.FolderCredentials, "Ops");
                    BaseItem root = MainWindow.AddItem(ops.ItemId, NodeTypeIds.Credential, "root", NodeRolePropertyIds.CredentialProperties, new CredentialsProperties { Username = "root", Password = vSecureIT2.SetClearTextPassword("r1") });

                    // the server refuses the code's exchange: the sync ends with its error code
                    Assert.Equal(-100, Program.CommandLineSync("Topicus", folder.ItemId, output));
                    // Program.Below lists both the group folder and the credential inside it;
                    // neither was removed by the failed sync.
                    Assert.Equal(new[] { "Ops", "root" }, Program.Below(folder.ItemId));
                    Assert.Equal("r1", Program.Password(Program.CredentialBelow(folder.ItemId, "root")));
                }));
            }
        }
    }
}
