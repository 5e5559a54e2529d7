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
                // the pages are loaded from the plug-in's file (the program looks beside itself, the test runner elsewhere)
                foreach (INodeRoleProperties page in NodeRolePropertiesAccessor.GetNodeTypeProperties(NodeTypeIds.Connection).Where(properties => properties.NodeRoleId == NodeRoleIds.RemoteAccessRDP))
                    ((NodeRoleProperties)page).PropertyControlAssemblyName = typeof(PlugInRdp.PlugInRdp).Assembly.Location;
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
                foreach (INodeRoleProperties page in NodeRolePropertiesAccessor.GetNodeTypeProperties(NodeTypeIds.Connection).Where(properties => properties.NodeRoleId == NodeRoleIds.RemoteAccessRDP))
                    ((NodeRoleProperties)page).PropertyControlAssemblyName = typeof(PlugInRdp.PlugInRdp).Assembly.Location;
                BaseItem web = Rdp.AddConnection(ConnectionManager.ID_CONNECTIONS_ROOT, "web01", 3390);
                desktop.RefreshTreeLists();
                MainWindow.Select(desktop.NavigationTreeList, web.ItemId);
                MainWindow.WhenShown<CustomPropertiesDialog>(dialog =>
                {
                    TreeList pageTree = MainWindow.Field<TreeList>(dialog, "treeList1");
                    pageTree.FocusedNode = MainWindow.AllNodes(pageTree.Nodes).First(node => (node.Tag as INodeRoleProperties)?.RolePropertiesId == NodeRolePropertyIds.RDP_Connection);
                    // the user clears the port, as the field's mask then holds no value but zero
                    MainWindow.Field<TextEdit>(MainWindow.Field<Panel>(dialog, "panelDetailControl").Controls[0], "textEditPort").Text = "";
                    MainWindow.Field<SimpleButton>(dialog, "simpleButtonOK").PerformClick();
                });
                MainWindow.Call(MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl"), "MenuItemProperties_Click", null, EventArgs.Empty);
                RDPConnectionProperties stored = (RDPConnectionProperties)PropertiesHelper.GetPropertyObjectFromList(StandardItemHelper.GetConnection(web.ItemId, false).Properties, typeof(RDPConnectionProperties));
                Assert.Equal(0, stored.Port);
            });
        }

        [Fact]
        public void TheMarkBesideTheLapsVersionChangesTheVersionOfAllSelectedConnections()
        {
            Rdp.Open("rdp-laps-multi", desktop =>
            {
                foreach (INodeRoleProperties page in NodeRolePropertiesAccessor.GetNodeTypeProperties(NodeTypeIds.Connection).Where(properties => properties.NodeRoleId == NodeRoleIds.RemoteAccessRDP))
                    ((NodeRoleProperties)page).PropertyControlAssemblyName = typeof(PlugInRdp.PlugInRdp).Assembly.Location;
                BaseItem web = Rdp.AddConnection(ConnectionManager.ID_CONNECTIONS_ROOT, "web01", 3389, NodeRolePropertyIds.RDP_LAPS, new RDPLAPSProperties { ActivateLAPS = true, Version = 0 });
                BaseItem db = Rdp.AddConnection(ConnectionManager.ID_CONNECTIONS_ROOT, "db01", 3389, NodeRolePropertyIds.RDP_LAPS, new RDPLAPSProperties { ActivateLAPS = true, Version = 0 });
                desktop.RefreshTreeLists();
                MainWindow.Select(desktop.NavigationTreeList, web.ItemId);
                desktop.NavigationTreeList.SelectNode(TreeListHelper.GetNodeById(desktop.NavigationTreeList.Nodes, db.ItemId));
                MainWindow.WhenShown<CustomPropertiesDialog>(dialog =>
                {
                    TreeList pageTree = MainWindow.Field<TreeList>(dialog, "treeList1");
                    pageTree.FocusedNode = MainWindow.AllNodes(pageTree.Nodes).First(node => (node.Tag as INodeRoleProperties)?.RolePropertiesId == NodeRolePropertyIds.RDP_LAPS);
                    Control page = MainWindow.Field<Panel>(dialog, "panelDetailControl").Controls[0];
                    // only the version is marked: Windows LAPS with Entra ID for both
                    MainWindow.Field<CheckEdit>(page, "checkEdit2").Checked = true;
                    MainWindow.Field<ComboBoxEdit>(page, "comboBoxEditLAPSVersion").SelectedIndex = 2;
                    MainWindow.Field<SimpleButton>(dialog, "simpleButtonOK").PerformClick();
                });
                MainWindow.Call(MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl"), "MenuItemProperties_Click", null, EventArgs.Empty);
                foreach (BaseItem item in new[] { web, db })
                {
                    RDPLAPSProperties stored = (RDPLAPSProperties)PropertiesHelper.GetPropertyObjectFromList(StandardItemHelper.GetConnection(item.ItemId, false).Properties, typeof(RDPLAPSProperties));
                    Assert.Equal(2, stored.Version);
                    Assert.True(stored.ActivateLAPS);
                }
            });
        }

        /// <summary>Opens the properties of both connections on one page, marks and fills it, and saves.</summary>
        private static void EditBoth(Desktop desktop, BaseItem first, BaseItem second, Guid pageId, Action<Control> fill)
        {
            MainWindow.Select(desktop.NavigationTreeList, first.ItemId);
            desktop.NavigationTreeList.SelectNode(TreeListHelper.GetNodeById(desktop.NavigationTreeList.Nodes, second.ItemId));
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
        public void TheMarkedCacheModeLoadBalancerAndPasswordSendingChangeAllSelectedConnections()
        {
            Rdp.Open("rdp-multi", desktop =>
            {
                foreach (INodeRoleProperties page in NodeRolePropertiesAccessor.GetNodeTypeProperties(NodeTypeIds.Connection).Where(properties => properties.NodeRoleId == NodeRoleIds.RemoteAccessRDP))
                    ((NodeRoleProperties)page).PropertyControlAssemblyName = typeof(PlugInRdp.PlugInRdp).Assembly.Location;
                BaseItem web = Rdp.AddConnection(ConnectionManager.ID_CONNECTIONS_ROOT, "web01", 3389, NodeRolePropertyIds.RDP_SendKeys, new RDPLogonProperties());
                BaseItem db = Rdp.AddConnection(ConnectionManager.ID_CONNECTIONS_ROOT, "db01", 3390, NodeRolePropertyIds.RDP_SendKeys, new RDPLogonProperties());
                desktop.RefreshTreeLists();
                EditBoth(desktop, web, db, NodeRolePropertyIds.RDP_Connection, page =>
                {
                    MainWindow.Field<CheckEdit>(page, "checkEdit12").Checked = true;
                    MainWindow.Field<ComboBoxEdit>(page, "comboBoxEditClientProtocolSpec").SelectedIndex = 0;
                    MainWindow.Field<CheckEdit>(page, "checkEdit13").Checked = true;
                    MainWindow.Field<TextEdit>(page, "textEditLoadBalancerInfo").Text = "tsv://MS Terminal Services Plugin.1.Farm";
                });
                EditBoth(desktop, web, db, NodeRolePropertyIds.RDP_SendKeys, page =>
                {
                    MainWindow.Field<CheckEdit>(page, "checkEdit2").Checked = true;
                    MainWindow.Field<CheckEdit>(page, "checkEditSendPassword").Checked = true;
                });
                foreach (BaseItem item in new[] { web, db })
                {
                    ConnectionParameter connection = StandardItemHelper.GetConnection(item.ItemId, false);
                    RDPConnectionProperties stored = (RDPConnectionProperties)PropertiesHelper.GetPropertyObjectFromList(connection.Properties, typeof(RDPConnectionProperties));
                    Assert.Equal(RDPConnectionProperties.ClientSpec.FullMode, stored.ClientProtocolSpec);
                    Assert.Equal("tsv://MS Terminal Services Plugin.1.Farm", stored.LoadBalancerInfo);
                    Assert.True(((RDPLogonProperties)PropertiesHelper.GetPropertyObjectFromList(connection.Properties, typeof(RDPLogonProperties))).SendPassword);
                }
            });
        }

        [Fact]
        public void TheResourcesPageKeepsLocationAndSingleSignOnApartFromWebAuthentication()
        {
            Rdp.Open("rdp-resources", desktop =>
            {
                foreach (INodeRoleProperties page in NodeRolePropertiesAccessor.GetNodeTypeProperties(NodeTypeIds.Connection).Where(properties => properties.NodeRoleId == NodeRoleIds.RemoteAccessRDP))
                    ((NodeRoleProperties)page).PropertyControlAssemblyName = typeof(PlugInRdp.PlugInRdp).Assembly.Location;
                BaseItem web = Rdp.AddConnection(ConnectionManager.ID_CONNECTIONS_ROOT, "web01", 3389, NodeRolePropertyIds.RDP_Resources,
                    new RDPLocalResourcesProperties { Location = true, AzureAdSso = true, WebAuthn = false });
                desktop.RefreshTreeLists();
                MainWindow.Select(desktop.NavigationTreeList, web.ItemId);
                MainWindow.WhenShown<CustomPropertiesDialog>(dialog =>
                {
                    TreeList pageTree = MainWindow.Field<TreeList>(dialog, "treeList1");
                    pageTree.FocusedNode = MainWindow.AllNodes(pageTree.Nodes).First(node => (node.Tag as INodeRoleProperties)?.RolePropertiesId == NodeRolePropertyIds.RDP_Resources);
                    Control page = MainWindow.Field<Panel>(dialog, "panelDetailControl").Controls[0];
                    Assert.True(MainWindow.Field<CheckEdit>(page, "checkEditLocation").Checked);
                    Assert.True(MainWindow.Field<CheckEdit>(page, "checkEditAadSso").Checked);
                    // the user turns on web authentication only
                    MainWindow.Field<CheckEdit>(page, "checkEditWebAuthn").Checked = true;
                    MainWindow.Field<SimpleButton>(dialog, "simpleButtonOK").PerformClick();
                });
                MainWindow.Call(MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl"), "MenuItemProperties_Click", null, EventArgs.Empty);
                RDPLocalResourcesProperties stored = (RDPLocalResourcesProperties)PropertiesHelper.GetPropertyObjectFromList(StandardItemHelper.GetConnection(web.ItemId, false).Properties, typeof(RDPLocalResourcesProperties));
                Assert.True(stored.WebAuthn);
                Assert.True(stored.Location);
                Assert.True(stored.AzureAdSso);
            });
        }
    }
}
