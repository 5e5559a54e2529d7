/*
 * Tests the password-server sync folder from start to finish. Each test seeds a JSON file with
 * Data, starts the server process on that file through Server, and adds a login credential plus a
 * sync folder aimed at the server's URL with Folder. It then syncs from the page button or the
 * command line and checks the credentials that result. Data always runs before the Server is
 * started. The command-line test rewrites the file while the same process keeps running and
 * expects its next sync to see the change. Disposing Server kills the process, so code after the
 * using block finds nothing listening on that port.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminConsole.Tests;
using CommonHelper.License;
using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using PlugInTeamPassword.DataObjects;
using prileno.vSIT2;
using Xunit;

namespace SyncPlugIns.Tests
{
    /// <summary>
    /// TeamPassword sync folders against the server stand-in (stubs/TeamPasswordServer) on
    /// 127.0.0.1, started for each test on a free port with data seeded here.
    /// </summary>
    public class TeamPasswordTests
    {
        /// <summary>
        /// Owns one server process for the length of a using block. The constructor returns only
        /// after the process has printed its ready line, so every call made inside the block finds
        /// it listening.
        /// </summary>
        private sealed class Server : IDisposable
        {
            private readonly Process m_Process;
            public readonly string Url;

            public Server(string dataFile)
            {
                // Port 0 makes the OS pick a free loopback port. The listener is stopped at once
                // so the child process can bind the same number.
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                int port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                string exe = Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "TeamPasswordServer.exe");
                // The arguments are the port and the quoted data file path, so a path with spaces
                // stays one argument. Output is redirected, which requires UseShellExecute false,
                // so the next line can read the ready signal.
                m_Process = Process.Start(new ProcessStartInfo(exe, port + " \"" + dataFile + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
                // Blocks until the first output line arrives. Any other text, or null if the
                // process exits first, fails the test before a URL is handed out.
                Assert.Equal("listening", m_Process.StandardOutput.ReadLine());
                // Built from the same port the process was given; this is the API base path the
                // sync folder stores.
                Url = "http://127.0.0.1:" + port + "/index.php/api/v5";
            }

            public void Dispose()
            {
                // Kill is followed by WaitForExit, so the process has ended before the next test
                // rewrites the data file or reuses a port.
                m_Process.Kill();
                m_Process.WaitForExit();
                m_Process.Dispose();
            }
        }

        /// <summary>
        /// Every test writes this one file, so each Data call replaces the previous seed
        /// completely.
        /// </summary>
        private static string DataFile { get { return Path.Combine(MainWindow.Folder, "teampassword.json"); } }

        /// <summary>
        /// Seeds the server: user "admin", project "Servers" with sub-project "Linux", and the
        /// passwords (name, password, project id or 0); 25 more in "Bulk" fill a second page.
        /// </summary>
        private static void Data(params object[] passwords)
        {
            // Arguments come in triples of name, password and project id. Ids are given 1, 2, 3 in
            // call order. Each username is the name prefixed with CORP and a backslash, which the
            // connect test expects back as Domain CORP. A trailing one or two arguments throw at
            // passwords[i + 1] or [i + 2].
            JArray list = new JArray();
            for (int i = 0; i < passwords.Length; i += 3)
                list.Add(new JObject { ["id"] = list.Count + 1, ["name"] = (string)passwords[i], ["password"] = (string)passwords[i + 1], ["project_id"] = (int)passwords[i + 2], ["username"] = @"CORP\" + passwords[i] });
            // The bulk entries take ids 100 to 124, clear of the seeded ids while fewer than 100
            // triples are given. With two seeded passwords the server holds 27, which the first
            // test counts.
            for (int i = 0; i < 25; i++)
                list.Add(new JObject { ["id"] = 100 + i, ["name"] = "bulk" + i, ["password"] = "b" + i, ["project_id"] = 3, ["username"] = "bulk" });
            // Projects form a small tree: Linux (2) sits below Servers (1), and Bulk (3) is at the
            // top with parent 0. A seeded project id of 0 matches none of them.
            JObject data = new JObject { ["users"] = new JArray(new JObject { ["username"] = "admin", ["password"] = "admin-pw" }),
                ["projects"] = new JArray(new JObject { ["id"] = 1, ["name"] = "Servers", ["parent_id"] = 0 }, new JObject { ["id"] = 2, ["name"] = "Linux", ["parent_id"] = 1 }, new JObject { ["id"] = 3, ["name"] = "Bulk", ["parent_id"] = 0 }),
                ["passwords"] = list };
            File.WriteAllText(DataFile, data.ToString());
        }

        private static BaseItem Folder(string url, string password, int syncType)
        {
            // The login is its own credential under the credentials root, and the folder refers to
            // it by ItemId. Its password is stored in the form SetClearTextPassword returns.
            BaseItem login = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "TeamPassword login", NodeRolePropertyIds.CredentialProperties, new CredentialsProperties { Username = "admin", Password = vSecureIT2.SetClearTextPassword(password) });
            // DeleteOption Delete is set because the command-line test expects a later sync to
            // remove credentials the server no longer lists.
            TeamPasswordSyncProperties properties = new TeamPasswordSyncProperties { Url = url, CredentialsId = login.ItemId, SyncType = syncType, DeleteOption = SyncOptions.SyncDeleteOptions.Delete };
            return SyncPage.AddFolder(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, NodeRoleIds.CredFolder_TeamPassword, "TeamPassword", NodeRolePropertyIds.Sync_CredFolder_TeamPassword, properties);
        }

        private static int Credentials(Guid folderId)
        {
            // Counts credential items at any depth below the folder and skips the project folders.
            // 27 means both seeded passwords plus the 25 bulk ones.
            return DataAccessor.BaseItemGetAllChilds(folderId).FindAll(child => child.NodeTypeId == NodeTypeIds.Credential).Count;
        }

        [Fact]
        public void SynchronizeNowFillsTheFolderFromTheServerBehindTheFreewareCheck()
        {
            SyncPage.Open("teampassword-page", desktop =>
            {
                Data("root", "pw1", 2, "mail", "pw2", 0);
                using (Server server = new Server(DataFile))
                {
                    BaseItem folder = Folder(server.Url, "admin-pw", (int)SyncOptions.SyncTypes.Import);

                    // Under a freeware licence the click only shows the not-allowed text, and the
                    // folder stays empty.
                    SyncPage.Licence(ProductType.Freeware);
                    Assert.Contains(SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_TeamPassword, "simpleButtonSync"), text => text.Contains(CloudAdminResources.Resources.Sync_Freeware_NotAllowed));
                    Assert.Empty(SyncPage.Below(folder.ItemId));

                    // The same click with an enterprise licence imports all 27. root lands in the
                    // Linux folder because it was seeded with project id 2.
                    SyncPage.Licence(ProductType.Enterprise);
                    SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_TeamPassword, "simpleButtonSync");
                    Assert.Equal(27, Credentials(folder.ItemId));
                    Assert.Equal("Linux", DataAccessor.BaseItemGet(DataAccessor.BaseItemGetAllChilds(folder.ItemId).Find(child => child.Text == "root").ParentItemId).Text);
                    Assert.Equal("pw1", SyncPage.Password(folder.ItemId, "root"));
                    Assert.Equal("b24", SyncPage.Password(folder.ItemId, "bulk24"));
                    // A completed sync moves LastSync away from DateTime.MinValue.
                    Assert.NotEqual(DateTime.MinValue, SyncPage.Stored<TeamPasswordSyncProperties>(folder.ItemId).LastSync);
                }
            });
        }

        [Fact]
        public void CommandLineSyncUpdatesChangedAndDeletesRemovedPasswords()
        {
            SyncPage.Open("teampassword-cmd", desktop =>
            {
                Data("root", "pw1", 1, "backup", "pw2", 1);
                using (Server server = new Server(DataFile))
                {
                    BaseItem folder = Folder(server.Url, "admin-pw", (int)SyncOptions.SyncTypes.Import);
                    // CommandLine returns 1 after a successful run.
                    Assert.Equal(1, SyncPage.CommandLine("TeamPassword", folder.ItemId, null));
                    Assert.Equal("pw2", SyncPage.Password(folder.ItemId, "backup"));

                    // Rewrites the seed while the server keeps running: root's password changes,
                    // backup is gone and web is new. The second run must update, delete and add to
                    // match.
                    Data("root", "pw1-new", 1, "web", "pw3", 1);
                    Assert.Equal(1, SyncPage.CommandLine("TeamPassword", folder.ItemId, null));
                    Assert.DoesNotContain("backup", SyncPage.Below(folder.ItemId));
                    Assert.Contains("web", SyncPage.Below(folder.ItemId));
                    Assert.Equal("pw1-new", SyncPage.Password(folder.ItemId, "root"));
                }
            });
        }

        [Fact]
        public void AnExternalCredentialIsReadFromTheServerWhenItConnects()
        {
            SyncPage.Open("teampassword-connect", desktop =>
            {
                Data("root", "pw1", 0);
                using (Server server = new Server(DataFile))
                {
                    // External sync type: the command-line run creates the item, but the asserts
                    // show the password itself is not copied in.
                    BaseItem folder = Folder(server.Url, "admin-pw", (int)SyncOptions.SyncTypes.External);
                    Assert.Equal(1, SyncPage.CommandLine("TeamPassword", folder.ItemId, null));
                    // The stored password is empty. ConnectWith fetches it from the server at
                    // connect time and splits the CORP prefix of the seeded username into Domain.
                    Assert.Equal(string.Empty, SyncPage.Password(folder.ItemId, "root"));

                    CredentialsProperties resolved = SyncPage.ConnectWith(folder.ItemId, "root");
                    Assert.Equal("pw1", vSecureIT2.GetClearTextPassword(resolved.Password));
                    Assert.Equal("root", resolved.Username);
                    Assert.Equal("CORP", resolved.Domain);
                }
            });
        }

        [Fact]
        public void TheApiUrlSetOnThePageIsSavedAndReadBack()
        {
            SyncPage.Open("teampassword-settings", desktop =>
            {
                // No server is started here. The URL begins empty, and only the page field and its
                // storage are exercised.
                BaseItem folder = Folder(string.Empty, "admin-pw", (int)SyncOptions.SyncTypes.Import);
                SyncPage.Open(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_TeamPassword, page => MainWindow.Field<TextEdit>(page, "textEditApiUrl").Text = "http://127.0.0.1:8443/index.php/api/v5");
                // Reopening the page shows the value typed before, and the stored properties hold
                // the same URL.
                SyncPage.Open(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_TeamPassword, page => Assert.Equal("http://127.0.0.1:8443/index.php/api/v5", MainWindow.Field<TextEdit>(page, "textEditApiUrl").Text), false);
                Assert.Equal("http://127.0.0.1:8443/index.php/api/v5", SyncPage.Stored<TeamPasswordSyncProperties>(folder.ItemId).Url);
            });
        }

        [Fact]
        public void AWrongPasswordOrAnUnreachableServerIsReportedAndDeletesNothing()
        {
            SyncPage.Open("teampassword-errors", desktop =>
            {
                // The enterprise licence is set first, so the failures below come from the server
                // and not from the freeware check.
                SyncPage.Licence(ProductType.Enterprise);
                Data("root", "pw1", 0);
                string url;
                using (Server server = new Server(DataFile))
                {
                    url = server.Url;
                    // With a wrong password the server's answer contains 401. The credential kept,
                    // added by hand, survives even though DeleteOption is Delete.
                    BaseItem folder = Folder(url, "wrong", (int)SyncOptions.SyncTypes.Import);
                    MainWindow.AddItem(folder.ItemId, NodeTypeIds.Credential, "kept");
                    Assert.Contains(SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_TeamPassword, "simpleButtonSync"), text => text.Contains("401"));
                    Assert.Equal(new[] { "kept" }, SyncPage.Below(folder.ItemId));
                }
                // Created after the using block, so url points at a port whose process has been
                // killed. The page shows the read error and the command line returns -100 where
                // success returns 1, and kept stays in place.
                BaseItem unreachable = Folder(url, "admin-pw", (int)SyncOptions.SyncTypes.Import);
                MainWindow.AddItem(unreachable.ItemId, NodeTypeIds.Credential, "kept");
                Assert.Contains(SyncPage.Click(desktop, unreachable.ItemId, NodeRolePropertyIds.Sync_CredFolder_TeamPassword, "simpleButtonSync"), text => text.Contains("Error reading from the TeamPassword server"));
                Assert.Equal(-100, SyncPage.CommandLine("TeamPassword", unreachable.ItemId, null));
                Assert.Equal(new[] { "kept" }, SyncPage.Below(unreachable.ItemId));
            });
        }
    }
}
