using System;
using System.Linq;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminConsole.Tests;
using CommonHelper.License;
using DevExpress.Utils.Menu;
using PlugInVMware.DataObjects;
using prileno.vSIT2;
using SyncPlugIns.Tests;
using Xunit;

namespace HyperV.Tests
{
    /// <summary>
    /// The Hyper-V jobs of the VMware/Hyper-V plug-in from the main window, on the VMM server of the SCVMM
    /// stand-in: the sync folder, the connections' power menu, and what a wrong account, an unknown server or a
    /// removed machine report.
    /// </summary>
    public class HyperVWindowTests
    {
        private static readonly System.Resources.ResourceManager Strings = new System.Resources.ResourceManager("PlugInVMware.Properties.Resources", typeof(HyperVSyncProperties).Assembly);

        private static BaseItem Folder(string host = "localhost", string password = Scvmm.Password)
        {
            BaseItem login = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "VMM login", NodeRolePropertyIds.CredentialProperties,
                new CredentialsProperties { Domain = "CONTOSO", Username = Scvmm.User, Password = vSecureIT2.SetClearTextPassword(password) });
            HyperVSyncProperties properties = new HyperVSyncProperties { HyperVHost = host, CredId = login.ItemId, SyncType = SyncType.HostAndClusters, DeleteOption = SyncOptions.SyncDeleteOptions.Delete };
            return SyncPage.AddFolder(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, NodeRoleIds.Virtualization_HyperV, "Hyper-V", NodeRolePropertyIds.HyperV_Folder_Sync, properties);
        }

        private static IBaseItem Item(Guid folderId, string name) => DataAccessor.BaseItemGetAllChilds(folderId).Single(child => child.Text == name);

        private static bool Shown(string text) => MessagesAccessor.Messages.GetAllMessages().Any(message => (message.Header + " " + message.Text + " " + message.Details).Contains(text));

        /// <summary>Selects the connection and clicks the item of its Hyper-V menu, answering Yes; returns the boxes' texts.</summary>
        private static string[] Click(CloudAdminConsole.Desktop desktop, IBaseItem item, string caption)
        {
            desktop.RefreshTreeLists();
            MainWindow.Select(desktop.NavigationTreeList, item.ItemId);
            DXSubMenuItem administration = PlugInAccessor.GetExtensionMenuItemsForNode(item, desktop.NavigationTreeList)
                .OfType<DXSubMenuItem>().Single(menu => menu.Caption == Strings.GetString("MenuItem_HyperVAdministration"));
            using (MessageBoxes boxes = new MessageBoxes(System.Windows.Forms.DialogResult.Yes))
            {
                administration.Items.OfType<DXMenuItem>().Single(menuEntry => menuEntry.Caption == Strings.GetString(caption)).PerformClick();
                return boxes.Texts.ToArray();
            }
        }

        [Fact]
        public void SyncMakesTheMachinesConnectionsUnderTheirHostsAndDropsRemovedOnes()
        {
            SyncPage.Open("hyperv-sync", desktop =>
            {
                Scvmm.Seed();
                SyncPage.Licence(ProductType.Enterprise);
                BaseItem folder = Folder();
                SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.HyperV_Folder_Sync, "simpleButtonSync");
                Assert.Equal(new[] { "db01", "hv01.contoso.local", "hv02.contoso.local", "web01" }, SyncPage.Below(folder.ItemId));
                Assert.Equal("hv01.contoso.local", DataAccessor.BaseItemGet(Item(folder.ItemId, "web01").ParentItemId).Text);
                Assert.Equal("hv02.contoso.local", DataAccessor.BaseItemGet(Item(folder.ItemId, "db01").ParentItemId).Text);
                // the machine's page: its server folder, its identifier and the console's
                SyncPage.Open(desktop, Item(folder.ItemId, "web01").ItemId, NodeRolePropertyIds.HyperV_Connection, page =>
                {
                    Assert.Equal("Hyper-V", MainWindow.Field<DevExpress.XtraEditors.TextEdit>(page, "textEditHost").Text);
                    Assert.Equal(Scvmm.Web, MainWindow.Field<DevExpress.XtraEditors.TextEdit>(page, "textEditIdentifier").Text);
                    Assert.Equal(Scvmm.Web, MainWindow.Field<DevExpress.XtraEditors.TextEdit>(page, "textEditConsoleIdentifier").Text);
                }, false);

                Scvmm.Remove(Scvmm.Db);
                Assert.Equal(1, SyncPage.CommandLine("HV", folder.ItemId, null));
                Assert.DoesNotContain("db01", SyncPage.Below(folder.ItemId));
                Assert.Contains("web01", SyncPage.Below(folder.ItemId));
            });
        }

        [Fact]
        public void PowerActionsFromTheMenuChangeTheMachineAndFailuresAreReported()
        {
            SyncPage.Open("hyperv-power", desktop =>
            {
                Scvmm.Seed();
                SyncPage.Licence(ProductType.Enterprise);
                BaseItem folder = Folder();
                Assert.Equal(1, SyncPage.CommandLine("HV", folder.ItemId, null));
                IBaseItem web = Item(folder.ItemId, "web01");
                IBaseItem db = Item(folder.ItemId, "db01");

                string[] boxes = Click(desktop, web, "MenuItem_HyperVStart");
                Assert.Contains(boxes, boxText => boxText.Contains(string.Format(Strings.GetString("EsxAction_AreYouSure"), Strings.GetString("MenuItem_HyperVStart"))));
                Assert.Equal("Running", Scvmm.Status(Scvmm.Web));
                Click(desktop, web, "MenuItem_HyperVShutdown");
                Assert.Equal("PowerOff", Scvmm.Status(Scvmm.Web));
                Click(desktop, web, "MenuItem_HyperVStart");
                Click(desktop, web, "MenuItem_HyperVStop");
                Assert.Equal("PowerOff", Scvmm.Status(Scvmm.Web));
                // the hard reset asks like the other actions
                Assert.Contains(Click(desktop, db, "MenuItem_HyperVReset"), boxText => boxText.Contains(string.Format(Strings.GetString("EsxAction_AreYouSure"), Strings.GetString("MenuItem_HyperVReset"))));
                Assert.Equal("Running", Scvmm.Status(Scvmm.Db));
                Click(desktop, db, "MenuItem_HyperVPause");
                Assert.Equal("Paused", Scvmm.Status(Scvmm.Db));
                Assert.False(Shown(string.Format(Strings.GetString("HyperVActionFailed"), prileno.cysaNex.VEFunctionsResult.ErrorOccurred)));

                // a paused machine cannot be reset: the refusal is shown as the action's result
                Click(desktop, db, "MenuItem_HyperVReset");
                Assert.True(Shown(string.Format(Strings.GetString("HyperVActionFailed"), prileno.cysaNex.VEFunctionsResult.PowerStateFailed)));
                Assert.Equal("Paused", Scvmm.Status(Scvmm.Db));

                Scvmm.Remove(Scvmm.Web);
                Click(desktop, web, "MenuItem_HyperVStart");
                Assert.True(Shown(string.Format(Strings.GetString("ErrorExecutingCommandNotAvailable"), "web01")));
            });
        }

        [Fact]
        public void AWrongAccountOrAnUnknownServerIsReportedAndDeletesNothing()
        {
            SyncPage.Open("hyperv-errors", desktop =>
            {
                Scvmm.Seed();
                SyncPage.Licence(ProductType.Enterprise);
                BaseItem wrong = Folder(password: "wrong");
                MainWindow.AddItem(wrong.ItemId, NodeTypeIds.Connection, "kept");
                Assert.NotEqual(1, SyncPage.CommandLine("HV", wrong.ItemId, null));
                Assert.True(Shown("Access is denied for the user CONTOSO\\vmmadmin"));
                Assert.Equal(new[] { "kept" }, SyncPage.Below(wrong.ItemId));

                BaseItem unknown = Folder(host: "vmm.invalid");
                MainWindow.AddItem(unknown.ItemId, NodeTypeIds.Connection, "kept");
                Assert.NotEqual(1, SyncPage.CommandLine("HV", unknown.ItemId, null));
                Assert.True(Shown("vmm.invalid"));
                Assert.Equal(new[] { "kept" }, SyncPage.Below(unknown.ItemId));
            });
        }
    }
}
