using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminConsole.Tests;
using DevExpress.XtraEditors;
using PlugInBeyond.DataObjects;
using PlugInBeyond.Helper;
using Xunit;

namespace PasswordServers.Tests
{
    /// <summary>
    /// PlugInBeyond against the BeyondTrust Password Safe stand-in (stubs/BeyondTrustServer).
    /// </summary>
    public class BeyondTrustTests
    {
        public BeyondTrustTests()
        {
            NewProcess();
        }

        /// <summary>Forgets the sign-in the plug-in keeps for the process, as a new process starts.</summary>
        private static void NewProcess()
        {
            BeyondCacheAccessor.HttpClient = null;
            BeyondCacheAccessor.RunInTransaction = false;
            BeyondCacheAccessor.LogonSuccessful = false;
            BeyondCacheAccessor.SSHPlatformIds = null;
        }

        /// <summary>A command-line sync: a process of its own.</summary>
        private static int CommandLineSync(Guid folderId, string output = null)
        {
            NewProcess();
            return Program.CommandLineSync("Beyond", folderId, output);
        }

        private static object Data(string key, params object[] accounts)
        {
            return new { ApiKey = key, Users = new { svc = "bt-pw" }, Platforms = new[] { new { PlatformID = 1, Name = "Windows" } }, Accounts = accounts, SessionHost = "psm.example:4489" };
        }

        private static object Account(int id, string name, string upn, string password)
        {
            return new { AccountId = id, SystemId = 10, SystemName = "dc01", AccountName = name, DomainName = "CORP", PlatformID = 1, UserPrincipalName = upn, SAMAccountName = "", Description = "", Password = password };
        }

        private static BaseItem SyncFolder(PasswordServer server, string key, int syncType)
        {
            BeyondConfigDataAccessor.BeyondSettings = new BeyondSettings { BaseUrl = server.Url.TrimEnd('/'), ApiKey = key };
            BeyondSyncProperties props = new BeyondSyncProperties { CredentialsId = Program.Credential("Password Safe sign-in", "svc", "bt-pw"), SyncType = syncType, DeleteOption = SyncOptions.SyncDeleteOptions.Delete };
            BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, "Password Safe", NodeRolePropertyIds.Sync_CredFolder_Beyond, props);
            Program.Role(folder.ItemId, NodeRoleIds.CredFolder_Beyond);
            return folder;
        }

        [Fact]
        public void SyncNowOnThePageAndTheCommandLineFollowTheServer()
        {
            using (PasswordServer server = new PasswordServer("BeyondTrustServer", Data("bt-key", Account(1, "root", @"root@corp.example", "pw1"), Account(2, "backup", "", "pw2"))))
            {
                Program.Open("beyond-sync", desktop =>
                {
                    Program.BehindLicenceCheck();
                    BaseItem folder = SyncFolder(server, "bt-key", BeyondSyncType.CredStore);
                    Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Beyond, page =>
                    {
                        MainWindow.Field<SimpleButton>(page, "simpleButtonSync").PerformClick();
                        for (int i = 0; i < 100 && DataAccessor.BaseItemGetChilds(folder.ItemId).Count < 2; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
                    });
                    Assert.Equal(new[] { "backup", "root" }, Program.Below(folder.ItemId));
                    CredentialsProperties root = Program.CredentialBelow(folder.ItemId, "root");
                    Assert.Equal("root", root.Username);
                    Assert.Equal("CORP", root.Domain);
                    Assert.Equal("pw1", Program.Password(root));
                    // each password request is checked in after it was read
                    Assert.All(server.Data["Requests"], request => Assert.True((bool)request["CheckedIn"]));

                    server.Seed(Data("bt-key", Account(1, "root", @"root@corp.example", "pw1-new"), Account(3, "web", "", "pw3")));
                    Assert.Equal(1, CommandLineSync(folder.ItemId));
                    Assert.Equal(new[] { "root", "web" }, Program.Below(folder.ItemId));
                    Assert.Equal("pw1-new", Program.Password(Program.CredentialBelow(folder.ItemId, "root")));
                });
            }
        }

        [Fact]
        public void APasswordWithABackslashOrAQuoteIsStoredAsTheServerKeepsIt()
        {
            using (PasswordServer server = new PasswordServer("BeyondTrustServer", Data("bt-key", Account(1, "root", "", @"p\w""1"))))
            {
                Program.Open("beyond-escapes", desktop =>
                {
                    BaseItem folder = SyncFolder(server, "bt-key", BeyondSyncType.CredStore);
                    Assert.Equal(1, CommandLineSync(folder.ItemId));
                    Assert.Equal(@"p\w""1", Program.Password(Program.CredentialBelow(folder.ItemId, "root")));
                });
            }
        }

        [Fact]
        public void ACredentialReadWhenUsedIsRequestedAtConnectAndCheckedIn()
        {
            using (PasswordServer server = new PasswordServer("BeyondTrustServer", Data("bt-key", Account(1, "root", @"root@corp.example", "pw1"))))
            {
                Program.Open("beyond-connect", desktop =>
                {
                    BaseItem folder = SyncFolder(server, "bt-key", 1);
                    Assert.Equal(1, CommandLineSync(folder.ItemId));
                    Assert.Equal(string.Empty, Program.CredentialBelow(folder.ItemId, "root").Username);
                    Assert.Empty(server.Data["Requests"] ?? new Newtonsoft.Json.Linq.JArray());

                    Guid root = DataAccessor.BaseItemGetAllChilds(folder.ItemId).Find(child => child.Text == "root").ItemId;
                    CredentialsProperties used = Program.ConnectWith(root).CredentialsParameter.CredentialsProperties;
                    Assert.Equal("root", used.Username);
                    Assert.Equal("CORP", used.Domain);
                    Assert.Equal("pw1", Program.Password(used));
                    var request = Assert.Single(server.Data["Requests"]);
                    Assert.True((bool)request["CheckedIn"]);
                });
            }
        }

        [Fact]
        public void ACredentialReadWhenUsedStillConnectsAfterTheFolderPageIsClosedWithOk()
        {
            using (PasswordServer server = new PasswordServer("BeyondTrustServer", Data("bt-key", Account(1, "root", @"root@corp.example", "pw1"))))
            {
                Program.Open("beyond-page-ok", desktop =>
                {
                    BaseItem folder = SyncFolder(server, "bt-key", 1);
                    Assert.Equal(1, CommandLineSync(folder.ItemId));
                    // the folder's sync page, reopened and closed with OK, keeps what the sync stored
                    Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Beyond, page => { });

                    Guid root = DataAccessor.BaseItemGetAllChilds(folder.ItemId).Find(child => child.Text == "root").ItemId;
                    CredentialsProperties used = Program.ConnectWith(root).CredentialsParameter.CredentialsProperties;
                    Assert.Equal("root", used.Username);
                    Assert.Equal("pw1", Program.Password(used));
                });
            }
        }

        [Fact]
        public void AConnectionFolderFollowsTheManagedSystemsAndAConnectionGoesToItsSession()
        {
            using (PasswordServer server = new PasswordServer("BeyondTrustServer", Data("bt-key", Account(1, "root", "", "pw1"), Account(2, "backup", "", "pw2"))))
            {
                Program.Open("beyond-systems", desktop =>
                {
                    BeyondConfigDataAccessor.BeyondSettings = new BeyondSettings { BaseUrl = server.Url.TrimEnd('/'), ApiKey = "bt-key" };
                    BeyondConnSyncProperties props = new BeyondConnSyncProperties { CredentialsId = Program.Credential("Password Safe sign-in", "svc", "bt-pw"), Mapping = BeyondFieldMapping.NameName, DeleteOption = SyncOptions.SyncDeleteOptions.Delete };
                    BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Systems", NodeRolePropertyIds.Sync_ConnectionFolder_Beyond, props);
                    Program.Role(folder.ItemId, NodeRoleIds.Sync_Beyond);
                    // reopened and closed with OK, the page shows and keeps its credential
                    Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_ConnectionFolder_Beyond, page => Assert.Equal("Password Safe sign-in", MainWindow.Field<PopupContainerEdit>(page, "popupContainerEditCreds").Text));
                    Assert.Equal(1, CommandLineSync(folder.ItemId));
                    Assert.Equal(new[] { "dc01" }, Program.Below(folder.ItemId));

                    // the system has two accounts: the connection asks which one signs in (the first is taken)
                    MainWindow.WhenShown<PlugInBeyond.Dialogs.SelectAccountForConnect>(dialog => dialog.DialogResult = System.Windows.Forms.DialogResult.OK);
                    ConnectionParameter connParams = StandardItemHelper.GetConnection(DataAccessor.BaseItemGetChilds(folder.ItemId).Single().ItemId, false);
                    using (new MessageBoxes())
                        ConnectionManagerAccessor.ConnectionManager.Connect(connParams, new ConnectionOptions(), null);
                    Assert.Equal("psm.example", connParams.ConnectionProperties.Destination);
                    Assert.Equal(4489, connParams.Port);
                    var session = Assert.Single(server.Data["Requests"]);
                    Assert.Equal("rdp", (string)session["AccessType"]);
                    Assert.Equal("rdpfile", (string)session["SessionType"]);
                    Assert.Equal(1, (int)session["AccountId"]);
                    Assert.Equal("root@dc01", connParams.CustomCredsUserName);

                    // a system of an SSH platform gets an SSH session with the server's command (no SSH client is there)
                    BeyondConfigDataAccessor.BeyondSettings = new BeyondSettings { BaseUrl = server.Url.TrimEnd('/'), ApiKey = "bt-key", PlatformIdsSSH = "2" };
                    server.Seed(Data("bt-key", Account(1, "root", "", "pw1"), new { AccountId = 3, SystemId = 20, SystemName = "web01", AccountName = "admin", DomainName = "", PlatformID = 2, UserPrincipalName = "", SAMAccountName = "", Description = "", Password = "pw3" }));
                    Assert.Equal(1, CommandLineSync(folder.ItemId));
                    connParams = StandardItemHelper.GetConnection(DataAccessor.BaseItemGetChilds(folder.ItemId).Single(child => child.Text == "web01").ItemId, false);
                    using (new MessageBoxes())
                        ConnectionManagerAccessor.ConnectionManager.Connect(connParams, new ConnectionOptions(), null);
                    Assert.Equal(ConnectionProtocols.SSH, connParams.Protocol);
                    Assert.Equal("ssh", (string)server.Data["Requests"].Last()["SessionType"]);
                    Assert.Equal((string)server.Data["Requests"].Last()["Ticket"] + "@psm.example -P 4489", connParams.SpecialParameters["SSH-Beyond-Command"]);
                });
            }
        }

        [Fact]
        public void TheSettingsPageIsSavedAndReadBack()
        {
            Program.Open("beyond-settings", desktop =>
            {
                Program.OnPage(desktop, Guid.Empty, NodeRolePropertyIds.EnvironmentSettings_Beyond, page =>
                {
                    MainWindow.Field<TextEdit>(page, "textEditBaseUrl").Text = "https://pws.example";
                    MainWindow.Field<TextEdit>(page, "textEditApiKey").Text = "bt-key";
                    MainWindow.Field<TextEdit>(page, "textEditReadLimit").Text = "50";
                });
            });
            MainWindow.Restart(desktop =>
            {
                BeyondSettings settings = BeyondConfigDataAccessor.BeyondSettings;
                Assert.Equal("https://pws.example", settings.BaseUrl);
                Assert.Equal("bt-key", settings.ApiKey);
                Assert.Equal(50, settings.ReadLimit);
            });
        }

        [Fact]
        public void AWrongKeyOrNoServerIsReportedAndLeavesTheCredentialsAndTheRightKeyWorksAgain()
        {
            string output = Path.GetTempFileName();
            using (PasswordServer server = new PasswordServer("BeyondTrustServer", Data("bt-key", Account(1, "root", "", "pw1"))))
            {
                Program.Open("beyond-errors", desktop =>
                {
                    BaseItem folder = SyncFolder(server, "bt-key", BeyondSyncType.CredStore);
                    Assert.Equal(1, CommandLineSync(folder.ItemId));

                    server.Seed(Data("other-key", Account(1, "root", "", "pw2")));
                    Assert.Equal(-100, CommandLineSync(folder.ItemId, output));
                    Assert.Contains("Error reading accounts from Beyond", File.ReadAllText(output));
                    Assert.Equal("pw1", Program.Password(Program.CredentialBelow(folder.ItemId, "root")));

                    BeyondConfigDataAccessor.BeyondSettings = new BeyondSettings { BaseUrl = server.Url.TrimEnd('/'), ApiKey = "other-key" };
                    Assert.Equal(1, CommandLineSync(folder.ItemId));
                    Assert.Equal("pw2", Program.Password(Program.CredentialBelow(folder.ItemId, "root")));

                    server.Dispose();
                    Assert.Equal(-100, CommandLineSync(folder.ItemId, output));
                    Assert.Equal(new[] { "root" }, Program.Below(folder.ItemId));
                });
            }
        }
    }
}
