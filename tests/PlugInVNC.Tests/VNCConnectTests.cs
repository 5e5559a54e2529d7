/*
 * Exercises VNC connections in the main window against a Listener that sends only the RFB version
 * line, which is enough for the viewer control to report Connected. Items are built with
 * MainWindow.AddItem and stored pages from Page, and the tree is refreshed. OpenFromTree then
 * double-clicks the item and waits for its AxCSC_ViewerXControl. The first two tests call the
 * connection bar's full screen, reconnect, reconnect-as and disconnect handlers by name. They
 * count accepted sockets to tell a new connection from a reused one. The third test edits VNC
 * experience pages through the properties dialog, first for two selected items and then for one,
 * and reads the stored pages back with Experience.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Helper;
using CloudAdminUI.Dialogs;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using AxViewerX;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminUI.DockControls;
using CommonHelper.Helper;
using PlugInVNC.DataObjects;
using ViewerX;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// VNC connections from the main window, to a local server that answers as a VNC server does
    /// first: with its RFB version line; the components check and the VNC pages.
    /// </summary>
    public class VNCConnectTests
    {
        [Fact]
        public void AVNCConnectionConnectsWithItsViewSettingsGoesFullScreenReconnectsAndDisconnects()
        {
            using (Listener server = new Listener("RFB 003.008\n"))
            {
                // the plug-ins beside the program's assemblies (the runner's folder is the start path)
                PlugInAccessor.InitializeForPS();
                MainWindow.Open("vnc", desktop =>
                {
                    // The components check runs first and must report the VNC ActiveX component as
                    // registered in one of its labels.
                    MainWindow.Call(desktop, "barButtonItemComponentsCheck_ItemClick", null, null);
                    TablePanel table = MainWindow.Field<TablePanel>(MainWindow.Field<ComponentsCheckControl>(desktop, "m_ComponentCheckControl"), "tablePanel1");
                    Assert.Contains("VNC ActiveX component registered correct.", MainWindow.AllControls(table).OfType<LabelControl>().Select(label => label.Text));

                    BaseItem item = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "vnc01", NodeRolePropertyIds.ConnectionProperties,
                        new CloudAdminCommon.DataObjects.ConnectionProperties { Destination = "127.0.0.1", Protocol = ConnectionProtocols.VNC });
                    // The credential carries only a password, whose clear text must reach the
                    // viewer unchanged.
                    BaseItem credential = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "viewer", NodeRolePropertyIds.CredentialProperties,
                        new CloudAdminCommon.DataObjects.CredentialsProperties { Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword("vnc-secret") });
                    Assert.True(DataAccessor.PropertiesSet(item, Page(NodeRolePropertyIds.CredAssignment, new CloudAdminCommon.DataObjects.AssignedCredentialsProperties { CredentialsId = credential.ItemId })));
                    Assert.True(DataAccessor.PropertiesSet(item, Page(NodeRolePropertyIds.VNC_Connection, new VNCConnectionProperties { Port = server.Port.ToString() })));
                    // FreeAutoSize on the page must arrive as smFreeAutoSize on the viewer, and
                    // ViewOnly as ViewOnly.
                    Assert.True(DataAccessor.PropertiesSet(item, Page(NodeRolePropertyIds.VNC_Experience, new VNCExperienceProperties { ViewOnly = true, AutoSizeMode = VNCAutoSizeTypes.FreeAutoSize })));
                    desktop.RefreshTreeLists();

                    // a double-click on the connection in the tree
                    AxCSC_ViewerXControl viewer = OpenFromTree(desktop, item, out ConnectionControl connection);
                    Assert.Equal("127.0.0.1", viewer.HostIP);
                    Assert.Equal("vnc-secret", viewer.Password);
                    Assert.True(viewer.ViewOnly);
                    Assert.Equal(ScreenStretchMode.smFreeAutoSize, viewer.StretchMode);

                    // full screen from the connection's bar, back by the viewer's request
                    MainWindow.Call(connection, "barButtonItemFullscreen_ItemClick", null, null);
                    // the window goes full screen on the connection's timer, after the flag is set
                    Listener.Wait(() => connection.FullscreenActive && !MainWindow.Field<Timer>(connection, "m_GoFullscreenTimer").Enabled);
                    // Full screen is left by calling the client control directly, as a request
                    // from the viewer would.
                    MainWindow.Field<CloudAdminCommon.Interfaces.IClientControl>(connection, "m_clientCtrl").LeaveFullScreen();
                    Listener.Wait(() => !connection.FullscreenActive);

                    // reconnect: the connection opens anew (the settings do not keep its window)
                    MainWindow.Call(connection, "barButtonItemReconnect_ItemClick", null, null);
                    // The second accept, one open control for the item and a connected viewer
                    // inside it must all hold together. This shows a new window replaced the old
                    // one.
                    Listener.Wait(() => server.Accepted == 2 && ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId).Count == 1
                        && MainWindow.AllControls((Control)ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId)[0]).OfType<AxCSC_ViewerXControl>().Single().Connected);
                    // The viewer of the replaced window must have disconnected.
                    Assert.False(viewer.Connected);

                    // Connection and viewer are looked up again because the earlier ones belong to
                    // the replaced window.
                    connection = (ConnectionControl)Assert.Single(ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId));
                    viewer = MainWindow.AllControls(connection).OfType<AxCSC_ViewerXControl>().Single();
                    MainWindow.Call(connection, "barButtonItemDisconnect_ItemClick", null, null);
                    Listener.Wait(() => ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId).Count == 0);
                    // After the disconnect the last viewer must also report not connected.
                    Assert.False(viewer.Connected);
                });
            }
        }

        [Fact]
        public void AReconnectAsAnotherCredentialInTheSameWindowUsesItAndTheNextDisconnectCloses()
        {
            using (Listener server = new Listener("RFB 003.008\n"))
            {
                MainWindow.OpenWithPlugIns("vncreconnect", desktop =>
                {
                    CloudAdminCommon.DataObjects.ConnectionSettings settings = ConfigDataAccessor.ConnectionSettings;
                    // ConnectionSettings is read, changed and assigned back, so the change goes
                    // through the setter.
                    settings.ReconnectUseSameWindow = true;
                    ConfigDataAccessor.ConnectionSettings = settings;
                    BaseItem item = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "vnc01", NodeRolePropertyIds.ConnectionProperties,
                        new CloudAdminCommon.DataObjects.ConnectionProperties { Destination = "127.0.0.1", Protocol = ConnectionProtocols.VNC });
                    BaseItem viewerCredential = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "viewer", NodeRolePropertyIds.CredentialProperties,
                        new CloudAdminCommon.DataObjects.CredentialsProperties { Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword("vnc-secret") });
                    BaseItem other = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "other", NodeRolePropertyIds.CredentialProperties,
                        new CloudAdminCommon.DataObjects.CredentialsProperties { Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword("other-secret") });
                    Assert.True(DataAccessor.PropertiesSet(item, Page(NodeRolePropertyIds.CredAssignment, new CloudAdminCommon.DataObjects.AssignedCredentialsProperties { CredentialsId = viewerCredential.ItemId })));
                    Assert.True(DataAccessor.PropertiesSet(item, Page(NodeRolePropertyIds.VNC_Connection, new VNCConnectionProperties { Port = server.Port.ToString() })));
                    desktop.RefreshTreeLists();
                    AxCSC_ViewerXControl viewer = OpenFromTree(desktop, item, out ConnectionControl connection);
                    Assert.Equal("vnc-secret", viewer.Password);

                    // reconnect as the other credential: the same window connects again with its password
                    MainWindow.Call(connection, "buttonItemReconnectAs_Click", new DevExpress.Utils.Menu.DXMenuItem { Tag = other.ItemId }, EventArgs.Empty);
                    // A second accept while the same viewer reports Connected shows the reconnect
                    // happened in the existing window.
                    Listener.Wait(() => server.Accepted == 2 && viewer.Connected);
                    // Assert.Same proves the same control stayed open rather than a new one.
                    Assert.Same(connection, Assert.Single(ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId)));
                    Assert.Equal("other-secret", viewer.Password);

                    // and the next disconnect closes the window instead of connecting once more
                    MainWindow.Call(connection, "barButtonItemDisconnect_ItemClick", null, null);
                    Listener.Wait(() => ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId).Count == 0);
                    Assert.Empty(ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId));
                    // Exactly two accepts: the disconnect closed the window without opening a
                    // third connection.
                    Assert.Equal(2, server.Accepted);
                });
            }
        }

        [Fact]
        public void TheExperiencePageEditsOneConnectionAndSeveralAtOnce()
        {
            PlugInAccessor.InitializeForPS();
            MainWindow.Open("vncpages", desktop =>
            {
                NavigationControl navigation = MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl");
                BaseItem first = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "vnc01", NodeRolePropertyIds.ConnectionProperties,
                    new CloudAdminCommon.DataObjects.ConnectionProperties { Destination = "vnc01", Protocol = ConnectionProtocols.VNC });
                BaseItem second = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "vnc02", NodeRolePropertyIds.ConnectionProperties,
                    new CloudAdminCommon.DataObjects.ConnectionProperties { Destination = "vnc02", Protocol = ConnectionProtocols.VNC });
                // The first item has ViewOnly on and the second keeps the defaults, so the
                // multi-edit can show that an unmarked field is left as it was.
                Assert.True(DataAccessor.PropertiesSet(first, Page(NodeRolePropertyIds.VNC_Experience, new VNCExperienceProperties { ViewOnly = true })));
                Assert.True(DataAccessor.PropertiesSet(second, Page(NodeRolePropertyIds.VNC_Experience, new VNCExperienceProperties())));
                desktop.RefreshTreeLists();
                TreeList tree = desktop.NavigationTreeList;

                // multi-edit: only the marked auto size mode reaches both
                MainWindow.Select(tree, first.ItemId);
                // SelectNode adds the second node to the selection made for the first, so the
                // properties dialog opens for both items.
                tree.SelectNode(TreeListHelper.GetNodeById(tree.Nodes, second.ItemId));
                EditExperience(navigation, page =>
                {
                    // In the multi-edit, checkEdit4 marks the auto size field, the only one these
                    // assertions show reaching both items.
                    MainWindow.Field<CheckEdit>(page, "checkEdit4").Checked = true;
                    // The index is cast from the enum, so the combo box entries must follow
                    // VNCAutoSizeTypes' order.
                    MainWindow.Field<ComboBoxEdit>(page, "comboBoxEditAutoSizeMode").SelectedIndex = (int)VNCAutoSizeTypes.AspectAutoSize;
                });
                Assert.Equal(VNCAutoSizeTypes.AspectAutoSize, Experience(first).AutoSizeMode);
                Assert.Equal(VNCAutoSizeTypes.AspectAutoSize, Experience(second).AutoSizeMode);
                // ViewOnly still differs between the two items, so the multi-edit did not write
                // it.
                Assert.True(Experience(first).ViewOnly);
                Assert.False(Experience(second).ViewOnly);

                // one connection: its page shows and keeps its values
                MainWindow.Select(tree, second.ItemId);
                EditExperience(navigation, page =>
                {
                    // The single-item page must show the value the multi-edit stored.
                    Assert.Equal((int)VNCAutoSizeTypes.AspectAutoSize, MainWindow.Field<ComboBoxEdit>(page, "comboBoxEditAutoSizeMode").SelectedIndex);
                    MainWindow.Field<CheckEdit>(page, "checkEditViewOnly").Checked = true;
                });
                Assert.True(Experience(second).ViewOnly);
                // Saving one item's page keeps the auto size mode it already had.
                Assert.Equal(VNCAutoSizeTypes.AspectAutoSize, Experience(second).AutoSizeMode);
            });
        }

        /// <summary>Opens the properties of the selected items and answers the dialog on the VNC experience page.</summary>
        private static void EditExperience(NavigationControl navigation, Action<Control> fill)
        {
            MainWindow.WhenShown<CustomPropertiesDialog>(dialog =>
            {
                TreeList pageTree = MainWindow.Field<TreeList>(dialog, "treeList1");
                // The VNC experience page's node is found by the role id in its Tag; First throws
                // if the dialog has no such page.
                pageTree.FocusedNode = MainWindow.AllNodes(pageTree.Nodes).First(node => node.Tag is INodeRoleProperties page && page.RolePropertiesId == NodeRolePropertyIds.VNC_Experience);
                // Once its node has focus, the page's control is the first control of the detail
                // panel, and the fill callback edits it there.
                fill(MainWindow.Field<Panel>(dialog, "panelDetailControl").Controls[0]);
                MainWindow.Field<SimpleButton>(dialog, "simpleButtonOK").PerformClick();
            });
            // WhenShown is registered before the properties handler opens the modal dialog for the
            // selected items.
            MainWindow.Call(navigation, "MenuItemProperties_Click", null, EventArgs.Empty);
        }

        /// <summary>Opens the connection by a double-click in the tree and waits until its viewer is connected.</summary>
        private static AxCSC_ViewerXControl OpenFromTree(Desktop desktop, BaseItem item, out ConnectionControl connection)
        {
            MainWindow.Select(desktop.NavigationTreeList, item.ItemId);
            MainWindow.Call(MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl"), "TreeList_DoubleClick", null, EventArgs.Empty);
            connection = (ConnectionControl)Assert.Single(ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId));
            AxCSC_ViewerXControl viewer = MainWindow.AllControls(connection).OfType<AxCSC_ViewerXControl>().Single();
            // Waits up to about 30 s for the viewer to report Connected to the listener.
            Listener.Wait(() => viewer.Connected);
            return viewer;
        }

        private static VNCExperienceProperties Experience(BaseItem item)
        {
            // Reads the item's stored properties afresh and takes the VNCExperienceProperties
            // page, so the assertions see what the dialog saved.
            return (VNCExperienceProperties)PropertiesHelper.GetPropertyObjectFromList(StandardItemHelper.GetConnection(item.ItemId, false).Properties, typeof(VNCExperienceProperties));
        }

        /// <summary>
        /// Builds a stored page the same way as SSHConnectTests.Page: the page's id plus the object
        /// serialized to XML by its runtime type.
        /// </summary>
        internal static PropertiesItemData Page(Guid propertiesId, object properties)
        {
            return new PropertiesItemData { PropertiesId = propertiesId, XmlData = SerializerFunctions.GetXmlStringForObject(properties.GetType(), properties) };
        }
    }
}
