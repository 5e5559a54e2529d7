using System;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminConsole;
using CloudAdminConsole.Tests;
using CloudAdminUI.Dialogs;
using CloudAdminUI.DockControls;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using PlugInRDP.DataObjects;
using Xunit;

namespace PlugInRDP.Tests
{
    /// <summary>The RDP property pages in the properties dialog of a connection.</summary>
    public class PropertyPagesTests
    {
        [Fact]
        public void TheRdpPagesOpenInTheItemsPropertiesAndTheirChangesAreStored()
        {
            Rdp.Open("rdp-pages", desktop =>
            {
                LoadPagesFromPlugIn();
                BaseItem web = Rdp.AddConnection(ConnectionManager.ID_CONNECTIONS_ROOT, "web01", 3389);
                desktop.RefreshTreeLists();
                MainWindow.Select(desktop.NavigationTreeList, web.ItemId);
                string[] shown = null;
                MainWindow.WhenShown<CustomPropertiesDialog>(dialog =>
                {
                    TreeList pageTree = MainWindow.Field<TreeList>(dialog, "treeList1");
                    shown = MainWindow.AllNodes(pageTree.Nodes).Select(node => node.Tag as INodeRoleProperties).Where(properties => properties?.NodeRoleId == NodeRoleIds.RemoteAccessRDP)
                        .Select(properties =>
                        {
                            pageTree.FocusedNode = MainWindow.AllNodes(pageTree.Nodes).First(node => node.Tag == properties);
                            return MainWindow.Field<Panel>(dialog, "panelDetailControl").Controls[0].GetType().Name;
                        }).ToArray();
                    pageTree.FocusedNode = MainWindow.AllNodes(pageTree.Nodes).First(node => (node.Tag as INodeRoleProperties)?.RolePropertiesId == NodeRolePropertyIds.RDP_Connection);
                    Control page = MainWindow.Field<Panel>(dialog, "panelDetailControl").Controls[0];
                    MainWindow.Field<TextEdit>(page, "textEditPort").Text = "3390";
                    MainWindow.Field<SimpleButton>(dialog, "simpleButtonOK").PerformClick();
                });
                MainWindow.Call(MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl"), "MenuItemProperties_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "ConnectionPropertiesControl", "ExperiencePropertiesControl", "LocalResourcesPropertiesControl", "RemoteProgramPropertiesControl", "RDGatewayPropertiesControl", "LogonSendKeysPropertiesControl", "LAPSPropertiesControl" }, shown);
                RDPConnectionProperties stored = (RDPConnectionProperties)PropertiesHelper.GetPropertyObjectFromList(StandardItemHelper.GetConnection(web.ItemId, false).Properties, typeof(RDPConnectionProperties));
                Assert.Equal(3390, stored.Port);
            });
        }

        [Fact]
        public void AnEmptiedPortIsStoredAsZeroInsteadOfFailingTheDialog()
        {
            Rdp.Open("rdp-port", desktop =>
            {
                LoadPagesFromPlugIn();
                BaseItem web = Rdp.AddConnection(ConnectionManager.ID_CONNECTIONS_ROOT, "web01", 3390);
                desktop.RefreshTreeLists();
                // the user clears the port, as the field's mask then holds no value but zero
                Edit(desktop, NodeRolePropertyIds.RDP_Connection, page => MainWindow.Field<TextEdit>(page, "textEditPort").Text = "", web);
                RDPConnectionProperties stored = (RDPConnectionProperties)PropertiesHelper.GetPropertyObjectFromList(StandardItemHelper.GetConnection(web.ItemId, false).Properties, typeof(RDPConnectionProperties));
                Assert.Equal(0, stored.Port);
            });
        }

        /// <summary>The pages are loaded from the plug-in's file (the program looks beside itself, the test runner elsewhere).</summary>
        private static void LoadPagesFromPlugIn()
        {
            foreach (INodeRoleProperties page in NodeRolePropertiesAccessor.GetNodeTypeProperties(NodeTypeIds.Connection).Where(properties => properties.NodeRoleId == NodeRoleIds.RemoteAccessRDP))
                ((NodeRoleProperties)page).PropertyControlAssemblyName = typeof(PlugInRdp.PlugInRdp).Assembly.Location;
        }

        /// <summary>Opens the properties of the connections (all selected) on one page, fills it, and saves.</summary>
        private static void Edit(Desktop desktop, Guid pageId, Action<Control> fill, params BaseItem[] items)
        {
            MainWindow.Select(desktop.NavigationTreeList, items[0].ItemId);
            foreach (BaseItem item in items.Skip(1))
                desktop.NavigationTreeList.SelectNode(TreeListHelper.GetNodeById(desktop.NavigationTreeList.Nodes, item.ItemId));
            MainWindow.WhenShown<CustomPropertiesDialog>(dialog =>
            {
                TreeList pageTree = MainWindow.Field<TreeList>(dialog, "treeList1");
                pageTree.FocusedNode = MainWindow.AllNodes(pageTree.Nodes).First(node => (node.Tag as INodeRoleProperties)?.RolePropertiesId == pageId);
                fill(MainWindow.Field<Panel>(dialog, "panelDetailControl").Controls[0]);
                MainWindow.Field<SimpleButton>(dialog, "simpleButtonOK").PerformClick();
            });
            MainWindow.Call(MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl"), "MenuItemProperties_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void TheMarkedCacheModeLoadBalancerPasswordSendingLapsVersionAndGatewaySharedLoginChangeAllSelectedConnections()
        {
            Rdp.Open("rdp-multi", desktop =>
            {
                LoadPagesFromPlugIn();
                BaseItem web = Rdp.AddConnection(ConnectionManager.ID_CONNECTIONS_ROOT, "web01", 3389, NodeRolePropertyIds.RDP_SendKeys, new RDPLogonProperties());
                BaseItem db = Rdp.AddConnection(ConnectionManager.ID_CONNECTIONS_ROOT, "db01", 3390, NodeRolePropertyIds.RDP_SendKeys, new RDPLogonProperties());
                foreach (BaseItem item in new[] { web, db })
                {
                    Rdp.SetProperties(item, NodeRolePropertyIds.RDP_LAPS, new RDPLAPSProperties { ActivateLAPS = true, Version = 0 });
                    Rdp.SetProperties(item, NodeRolePropertyIds.RDP_Gateway, new RDPGatewayProperties { UseConnectionCredentials = true });
                }
                desktop.RefreshTreeLists();
                Edit(desktop, NodeRolePropertyIds.RDP_Connection, page =>
                {
                    MainWindow.Field<CheckEdit>(page, "checkEdit12").Checked = true;
                    MainWindow.Field<ComboBoxEdit>(page, "comboBoxEditClientProtocolSpec").SelectedIndex = 0;
                    MainWindow.Field<CheckEdit>(page, "checkEdit13").Checked = true;
                    MainWindow.Field<TextEdit>(page, "textEditLoadBalancerInfo").Text = "tsv://MS Terminal Services Plugin.1.Farm";
                }, web, db);
                Edit(desktop, NodeRolePropertyIds.RDP_SendKeys, page =>
                {
                    MainWindow.Field<CheckEdit>(page, "checkEdit2").Checked = true;
                    MainWindow.Field<CheckEdit>(page, "checkEditSendPassword").Checked = true;
                }, web, db);
                Edit(desktop, NodeRolePropertyIds.RDP_LAPS, page =>
                {
                    // only the version is marked: Windows LAPS with Entra ID for both
                    MainWindow.Field<CheckEdit>(page, "checkEdit2").Checked = true;
                    MainWindow.Field<ComboBoxEdit>(page, "comboBoxEditLAPSVersion").SelectedIndex = 2;
                }, web, db);
                Edit(desktop, NodeRolePropertyIds.RDP_Gateway, page =>
                {
                    // only the shared login is marked, and turned off
                    MainWindow.Field<CheckEdit>(page, "checkEdit7").Checked = true;
                    MainWindow.Field<CheckEdit>(page, "checkEditUseSharedCreds").Checked = false;
                    MainWindow.Field<CheckEdit>(page, "checkEditUseConnectionCredentials").Checked = false;
                }, web, db);
                foreach (BaseItem item in new[] { web, db })
                {
                    ConnectionParameter connection = StandardItemHelper.GetConnection(item.ItemId, false);
                    RDPConnectionProperties stored = (RDPConnectionProperties)PropertiesHelper.GetPropertyObjectFromList(connection.Properties, typeof(RDPConnectionProperties));
                    Assert.Equal(RDPConnectionProperties.ClientSpec.FullMode, stored.ClientProtocolSpec);
                    Assert.Equal("tsv://MS Terminal Services Plugin.1.Farm", stored.LoadBalancerInfo);
                    Assert.True(((RDPLogonProperties)PropertiesHelper.GetPropertyObjectFromList(connection.Properties, typeof(RDPLogonProperties))).SendPassword);
                    RDPLAPSProperties laps = (RDPLAPSProperties)PropertiesHelper.GetPropertyObjectFromList(connection.Properties, typeof(RDPLAPSProperties));
                    Assert.Equal(2, laps.Version);
                    Assert.True(laps.ActivateLAPS);
                    RDPGatewayProperties gateway = (RDPGatewayProperties)PropertiesHelper.GetPropertyObjectFromList(connection.Properties, typeof(RDPGatewayProperties));
                    Assert.False(gateway.UseSharedCreds);
                    Assert.True(gateway.UseConnectionCredentials);
                }
            });
        }

        [Fact]
        public void TheResourcesPageKeepsLocationAndSingleSignOnApartFromWebAuthentication()
        {
            Rdp.Open("rdp-resources", desktop =>
            {
                LoadPagesFromPlugIn();
                BaseItem web = Rdp.AddConnection(ConnectionManager.ID_CONNECTIONS_ROOT, "web01", 3389, NodeRolePropertyIds.RDP_Resources,
                    new RDPLocalResourcesProperties { Location = true, AzureAdSso = true, WebAuthn = false });
                desktop.RefreshTreeLists();
                Edit(desktop, NodeRolePropertyIds.RDP_Resources, page =>
                {
                    Assert.True(MainWindow.Field<CheckEdit>(page, "checkEditLocation").Checked);
                    Assert.True(MainWindow.Field<CheckEdit>(page, "checkEditAadSso").Checked);
                    // the user turns on web authentication only
                    MainWindow.Field<CheckEdit>(page, "checkEditWebAuthn").Checked = true;
                }, web);
                RDPLocalResourcesProperties stored = (RDPLocalResourcesProperties)PropertiesHelper.GetPropertyObjectFromList(StandardItemHelper.GetConnection(web.ItemId, false).Properties, typeof(RDPLocalResourcesProperties));
                Assert.True(stored.WebAuthn);
                Assert.True(stored.Location);
                Assert.True(stored.AzureAdSso);
            });
        }
    }
}
