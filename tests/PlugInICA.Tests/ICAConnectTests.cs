using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using AxWFICALib;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminUI.DockControls;
using CommonHelper.Helper;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using PlugInICA.DataObjects;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// ICA connections from the main window, to a local server on the connection's port.
    /// </summary>
    public class ICAConnectTests
    {
        /// <summary>
        /// The components check report and a windowed connection with smart sizing off are both
        /// checked in one opened main window.
        /// </summary>
        [Fact]
        public void AnICAConnectionConnectsToItsAddressAndPortAndTheComponentsCheckReportsTheClient()
        {
            // The listener lives until the using block ends, after MainWindow.Open returns, so it
            // stays up for the whole connect and disconnect.
            using (Listener server = new Listener(string.Empty))
            {
                // the plug-ins beside the program's assemblies (the runner's folder is the start path)
                PlugInAccessor.InitializeForPS();
                MainWindow.Open("ica", desktop =>
                {
                    // Running the components check fills the table panel whose labels are read
                    // next.
                    MainWindow.Call(desktop, "barButtonItemComponentsCheck_ItemClick", null, null);
                    TablePanel table = MainWindow.Field<TablePanel>(MainWindow.Field<ComponentsCheckControl>(desktop, "m_ComponentCheckControl"), "tablePanel1");
                    List<string> texts = MainWindow.AllControls(table).OfType<LabelControl>().Select(label => label.Text).ToList();
                    // Assert.Contains on a list compares whole strings, so one label must equal
                    // this sentence exactly.
                    Assert.Contains("ICA client version 14.0.0 is TESTED AND OK", texts);

                    // Destination and protocol go into the connection properties; the port is kept
                    // separately in the ICA properties set below.
                    BaseItem item = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "ica01", NodeRolePropertyIds.ConnectionProperties,
                        new CloudAdminCommon.DataObjects.ConnectionProperties { Destination = "127.0.0.1", Protocol = ConnectionProtocols.ICA });
                    // Port is stored as text; SmartSizing false is expected back as AutoScale
                    // false on the client.
                    ICAConnectionProperties properties = new ICAConnectionProperties { Port = server.Port.ToString(), SmartSizing = false };
                    // The properties are stored as XML of the ICAConnectionProperties type; a
                    // false result fails the test here instead of at the later port check.
                    Assert.True(DataAccessor.PropertiesSet(item, new PropertiesItemData { PropertiesId = NodeRolePropertyIds.ICA_Connection, XmlData = SerializerFunctions.GetXmlStringForObject(typeof(ICAConnectionProperties), properties) }));
                    // in a window of its own
                    CloudAdminCommon.DataObjects.DisplayProperties display = new CloudAdminCommon.DataObjects.DisplayProperties { ConnectionPlace = ConnectionPlace.Window, ResolutionX = 800, ResolutionY = 600 };
                    // ConnectionPlace.Window and 800 by 600 are expected back as a floating panel
                    // and as DesiredHRes 800.
                    Assert.True(DataAccessor.PropertiesSet(item, new PropertiesItemData { PropertiesId = NodeRolePropertyIds.BaseDisplay, XmlData = SerializerFunctions.GetXmlStringForObject(display.GetType(), display) }));
                    // The refresh gives the new item a tree node that OpenFromTree can select.
                    desktop.RefreshTreeLists();

                    AxICAClient client = OpenFromTree(desktop, item, server, out ConnectionControl connection);
                    Assert.Equal("127.0.0.1", client.Address);
                    Assert.Equal(server.Port, client.ICAPortNumber);
                    Assert.False(client.AutoScale);
                    // A window connection is not an MDI document; it has a floating form instead.
                    Assert.False(connection.DockPanel.IsMdiDocument);
                    Assert.NotNull(connection.DockPanel.FloatForm);
                    Assert.Equal(800, client.DesiredHRes);

                    MainWindow.Call(connection, "barButtonItemDisconnect_ItemClick", null, null);
                    // The disconnect completes asynchronously, so the test waits until no opened
                    // connection is left for the item before the window closes.
                    Listener.Wait(() => ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId).Count == 0);
                });
            }
        }

        /// <summary>
        /// Smart sizing is on, and the reconnect-as must reuse the same connection control and hand
        /// the other credential to the client.
        /// </summary>
        [Fact]
        public void SmartSizingIsConnectedAsSetAndAReconnectAsAnotherCredentialInTheSameWindowLogsOnWithIt()
        {
            using (Listener server = new Listener(string.Empty))
            {
                MainWindow.OpenWithPlugIns("icasmart", desktop =>
                {
                    CloudAdminCommon.DataObjects.ConnectionSettings settings = ConfigDataAccessor.ConnectionSettings;
                    // The settings are assigned back after the change, so that the stored value
                    // keeps the reconnect in the same window.
                    settings.ReconnectUseSameWindow = true;
                    ConfigDataAccessor.ConnectionSettings = settings;
                    BaseItem item = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "ica03", NodeRolePropertyIds.ConnectionProperties,
                        new CloudAdminCommon.DataObjects.ConnectionProperties { Destination = "127.0.0.1", Protocol = ConnectionProtocols.ICA });
                    ICAConnectionProperties properties = new ICAConnectionProperties { Port = server.Port.ToString(), SmartSizing = true };
                    Assert.True(DataAccessor.PropertiesSet(item, new PropertiesItemData { PropertiesId = NodeRolePropertyIds.ICA_Connection, XmlData = SerializerFunctions.GetXmlStringForObject(typeof(ICAConnectionProperties), properties) }));
                    // A second credential whose user name and domain the reconnect must pass to
                    // the client; its password is stored through SetClearTextPassword.
                    BaseItem other = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "other", NodeRolePropertyIds.CredentialProperties,
                        new CloudAdminCommon.DataObjects.CredentialsProperties { Username = "operator", Domain = "CORP", Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword("pw") });
                    desktop.RefreshTreeLists();

                    AxICAClient client = OpenFromTree(desktop, item, server, out ConnectionControl connection);
                    Assert.True(client.AutoScale);

                    // reconnect as the other credential: the same window connects again as it
                    MainWindow.Call(connection, "buttonItemReconnectAs_Click", new DevExpress.Utils.Menu.DXMenuItem { Tag = other.ItemId }, EventArgs.Empty);
                    // Accepted reaching 2 shows that the reconnect made a fresh connection to the
                    // listener, not just that the old one stayed up.
                    Listener.Wait(() => client.Connected && server.Accepted == 2);
                    // Exactly one opened connection, and the same control as before, shows the
                    // window was reused.
                    Assert.Same(connection, Assert.Single(ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId)));
                    Assert.Equal("operator", client.Username);
                    Assert.Equal("CORP", client.Domain);

                    MainWindow.Call(connection, "barButtonItemDisconnect_ItemClick", null, null);
                    Listener.Wait(() => ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId).Count == 0);
                });
            }
        }

        [Fact]
        public void ARefusedPortIsReportedWithTheServersAddress()
        {
            // A port the test expects nothing to listen on, so the client's connect is refused.
            int closedPort = Listener.ClosedPort();
            PlugInAccessor.InitializeForPS();
            MainWindow.Open("icarefused", desktop =>
            {
                BaseItem item = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "ica02", NodeRolePropertyIds.ConnectionProperties,
                    new CloudAdminCommon.DataObjects.ConnectionProperties { Destination = "127.0.0.1", Protocol = ConnectionProtocols.ICA });
                // Only the port is set; the other ICA properties keep their defaults.
                Assert.True(DataAccessor.PropertiesSet(item, new PropertiesItemData { PropertiesId = NodeRolePropertyIds.ICA_Connection, XmlData = SerializerFunctions.GetXmlStringForObject(typeof(ICAConnectionProperties), new ICAConnectionProperties { Port = closedPort.ToString() }) }));
                desktop.RefreshTreeLists();

                // Arranged before the double-click, which starts the failing connect and its
                // message box.
                MainWindow.AnswerMessageBox(DialogResult.OK);
                MainWindow.Select(desktop.NavigationTreeList, item.ItemId);
                MainWindow.Call(MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl"), "TreeList_DoubleClick", null, EventArgs.Empty);
                // The failed connection is closed again, so the wait ends once no opened
                // connection remains for the item.
                Listener.Wait(() => ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId).Count == 0);
                Assert.Contains(MessagesAccessor.Messages.GetAllMessages(), message => message.Type == MessageTypes.Error && message.Text.StartsWith("127.0.0.1: ") && message.Text.Contains("refused"));
            });
        }

        /// <summary>Opens the connection by a double-click in the tree and waits until its client is connected to the server.</summary>
        private static AxICAClient OpenFromTree(Desktop desktop, BaseItem item, Listener server, out ConnectionControl connection)
        {
            // The node is selected first so that the double-click handler acts on this item.
            MainWindow.Select(desktop.NavigationTreeList, item.ItemId);
            // The handler is invoked by name with empty arguments instead of simulating mouse
            // input.
            MainWindow.Call(MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl"), "TreeList_DoubleClick", null, EventArgs.Empty);
            // Exactly one opened connection must already exist right after the double-click,
            // before the client has connected.
            connection = (ConnectionControl)Assert.Single(ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId));
            // The client control sits somewhere inside the connection control; exactly one must
            // exist.
            AxICAClient client = MainWindow.AllControls(connection).OfType<AxICAClient>().Single();
            // Accepted == 1 ties the wait to the first connection, so callers that reconnect then
            // wait for 2.
            Listener.Wait(() => client.Connected && server.Accepted == 1);
            return client;
        }
    }
}
