using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminConsole.Tests;
using DevExpress.XtraEditors;
using PlugInRDP.Controls;
using PlugInRDP.RDPControl;
using PlugInRPort.DataObjects;
using Xunit;

namespace PasswordServers.Tests
{
    /// <summary>
    /// PlugInRPort against the RPort stand-in (stubs/RPortServer).
    /// </summary>
    public class RPortTests
    {
        private static object Data(params object[] clients)
        {
            return new { Users = new { admin = "rport-pw" }, Clients = clients, Tunnels = new object[0] };
        }

        private static object Client(string id, string name, string hostname, string kernel)
        {
            return new { id, name, hostname, os_kernel = kernel };
        }

        private static BaseItem RPortFolder(PasswordServer server, string password, string url = null)
        {
            RPortFolderProperties props = new RPortFolderProperties { Url = url ?? server.Url, CredentialsId = Program.Credential("RPort sign-in", "admin", password), DeleteOption = SyncOptions.SyncDeleteOptions.Delete };
            BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "RPort", NodeRolePropertyIds.RPort_ConnectionFolder, props);
            Program.Role(folder.ItemId, NodeRoleIds.RPort);
            return folder;
        }

        private static ConnectionProperties Connection(BaseItem folder, string name)
        {
            return StandardItemHelper.GetConnectionOnlyWithConnectionProps(DataAccessor.BaseItemGetChilds(folder.ItemId).Single(child => child.Text == name).ItemId).ConnectionProperties;
        }

        [Fact]
        public void SyncNowOnThePageAndTheCommandLineFollowTheServer()
        {
            using (PasswordServer server = new PasswordServer("RPortServer", Data(Client("c1", "web01", "web01.lan", "Linux 6.1"), Client("c2", "dc01", "dc01.lan", "Windows Server 2022"))))
            {
                Program.Open("rport-sync", desktop =>
                {
                    Program.BehindLicenceCheck();
                    BaseItem folder = RPortFolder(server, "rport-pw");
                    Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.RPort_ConnectionFolder, page =>
                    {
                        MainWindow.AnswerMessageBox(DialogResult.Yes);
                        MainWindow.Field<SimpleButton>(page, "simpleButtonSync").PerformClick();
                        for (int i = 0; i < 100 && DataAccessor.BaseItemGetChilds(folder.ItemId).Count < 2; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
                    });
                    Assert.Equal(new[] { "dc01", "web01" }, Program.Below(folder.ItemId));
                    Assert.Equal("web01.lan", Connection(folder, "web01").Destination);
                    Assert.Equal(ConnectionProtocols.SSH, Connection(folder, "web01").Protocol);
                    Assert.Equal(ConnectionProtocols.RDP, Connection(folder, "dc01").Protocol);

                    server.Seed(Data(Client("c1", "web01", "web01.example", "Linux 6.1"), Client("c3", "db01", "db01.lan", "Linux 6.1")));
                    Assert.Equal(1, Program.CommandLineSync("RPort", folder.ItemId));
                    Assert.Equal(new[] { "db01", "web01" }, Program.Below(folder.ItemId));
                    Assert.Equal("web01.example", Connection(folder, "web01").Destination);
                });
            }
        }

        [Fact]
        public void ASyncOfAllFoldersSyncsTheRPortFoldersAndNoOther()
        {
            string output = System.IO.Path.GetTempFileName();
            using (PasswordServer server = new PasswordServer("RPortServer", Data(Client("c1", "web01", "web01.lan", "Linux 6.1"))))
            {
                Program.Open("rport-sync-all", desktop =>
                {
                    BaseItem folder = RPortFolder(server, "rport-pw");
                    MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Systems", NodeRolePropertyIds.Sync_ConnectionFolder_Beyond, new PlugInBeyond.DataObjects.BeyondConnSyncProperties());
                    Assert.Equal(1, Program.CommandLineSync("RPort", Guid.Empty, output));
                    Assert.Equal(new[] { "web01" }, Program.Below(folder.ItemId));
                    Assert.Equal(string.Empty, System.IO.File.ReadAllText(output));
                });
            }
        }

        [Fact]
        public void AServerBelowAPathIsSyncedFromItsAddressWithoutATrailingSlash()
        {
            using (PasswordServer server = new PasswordServer("RPortServer", Data(Client("c1", "web01", "web01.lan", "Linux 6.1")), "rport"))
            {
                Program.Open("rport-path", desktop =>
                {
                    BaseItem folder = RPortFolder(server, "rport-pw", server.Url + "rport");
                    Assert.Equal(1, Program.CommandLineSync("RPort", folder.ItemId));
                    Assert.Equal(new[] { "web01" }, Program.Below(folder.ItemId));
                });
            }
        }

        [Fact]
        public void AConnectionReachesItsClientThroughATunnelThatIsRemovedWhenItFailsToStart()
        {
            // dc01's RDP port is a local listener
            TcpListener dc01Rdp = new TcpListener(IPAddress.Loopback, 0);
            dc01Rdp.Start();
            object dc01 = new { id = "c2", name = "dc01", hostname = "localhost", os_kernel = "Windows Server 2022", ports = new Dictionary<string, int> { ["3389"] = ((IPEndPoint)dc01Rdp.LocalEndpoint).Port } };
            using (PasswordServer server = new PasswordServer("RPortServer", Data(Client("c1", "web01", "web01.lan", "Linux 6.1"), dc01)))
            {
                Program.Open("rport-connect", desktop =>
                {
                    BaseItem folder = RPortFolder(server, "rport-pw");
                    Assert.Equal(1, Program.CommandLineSync("RPort", folder.ItemId));

                    // the client gets the tunnel's port on the RPort server's host; no SSH client is there,
                    // so the connection fails to start and the tunnel is removed
                    ConnectionParameter connParams = StandardItemHelper.GetConnection(DataAccessor.BaseItemGetChilds(folder.ItemId).Single(child => child.Text == "web01").ItemId, false);
                    using (MessageBoxes boxes = new MessageBoxes())
                    {
                        ConnectionManagerAccessor.ConnectionManager.Connect(connParams, new ConnectionOptions(), null);
                        Assert.Contains("could not be started", Assert.Single(boxes.Texts));
                    }
                    Assert.Equal("127.0.0.1", connParams.ConnectionProperties.Destination);
                    Assert.Empty(server.Data["Tunnels"]);

                    // the RDP client connects through the tunnel to dc01
                    connParams = StandardItemHelper.GetConnection(DataAccessor.BaseItemGetChilds(folder.ItemId).Single(child => child.Text == "dc01").ItemId, false);
                    Assert.True(ConnectionManagerAccessor.ConnectionManager.Connect(connParams, new ConnectionOptions(), out IConnectionDocument connDoc, null));
                    Assert.Equal((int)server.Data["Tunnels"].Single()["lport"], connParams.Port);
                    RdpControl rdp = ((RdpClientControl)connDoc.ClientControl).RdpControl;
                    for (int i = 0; i < 100 && !(rdp.IsConnected && dc01Rdp.Pending()); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
                    Assert.True(rdp.IsConnected);
                    Assert.True(dc01Rdp.Pending());
                });
            }
            dc01Rdp.Stop();
        }

        [Fact]
        public void ASignInThatAsksForItsPasswordOpensAndRemovesTheTunnelWithThePasswordTypedIn()
        {
            using (PasswordServer server = new PasswordServer("RPortServer", Data(Client("c1", "web01", "web01.lan", "Linux 6.1"))))
            {
                Program.Open("rport-prompt", desktop =>
                {
                    BaseItem folder = RPortFolder(server, "rport-pw");
                    Assert.Equal(1, Program.CommandLineSync("RPort", folder.ItemId));
                    // the sign-in asks for its password from now on; the one it kept is out of date
                    IBaseItem signIn = DataAccessor.BaseItemGetChilds(ConnectionManager.ID_CREDENTIALS_ROOT).Single(child => child.Text == "RPort sign-in");
                    DataAccessor.PropertiesSet(signIn, new PropertiesItemData { PropertiesId = NodeRolePropertyIds.CredentialProperties, XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(CredentialsProperties),
                        new CredentialsProperties { Username = "admin", Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword("old-pw"), AlwaysPromptForPassword = true }) });

                    MainWindow.WhenShown<CloudAdminCommon.Dialogs.PasswordDialog>(dialog =>
                    {
                        MainWindow.Field<TextEdit>(dialog, "m_Password").Text = "rport-pw";
                        MainWindow.Field<SimpleButton>(dialog, "m_ButtonOK").PerformClick();
                    });
                    ConnectionParameter connParams = StandardItemHelper.GetConnection(DataAccessor.BaseItemGetChilds(folder.ItemId).Single().ItemId, false);
                    using (new MessageBoxes())
                        ConnectionManagerAccessor.ConnectionManager.Connect(connParams, new ConnectionOptions(), null);
                    Assert.Equal("127.0.0.1", connParams.ConnectionProperties.Destination);
                    Assert.Empty(server.Data["Tunnels"]);
                });
            }
        }

        [Fact]
        public void TheFolderPageIsSavedAndReadBack()
        {
            Guid folderId = Guid.Empty, credentialId = Guid.Empty;
            Program.Open("rport-page", desktop =>
            {
                credentialId = Program.Credential("RPort sign-in", "admin", "rport-pw");
                BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "RPort", NodeRolePropertyIds.RPort_ConnectionFolder, new RPortFolderProperties { CredentialsId = credentialId });
                Program.Role(folder.ItemId, NodeRoleIds.RPort);
                folderId = folder.ItemId;
                Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.RPort_ConnectionFolder, page =>
                {
                    MainWindow.Field<TextEdit>(page, "textEditUrl").Text = "https://rport.example/";
                    MainWindow.Field<TextEdit>(page, "textEditCustomClientId").Text = "c9";
                    MainWindow.Field<CheckEdit>(page, "checkEditIgnoreDestinationStructure").Checked = true;
                });
            });
            MainWindow.Restart(desktop =>
            {
                RPortFolderProperties props = (RPortFolderProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(
                    DataAccessor.PropertiesItemGet(DataAccessor.BaseItemGet(folderId), NodeTypeIds.FolderConnections), typeof(RPortFolderProperties));
                Assert.Equal("https://rport.example/", props.Url);
                Assert.Equal("c9", props.CustomClientId);
                Assert.True(props.IgnoreDestination);
                Assert.Equal(credentialId, props.CredentialsId);
            });
        }

        [Fact]
        public void AWrongPasswordOrNoServerLeavesTheSyncedConnections()
        {
            using (PasswordServer server = new PasswordServer("RPortServer", Data(Client("c1", "web01", "web01.lan", "Linux 6.1"))))
            {
                Program.Open("rport-errors", desktop =>
                {
                    BaseItem folder = RPortFolder(server, "rport-pw");
                    Assert.Equal(1, Program.CommandLineSync("RPort", folder.ItemId));

                    server.Seed(new { Users = new { admin = "changed" }, Clients = new object[0] });
                    Assert.Equal(-100, Program.CommandLineSync("RPort", folder.ItemId));
                    server.Dispose();
                    Assert.Equal(-100, Program.CommandLineSync("RPort", folder.ItemId));
                    Assert.Equal(new[] { "web01" }, Program.Below(folder.ItemId));
                });
            }
        }

        [Fact]
        public void AFailedClientListLeavesTheSyncedConnections()
        {
            using (PasswordServer server = new PasswordServer("RPortServer", Data(Client("c1", "web01", "web01.lan", "Linux 6.1"))))
            {
                Program.Open("rport-list-error", desktop =>
                {
                    BaseItem folder = RPortFolder(server, "rport-pw");
                    Assert.Equal(1, Program.CommandLineSync("RPort", folder.ItemId));

                    // the log-in passes, the client list answers with a server error
                    server.Seed(new { Users = new { admin = "rport-pw" } });
                    Assert.Equal(-100, Program.CommandLineSync("RPort", folder.ItemId));
                    Assert.Equal(new[] { "web01" }, Program.Below(folder.ItemId));
                });
            }
        }
    }
}
