using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AxViewerX;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Interfaces;
using CloudAdminUI.DockControls;
using PlugInVNC.DataObjects;
using ViewerX;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// VNC connections from the main window, to a local listener that answers as a VNC server
    /// does first: with its RFB version line.
    /// </summary>
    public class VNCConnectTests
    {
        [Fact]
        public void AVNCConnectionConnectsWithItsViewSettingsReconnectsAndDisconnects()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int accepted = 0;
            List<TcpClient> clients = new List<TcpClient>();
            Thread serve = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = server.AcceptTcpClient();
                        client.GetStream().Write(Encoding.ASCII.GetBytes("RFB 003.008\n"), 0, 12);
                        clients.Add(client);
                        Interlocked.Increment(ref accepted);
                    }
                }
                catch (SocketException)
                {
                }
            }) { IsBackground = true };
            serve.Start();

            try
            {
                // the plug-ins beside the program's assemblies (the runner's folder is the start path)
                PlugInAccessor.InitializeForPS();
                MainWindow.Open("vnc", desktop =>
                {
                    BaseItem item = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "vnc01", NodeRolePropertyIds.ConnectionProperties,
                        new ConnectionProperties { Destination = "127.0.0.1", Protocol = ConnectionProtocols.VNC });
                    Assert.True(DataAccessor.PropertiesSet(item, Page(NodeRolePropertyIds.VNC_Connection, new VNCConnectionProperties { Port = ((IPEndPoint)server.LocalEndpoint).Port.ToString() })));
                    Assert.True(DataAccessor.PropertiesSet(item, Page(NodeRolePropertyIds.VNC_Experience, new VNCExperienceProperties { ViewOnly = true, AutoSizeMode = VNCAutoSizeTypes.FreeAutoSize })));
                    desktop.RefreshTreeLists();

                    // a double-click on the connection in the tree
                    NavigationControl navigation = MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl");
                    MainWindow.Select(desktop.NavigationTreeList, item.ItemId);
                    MainWindow.Call(navigation, "TreeList_DoubleClick", null, EventArgs.Empty);
                    ConnectionControl connection = (ConnectionControl)Assert.Single(ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId));
                    AxCSC_ViewerXControl viewer = MainWindow.AllControls(connection).OfType<AxCSC_ViewerXControl>().Single();
                    Wait(() => viewer.Connected);
                    Assert.Equal("127.0.0.1", viewer.HostIP);
                    Assert.True(viewer.ViewOnly);
                    Assert.Equal(ScreenStretchMode.smFreeAutoSize, viewer.StretchMode);

                    MainWindow.Call(connection, "barButtonItemReconnect_ItemClick", null, null);
                    Wait(() => accepted == 2 && viewer.Connected);
                    Assert.Same(connection, Assert.Single(ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId)));

                    MainWindow.Call(connection, "barButtonItemDisconnect_ItemClick", null, null);
                    Wait(() => ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId).Count == 0);
                    Assert.False(viewer.Connected);
                });
            }
            finally
            {
                server.Stop();
                clients.ForEach(cp => cp.Close());
            }
        }

        private static PropertiesItemData Page(Guid propertiesId, object properties)
        {
            return new PropertiesItemData { PropertiesId = propertiesId, XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(properties.GetType(), properties) };
        }

        /// <summary>Lets the window work until the condition holds (at most 10 s).</summary>
        private static void Wait(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            Assert.True(condition());
        }
    }
}
