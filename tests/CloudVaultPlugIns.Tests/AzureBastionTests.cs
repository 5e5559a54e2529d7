using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminConsole.Tests;
using PasswordServers.Tests;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using PlugInAzure.DataObjects;
using PlugInRDP.Controls;
using PlugInRDP.RDPControl;
using Xunit;

namespace CloudVaultPlugIns.Tests
{
    /// <summary>
    /// Bastion sync folders of PlugInAzure through the "az" stand-in (stubs/AzureCli) on a
    /// subscription seeded in the test's folder; the VM is a local echo server.
    /// </summary>
    public class AzureBastionTests
    {
        private const string VmId = "/subscriptions/sub-1/resourceGroups/rg-web/providers/Microsoft.Compute/virtualMachines/web01";

        /// <summary>Puts "az" on the PATH (or takes it off) and seeds the subscription.</summary>
        private static void Subscription(bool azInstalled, int vmRdpPort)
        {
            // in a folder of its own: the test's folder is the current one, where a program is looked for first
            string tests = Path.GetDirectoryName(typeof(AzureBastionTests).Assembly.Location), cli = Path.Combine(tests, "azure-cli");
            Directory.CreateDirectory(cli);
            File.Copy(Path.Combine(tests, "az.exe"), Path.Combine(cli, "az"), true);
            File.Copy(Path.Combine(tests, "Newtonsoft.Json.dll"), Path.Combine(cli, "Newtonsoft.Json.dll"), true);
            Process.Start("chmod", "+x \"" + Path.Combine(cli, "az") + "\"").WaitForExit();
            string path = string.Join(":", Environment.GetEnvironmentVariable("PATH").Split(':').Where(directory => directory != cli));
            Environment.SetEnvironmentVariable("PATH", azInstalled ? cli + ":" + path : path);
            Environment.SetEnvironmentVariable("AZURE_CONFIG_DIR", MainWindow.Folder);
            File.WriteAllText(Path.Combine(MainWindow.Folder, "azure.json"), JsonConvert.SerializeObject(new
            {
                TenantId = "tenant-1",
                Users = new Dictionary<string, string> { ["ops@example.com"] = "az-pw" },
                Subscription = new { id = "sub-1", name = "Production" },
                Bastions = new[] { new { name = "bastion-1", resourceGroup = "rg-web" } },
                VirtualMachines = new[] { new { name = "web01", resourceGroup = "rg-web", id = VmId, address = "127.0.0.1", ports = new Dictionary<string, int> { ["3389"] = vmRdpPort } } }
            }));
        }

        private static BaseItem BastionFolder(string password)
        {
            BastionSyncProperties props = new BastionSyncProperties { BastionName = "bastion-1", AuthType = BastionSyncProperties.AuthTypes.UsernamePwd, CredentialsId = Program.Credential("Azure sign-in", "ops@example.com", password), WaitForTunnel = 1, DeleteOption = SyncOptions.SyncDeleteOptions.Delete };
            BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Bastion", NodeRolePropertyIds.Sync_Folder_Bastion, props);
            Program.Role(folder.ItemId, NodeRoleIds.Sync_Bastion);
            return folder;
        }

        private static void SyncNow(CloudAdminConsole.Desktop desktop, BaseItem folder)
        {
            using (new MessageBoxes(DialogResult.Yes))
                Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_Folder_Bastion, page => MainWindow.Field<SimpleButton>(page, "simpleButtonSync").PerformClick());
        }

        [Fact]
        public void TheBastionSyncListsTheVmsAndAConnectionRunsThroughTheTunnel()
        {
            TcpListener vm = new TcpListener(IPAddress.Loopback, 0);
            vm.Start();
            Program.Open("azure-bastion", desktop =>
            {
                Subscription(true, ((IPEndPoint)vm.LocalEndpoint).Port);
                Program.BehindLicenceCheck();
                BaseItem folder = BastionFolder("az-pw");
                // the sync asks for a signed-in CLI first, as after "az login" on this machine
                Process.Start(new ProcessStartInfo("az", "login --username ops@example.com --password az-pw") { UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
                SyncNow(desktop, folder);
                CloudAdminAPI.Interfaces.IBaseItem web01 = DataAccessor.BaseItemGetAllChilds(folder.ItemId).Single(child => child.Text == "web01");
                Assert.Equal(VmId, web01.ExternalId);

                // the connection's Bastion page is stored from its properties, then it connects
                Program.OnPage(desktop, web01.ItemId, NodeRolePropertyIds.Sync_Bastion_Object, page => { });
                ConnectionParameter connParams = StandardItemHelper.GetConnection(web01.ItemId, false);
                Assert.True(ConnectionManagerAccessor.ConnectionManager.Connect(connParams, new ConnectionOptions(), out IConnectionDocument connDoc, null));
                Assert.Equal("localhost", connParams.ConnectionProperties.Destination);
                Assert.True(connParams.CustomPort >= 3390);
                // the RDP client reaches the VM through the tunnel
                RdpControl rdp = ((RdpClientControl)connDoc.ClientControl).RdpControl;
                for (int i = 0; i < 100 && !(rdp.IsConnected && vm.Pending()); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
                Assert.True(rdp.IsConnected);
                Assert.True(vm.Pending());

                // disconnected, the connection closes and its tunnel is stopped
                ConnectionManagerAccessor.ConnectionManager.Disconnect(connDoc);
                for (int i = 0; i < 100 && ConnectionManagerAccessor.ConnectionManager.HasOpenedConnection(false); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
                Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", connParams.CustomPort));
            });
            vm.Stop();
        }

        [Fact]
        public void ATunnelThatTheCliRefusesShowsTheCliError()
        {
            Program.Open("azure-bastion-tunnel-error", desktop =>
            {
                Subscription(true, 1);
                Program.BehindLicenceCheck();
                BaseItem folder = BastionFolder("az-pw");
                Process.Start(new ProcessStartInfo("az", "login --username ops@example.com --password az-pw") { UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
                SyncNow(desktop, folder);
                CloudAdminAPI.Interfaces.IBaseItem web01 = DataAccessor.BaseItemGetAllChilds(folder.ItemId).Single(child => child.Text == "web01");
                // the folder names a bastion that the resource group does not have
                Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_Folder_Bastion, page => MainWindow.Field<TextEdit>(page, "textEditBastionName").Text = "bastion-2");
                Program.OnPage(desktop, web01.ItemId, NodeRolePropertyIds.Sync_Bastion_Object, page => { });
                using (MessageBoxes boxes = new MessageBoxes())
                {
                    ConnectionManagerAccessor.ConnectionManager.Connect(StandardItemHelper.GetConnection(web01.ItemId, false), new ConnectionOptions(), out IConnectionDocument connDoc, null);
                    for (int i = 0; i < 50 && !boxes.Texts.Any(text => text.Contains("ERROR:")); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
                    Assert.Contains(boxes.Texts, text => text.Contains("ERROR: The Resource 'Microsoft.Network/bastionHosts/bastion-2' under resource group 'rg-web' was not found."));
                    ConnectionManagerAccessor.ConnectionManager.Disconnect(connDoc);
                }
            });
        }

        [Fact]
        public void WithoutTheAzureCliTheSyncEndsWithItsError()
        {
            Program.Open("azure-bastion-errors", desktop =>
            {
                Program.BehindLicenceCheck();
                BaseItem folder = BastionFolder("az-pw");
                Subscription(false, 1);
                SyncNow(desktop, folder);
                Assert.Empty(Program.Below(folder.ItemId));
                Assert.Contains(MessagesAccessor.Messages.GetAllMessages(), message => message.Header == "Error on executing sync operation" && message.Exception is System.ComponentModel.Win32Exception);
            });
        }
    }
}
