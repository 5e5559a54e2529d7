using System;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminConsole.Tests;
using CloudAdminUI.DockControls;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using PlugInRDP.RDPControl;
using prileno.vSIT2;
using Xunit;

namespace PlugInRDP.Tests
{
    /// <summary>Connecting RDP connections from the main window and what the connection window offers.</summary>
    public class ConnectTests
    {
        [Fact]
        public void ConnectionsOpenFromTheTreeTheMenusAndAFavouriteInATabAWindowAndFullScreenAndAreReconnectedDuplicatedAndDisconnected()
        {
            using (Server server = new Server())
            {
                Rdp.Open("rdp-connect", desktop =>
                {
                    ConnectionSettings settings = ConfigDataAccessor.ConnectionSettings;
                    settings.ReconnectUseSameWindow = true;
                    ConfigDataAccessor.ConnectionSettings = settings;
                    BaseItem web = Rdp.AddConnection(ConnectionManager.ID_CONNECTIONS_ROOT, "web01", server.Port);
                    BaseItem db = Rdp.AddConnection(ConnectionManager.ID_CONNECTIONS_ROOT, "db01", server.Port, NodeRolePropertyIds.BaseDisplay, new DisplayProperties { ConnectionPlace = ConnectionPlace.Window, ShowInTab = false });
                    BaseItem other = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "other", NodeRolePropertyIds.CredentialProperties, new CredentialsProperties { Username = "operator", Password = vSecureIT2.SetClearTextPassword("pw") });

                    TreeListBuilder images = MainWindow.Field<XtraTreeBase>(desktop, "m_NavigationControl").TreeListBuilder;

                    // a double-click connects in a tab, named after the connection and marked connected in the tree
                    Rdp.DoubleClick(desktop, web.ItemId);
                    ConnectionControl tab = (ConnectionControl)Assert.Single(Rdp.Documents(web.ItemId));
                    RdpControl control = Rdp.Connected(tab);
                    Assert.Equal(1, server.Accepted);
                    Assert.True(tab.DockPanel.IsMdiDocument);
                    Assert.Equal("web01", tab.Title);
                    Assert.Equal(images.GetImageIndex(ImageIds.Connection_Connected), TreeListHelper.GetNodeById(desktop.NavigationTreeList.Nodes, web.ItemId).ImageIndex);
                    MainWindow.Call(desktop, "barButtonItemOverview_ItemClick", null, null);
                    Assert.Single(MainWindow.Field<ListView>(MainWindow.Field<OverviewControl>(desktop, "m_OverviewControl"), "lvThumbnails").Items);

                    // session info where the server's sessions cannot be read (no Terminal Services API here): that is reported and the program goes on
                    using (MessageBoxes boxes = new MessageBoxes())
                    {
                        MainWindow.Call(tab.ClientControl, "btnRdpSessionInfo_Click", null, EventArgs.Empty);
                        Rdp.WaitFor(() => boxes.Texts.Any(text => text.Contains("cannot be read here")));
                        DateTime end = DateTime.Now.AddSeconds(1);
                        Rdp.WaitFor(() => DateTime.Now > end);
                    }

                    // reconnect in the same tab, then as another credential
                    MainWindow.Call(tab, "barButtonItemReconnect_ItemClick", null, null);
                    Rdp.WaitFor(() => server.Accepted == 2 && control.IsConnected);
                    MainWindow.Call(tab, "buttonItemReconnectAs_Click", new DXMenuItem { Tag = other.ItemId }, EventArgs.Empty);
                    Rdp.WaitFor(() => server.Accepted == 3 && control.IsConnected);
                    Assert.Equal("operator", control.Username);
                    Assert.Same(tab, Assert.Single(Rdp.Documents(web.ItemId)));

                    // full screen, duplicate
                    MainWindow.Call(tab, "barButtonItemFullscreen_ItemClick", null, null);
                    Assert.True(control.Fullscreen);
                    Rdp.WaitFor(() => MainWindow.Field<FullscreenController>(tab, "m_fsController").IsFullscreen);
                    MainWindow.Call(tab, "barButtonItemDuplicate_ItemClick", null, null);
                    Assert.Equal(2, Rdp.Documents(web.ItemId).Length);
                    Rdp.Connected(Rdp.Documents(web.ItemId)[1]);

                    // the Connections menu of the main window
                    MainWindow.Call(desktop, "BarSubItemConnections_Popup", null, EventArgs.Empty);
                    MainWindow.Field<BarSubItem>(desktop, "barSubItemConnections").ItemLinks.Cast<BarItemLink>().Single(link => link.Item.Caption == "web01").Item.PerformClick();
                    Assert.Equal(3, Rdp.Documents(web.ItemId).Length);
                    Rdp.Connected(Rdp.Documents(web.ItemId)[2]);

                    // the favourite of a connection set to open in a window
                    DataAccessor.AddFavoriteItem(db, DataAccessor.GetRootItem(NodeTypeIds.FolderFavorites), false);
                    BarSubItem favorites = MainWindow.Field<BarSubItem>(desktop, "barSubItemFavorites");
                    MainWindow.Call(favorites, "OnPopup");
                    favorites.ItemLinks.Cast<BarItemLink>().Single(link => link.Item.Caption == "db01").Item.PerformClick();
                    IConnectionDocument window = Assert.Single(Rdp.Documents(db.ItemId));
                    Rdp.Connected(window);
                    Assert.NotNull(window.DockPanel.FloatForm);

                    // without keeping the window, a reconnect closes it and connects anew
                    settings.ReconnectUseSameWindow = false;
                    ConfigDataAccessor.ConnectionSettings = settings;
                    MainWindow.Call(window, "barButtonItemReconnect_ItemClick", null, null);
                    Rdp.WaitFor(() => Rdp.Documents(db.ItemId).Length == 1 && Rdp.Documents(db.ItemId)[0] != window);
                    Rdp.Connected(Rdp.Documents(db.ItemId)[0]);

                    // disconnecting closes the documents and the tree shows the connection's own image again
                    foreach (IConnectionDocument document in ConnectionManagerAccessor.ConnectionManager.ConnectionDocuments)
                        MainWindow.Call(document, "barButtonItemDisconnect_ItemClick", null, null);
                    Rdp.WaitFor(() => ConnectionManagerAccessor.ConnectionManager.ConnectionDocuments.Count == 0);
                    Assert.Equal(images.GetImageIndex(ImageIds.Connection), TreeListHelper.GetNodeById(desktop.NavigationTreeList.Nodes, web.ItemId).ImageIndex);
                });
            }
        }
    }
}
