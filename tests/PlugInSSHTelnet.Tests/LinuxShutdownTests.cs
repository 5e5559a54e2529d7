/*
 * Drives the Restart and Shut down entries of an SSH connection's context menu in the tree against
 * the local sshd. It then checks which commands reached the server, through the record file it
 * shares with SSHConnectTests. Each test empties that record, loads the plug-ins and opens a main
 * window. In that window it builds connections with SSHConnectTests.Connection and refreshes the
 * tree so the items show. ClickMenu raises the navigation control's popup handler to build the
 * menu, then clicks the entry while a WinForms timer answers each message box with the next given
 * result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminUI.DockControls;
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Menu;
using PlugInSSHTelnet.DataObjects;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// Shutdown and restart of the Linux server behind an SSH connection, from the connection's
    /// context menu in the tree, through SSH.NET to the local sshd (whose account only records
    /// the command).
    /// </summary>
    public class LinuxShutdownTests
    {
        [Fact]
        public void RestartAndShutdownRunTheirCommandOnTheServer()
        {
            // Emptying the record first means the final assertion sees only the lines this test
            // causes.
            File.WriteAllText(SSHConnectTests.Record, string.Empty);
            PlugInAccessor.InitializeForPS();
            MainWindow.Open("linux", desktop =>
            {
                BaseItem server = SSHConnectTests.Connection("linux01", "rrdssh", new SSHConnectionProperties { Port = "2222" });
                desktop.RefreshTreeLists();

                // Yes answers the confirmation box, so the command is actually sent.
                ClickMenu(desktop, server, "Restart (Linux)", DialogResult.Yes);
                ClickMenu(desktop, server, "Shut down (Linux)", DialogResult.Yes);
                // Restart is clicked before shut down, so reboot must come first; each line pipes
                // the credential's password into sudo -S.
                Assert.Equal(new[] { "command: echo 'rrdssh' | sudo -S reboot", "command: echo 'rrdssh' | sudo -S shutdown -h now" }, File.ReadAllLines(SSHConnectTests.Record));
            });
        }

        [Fact]
        public void ARefusedPortAndAWrongPasswordAreReported()
        {
            File.WriteAllText(SSHConnectTests.Record, string.Empty);
            PlugInAccessor.InitializeForPS();
            MainWindow.Open("linuxerrors", desktop =>
            {
                // The port was free a moment ago and nobody listens on it now, so the connection
                // attempt is expected to fail before any log-on.
                int closedPort = Listener.ClosedPort();
                BaseItem refused = SSHConnectTests.Connection("refused", "rrdssh", new SSHConnectionProperties { Port = closedPort.ToString() });
                BaseItem wrongPassword = SSHConnectTests.Connection("wrong", "not-the-password", new SSHConnectionProperties { Port = "2222" });
                desktop.RefreshTreeLists();

                foreach (BaseItem item in new[] { refused, wrongPassword })
                    ClickMenu(desktop, item, "Restart (Linux)", DialogResult.Yes, DialogResult.OK);
                // Only errors with this header count, so other messages the window logs cannot
                // change the expected count of two.
                MessageData[] errors = MessagesAccessor.Messages.GetAllMessages().Where(message => message.Type == MessageTypes.Error && message.Header == "Error on shutdown / reboot").ToArray();
                Assert.Equal(2, errors.Length);
                // the refused connection (a socket error, or a time-out when the machine is slow), then the refused log-on
                Assert.NotNull(errors[0].Exception);
                // Only a negative check is possible for the first error, because a socket error
                // and a time-out are both accepted there.
                Assert.IsNotType<Renci.SshNet.Common.SshAuthenticationException>(errors[0].Exception);
                Assert.IsType<Renci.SshNet.Common.SshAuthenticationException>(errors[1].Exception);
                // Neither attempt got as far as running a command, so the record stays empty.
                Assert.Empty(File.ReadAllLines(SSHConnectTests.Record));
            });
        }

        /// <summary>Clicks the item of the connection's context menu in the tree, answering the message boxes that follow in turn.</summary>
        private static void ClickMenu(Desktop desktop, BaseItem item, string caption, params DialogResult[] answers)
        {
            NavigationControl navigation = MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl");
            MainWindow.Select(desktop.NavigationTreeList, item.ItemId);
            // The arguments carry no position or hit info; e.Menu is read after the handler has
            // run, so its entries are those built for the selected node.
            PopupMenuShowingEventArgs e = new PopupMenuShowingEventArgs(null, TreeListMenuType.Node, Point.Empty);
            MainWindow.Call(navigation, "TreeList_PopupMenuShowing", desktop.NavigationTreeList, e);
            DXMenuItem menuItem = e.Menu.Items.OfType<DXMenuItem>().Single(menuEntry => menuEntry.Caption == caption);
            List<Form> answered = new List<Form>();
            // PerformClick does not return while a modal message box is open, so a timer running
            // in that box's message loop answers it, checking every 200 ms.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, args) =>
            {
                // The answered list keeps a box that is still closing from being answered again
                // and using up the next result; LastOrDefault takes the most recently opened
                // match.
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal && form.Visible && form.GetType().Name == "MessageBoxForm" && !answered.Contains(form));
                if (box == null)
                    return;
                // The index is the number of boxes already answered, so with Yes, OK the first box
                // gets Yes and the second OK.
                box.DialogResult = answers[answered.Count];
                answered.Add(box);
            };
            timer.Start();
            menuItem.PerformClick();
            // Disposing stops the timer once the click has returned, so it cannot answer boxes
            // raised by a later call.
            timer.Dispose();
            // Fails when fewer boxes appeared than answers were given.
            Assert.Equal(answers.Length, answered.Count);
        }
    }
}
