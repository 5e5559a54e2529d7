using System;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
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
