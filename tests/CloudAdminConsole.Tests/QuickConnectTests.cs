/*
 * Exercises the quick connect panel through field and method helpers. Each test first registers
 * the RDP and/or SSH protocol properties so the protocol combo has entries, then opens the panel
 * through the desktop's menu handler and reads its controls by field name. Results are checked
 * both in the stored InternalSettings and, after a restart, in what the panel shows. No protocol
 * plug-in is loaded, so every connect attempt ends in an error message, which the tests either
 * answer or count.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminUI.DockControls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// The quick connect panel of the main window.
    /// </summary>
    public class QuickConnectTests
    {
        [Fact]
        public void QuickConnectSavesTheDestinationWithItsProtocolAndOffersItAgain()
        {
            // the protocols as the RDP and SSH plug-ins register them
            ConnectionProtocolsAccessor.SetProtocol(new ConnectionProtocolProperties(ConnectionProtocols.RDP, "RDP", null, true, Guid.Empty, true));
            // Both protocols are registered so the panel has more than one choice, and the stored
            // protocol cannot simply be the only entry.
            ConnectionProtocolsAccessor.SetProtocol(new ConnectionProtocolProperties(ConnectionProtocols.SSH, "SSH", null, true, Guid.Empty, true));

            MainWindow.Open("quickconnect", desktop =>
            {
                QuickConnectControl quickConnect = OpenQuickConnect(desktop, "srv-build", "SSH");
                // The reply is arranged before the click, because the message box appears while
                // PerformClick is still running.
                MainWindow.AnswerMessageBox(DialogResult.OK);
                MainWindow.Field<SimpleButton>(quickConnect, "simpleButtonConnect").PerformClick();

                // Assert.Single fails on zero or several entries, so one connect must store
                // exactly one history item.
                QuickConnectItem saved = Assert.Single(ConfigDataAccessor.InternalSettings.QuickConnectItems);
                Assert.Equal("srv-build", saved.Server);
                Assert.Equal(ConnectionProtocols.SSH, saved.Protocol);
            });

            MainWindow.Restart(desktop =>
            {
                // The panel opens without anything typed, so server and protocol can only come
                // from the stored history.
                QuickConnectControl quickConnect = OpenQuickConnect(desktop);
                // EditValue holds the whole history item, not just its text, which is why it can
                // be cast and its Server read.
                QuickConnectItem offered = Assert.IsType<QuickConnectItem>(MainWindow.Field<LookUpEdit>(quickConnect, "lookUpEditServername").EditValue);
                Assert.Equal("srv-build", offered.Server);
                Assert.Equal("SSH", MainWindow.Field<ImageComboBoxEdit>(quickConnect, "imageComboBoxEditProtocol").Text);
            });
        }

        /// <summary>A server picked from the history brings its protocol with it.</summary>
        [Fact]
        public void AServerPickedFromTheHistoryTakesItsProtocol()
        {
            ConnectionProtocolsAccessor.SetProtocol(new ConnectionProtocolProperties(ConnectionProtocols.RDP, "RDP", null, true, Guid.Empty, true));
            ConnectionProtocolsAccessor.SetProtocol(new ConnectionProtocolProperties(ConnectionProtocols.SSH, "SSH", null, true, Guid.Empty, true));

            MainWindow.Open("quickconnect-history", desktop =>
            {
                InternalSettings settings = ConfigDataAccessor.InternalSettings;
                settings.QuickConnectItems.Add(new QuickConnectItem { Server = "srv-rdp", Protocol = ConnectionProtocols.RDP });
                settings.QuickConnectItems.Add(new QuickConnectItem { Server = "srv-ssh", Protocol = ConnectionProtocols.SSH });
                // Assigning the object back through the setter stores both entries before the
                // panel is opened and reads them.
                ConfigDataAccessor.InternalSettings = settings;
                QuickConnectControl quickConnect = OpenQuickConnect(desktop);
                // RDP before the pick makes the later SSH check meaningful, because the combo then
                // changes only due to the picked entry.
                Assert.Equal("RDP", MainWindow.Field<ImageComboBoxEdit>(quickConnect, "imageComboBoxEditProtocol").Text);

                MainWindow.Pick(MainWindow.Field<LookUpEdit>(quickConnect, "lookUpEditServername"), "srv-ssh");
                Assert.Equal("SSH", MainWindow.Field<ImageComboBoxEdit>(quickConnect, "imageComboBoxEditProtocol").Text);
            });
        }

        /// <summary>Enter in the custom password box opens the connection once.</summary>
        [Fact]
        public void EnterInTheCustomPasswordConnectsOnce()
        {
            ConnectionProtocolsAccessor.SetProtocol(new ConnectionProtocolProperties(ConnectionProtocols.SSH, "SSH", null, true, Guid.Empty, true));

            MainWindow.Open("quickconnect-enter", desktop =>
            {
                QuickConnectControl quickConnect = OpenQuickConnect(desktop, "srv-enter", "SSH");
                MainWindow.Field<CheckEdit>(quickConnect, "checkEditCustomCreds").Checked = true;
                MainWindow.Field<ButtonEdit>(quickConnect, "buttonEditCustomUsername").Text = "admin";
                TextEdit password = MainWindow.Field<TextEdit>(quickConnect, "textEditCustomPassword");
                password.Text = "secret";
                using (new MessageBoxes())
                {
                    // OnKeyDown is invoked directly, so the control's own key handling sees Enter
                    // as if it were typed.
                    MainWindow.Call(password, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                    // the connect queued by the key handler runs
                    DateTime end = DateTime.Now.AddSeconds(2);
                    // Pumping messages for two seconds gives the queued connect, and any second
                    // one, time to run before the messages are counted.
                    while (DateTime.Now < end)
                        Application.DoEvents();
                }

                // without the SSH plug-in each connect ends in its error message
                Assert.Single(MessagesAccessor.Messages.GetAllMessages(), message => message.Header == "srv-enter" && message.Type == MessageTypes.Error);
            });
        }

        /// <summary>
        /// The menu handler shows the panel, and the control is then read from the desktop's field,
        /// so callers get the instance that was displayed.
        /// </summary>
        private static QuickConnectControl OpenQuickConnect(Desktop desktop)
        {
            MainWindow.Call(desktop, "barButtonItemQuickConnect_ItemClick", null, null);
            return MainWindow.Field<QuickConnectControl>(desktop, "m_QuickConnectControl");
        }

        /// <summary>Opens the quick connect panel with the server typed in and the protocol chosen by its name.</summary>
        private static QuickConnectControl OpenQuickConnect(Desktop desktop, string server, string protocolName)
        {
            QuickConnectControl quickConnect = OpenQuickConnect(desktop);
            MainWindow.Field<LookUpEdit>(quickConnect, "lookUpEditServername").Text = server;
            ImageComboBoxEdit protocol = MainWindow.Field<ImageComboBoxEdit>(quickConnect, "imageComboBoxEditProtocol");
            // FindIndex gives -1 when no item's description equals the given name.
            protocol.SelectedIndex = protocol.Properties.Items.Cast<ImageComboBoxItem>().ToList().FindIndex(comboItem => comboItem.Description == protocolName);
            return quickConnect;
        }
    }
}
