using System;
using System.Linq;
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
    /// first: with its RFB version line.
    /// </summary>
    public class VNCConnectTests
    {
        [Fact]
        public void AVNCConnectionConnectsWithItsViewSettingsReconnectsAndDisconnects()
        {
            using (Listener server = new Listener("RFB 003.008\n"))
            {
                // the plug-ins beside the program's assemblies (the runner's folder is the start path)
                PlugInAccessor.InitializeForPS();
                MainWindow.Open("vnc", desktop =>
                {
                    BaseItem item = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "vnc01", NodeRolePropertyIds.ConnectionProperties,
                        new CloudAdminCommon.DataObjects.ConnectionProperties { Destination = "127.0.0.1", Protocol = ConnectionProtocols.VNC });
                    Assert.True(DataAccessor.PropertiesSet(item, Page(NodeRolePropertyIds.VNC_Connection, new VNCConnectionProperties { Port = server.Port.ToString() })));
                    Assert.True(DataAccessor.PropertiesSet(item, Page(NodeRolePropertyIds.VNC_Experience, new VNCExperienceProperties { ViewOnly = true, AutoSizeMode = VNCAutoSizeTypes.FreeAutoSize })));
                    desktop.RefreshTreeLists();

                    // a double-click on the connection in the tree
                    MainWindow.Select(desktop.NavigationTreeList, item.ItemId);
                    MainWindow.Call(MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl"), "TreeList_DoubleClick", null, EventArgs.Empty);
                    ConnectionControl connection = (ConnectionControl)Assert.Single(ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId));
                    AxCSC_ViewerXControl viewer = MainWindow.AllControls(connection).OfType<AxCSC_ViewerXControl>().Single();
                    Listener.Wait(() => viewer.Connected);
                    Assert.Equal("127.0.0.1", viewer.HostIP);
                    Assert.True(viewer.ViewOnly);
                    Assert.Equal(ScreenStretchMode.smFreeAutoSize, viewer.StretchMode);

                    MainWindow.Call(connection, "barButtonItemReconnect_ItemClick", null, null);
                    Listener.Wait(() => server.Accepted == 2 && viewer.Connected);
                    Assert.Same(connection, Assert.Single(ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId)));

                    MainWindow.Call(connection, "barButtonItemDisconnect_ItemClick", null, null);
                    Listener.Wait(() => ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId).Count == 0);
                    Assert.False(viewer.Connected);
                });
            }
        }

        internal static PropertiesItemData Page(Guid propertiesId, object properties)
        {
            return new PropertiesItemData { PropertiesId = propertiesId, XmlData = SerializerFunctions.GetXmlStringForObject(properties.GetType(), properties) };
        }
    }
}
