/*
 * Exercises the RDP plug-in's failure paths from the main window: the components check warning
 * about the client version, a connection to a port nobody listens on, and quick connect with a
 * blank server name. The closed port comes from starting a listener on port 0, reading its port
 * and stopping it. Later a listener is started on that same port so the tab's reconnect button can
 * succeed. Failures are checked through the message labels of the client control and through the
 * program's message list.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminConsole.Tests;
using CloudAdminUI.DockControls;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PlugInRDP.Controls;
using Xunit;

namespace PlugInRDP.Tests
{
    /// <summary>The RDP plug-in's check in the components check, and what a connection that cannot be made shows.</summary>
    public class ErrorTests
    {
        [Fact]
        public void TheComponentsCheckShowsTheRdpCheck()
        {
            // The check table is filled by the components check handler, and its label texts are
            // collected as an array.
            Rdp.Open("rdp-check", desktop =>
            {
                MainWindow.Call(desktop, "barButtonItemComponentsCheck_ItemClick", null, null);
                TablePanel table = MainWindow.Field<TablePanel>(MainWindow.Field<ComponentsCheckControl>(desktop, "m_ComponentCheckControl"), "tablePanel1");
                string[] texts = MainWindow.AllControls(table).OfType<LabelControl>().Select(label => label.Text).ToArray();
                // An exact match on one label names the protocol, while the warning below is
                // matched only by its start.
                Assert.Contains("Remote Desktop Protocol", texts);
                // the control's version (that of the stand-in, 1.0) is below 6
                Assert.Contains(texts, text => text.StartsWith("Attention: The Remote Desktop Client version on the target system is out of date."));
            });
        }

        [Fact]
        public void AHostThatDoesNotAnswerAndAnEmptyHostNameGiveTheProgramsMessages()
        {
            // Binding to port 0 gives a free port; stopping at once leaves a port that refuses
            // connections until the test listens on it again.
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            Rdp.Open("rdp-errors", desktop =>
            {
                // nothing listens on the port: the tab offers to reconnect with the reason
                BaseItem web = Rdp.AddConnection(ConnectionManager.ID_CONNECTIONS_ROOT, "web01", port);
                Rdp.DoubleClick(desktop, web.ItemId);
                RdpClientControl client = (RdpClientControl)Assert.Single(Rdp.Documents(web.ItemId)).ClientControl;
                // The second message label exists only once the failure is shown, so its
                // appearance ends the wait.
                Rdp.WaitFor(() => MainWindow.Field<LabelControl>(client, "labelMsg2") != null);
                Assert.StartsWith("Some error occurred during connect to server.", MainWindow.Field<LabelControl>(client, "labelMsg1").Text);
                Assert.Equal("Windows Sockets connect failed", MainWindow.Field<LabelControl>(client, "labelMsg2").Text);
                // The reconnect button is shown together with the reason for the failure.
                Assert.True(MainWindow.Field<SimpleButton>(client, "buttonReconnect").Visible);
                // the server answers now: the button connects again in the tab
                TcpListener started = new TcpListener(IPAddress.Loopback, port);
                started.Start();
                try
                {
                    MainWindow.Field<SimpleButton>(client, "buttonReconnect").PerformClick();
                    // Still a single document, so the button reconnected in the same tab.
                    Rdp.Connected(Assert.Single(Rdp.Documents(web.ItemId)));
                }
                finally
                {
                    // Stopped in finally so the port is released even when the reconnect check
                    // fails.
                    started.Stop();
                }

                // quick connect to a blank server name
                MainWindow.Call(desktop, "barButtonItemQuickConnect_ItemClick", null, null);
                QuickConnectControl quickConnect = MainWindow.Field<QuickConnectControl>(desktop, "m_QuickConnectControl");
                ImageComboBoxEdit protocol = MainWindow.Field<ImageComboBoxEdit>(quickConnect, "imageComboBoxEditProtocol");
                // Chooses the RDP entry by its description instead of a fixed index.
                protocol.SelectedIndex = protocol.Properties.Items.Cast<ImageComboBoxItem>().ToList().FindIndex(comboItem => comboItem.Description == "RDP");
                // A single space as server name, which the program reports as containing invalid
                // characters.
                MainWindow.Field<LookUpEdit>(quickConnect, "lookUpEditServername").Text = " ";
                using (new MessageBoxes())
                    MainWindow.Field<SimpleButton>(quickConnect, "simpleButtonConnect").PerformClick();
                // A warning and an error are both expected among the program's messages for the
                // blank name.
                Assert.Contains(MessagesAccessor.Messages.GetAllMessages(), message => message.Type == MessageTypes.Warning && message.Header.StartsWith("The remote computer name contains characters that are not valid."));
                Assert.Contains(MessagesAccessor.Messages.GetAllMessages(), message => message.Type == MessageTypes.Error && message.Text.StartsWith("The connection could not be started"));
                // Still only the web01 document, so the blank quick connect opened none.
                Assert.Single(ConnectionManagerAccessor.ConnectionManager.ConnectionDocuments);
            });
        }
    }
}
