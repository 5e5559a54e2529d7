/*
 * Runs SSH and Telnet connections through PuTTY against local servers and checks the result from
 * the server side. The sshd account rrdssh appends lines such as "shell", the typed lines and
 * "command: ..." to Record, which most tests empty first. Tests create credential and connection
 * items through Connection and Page, refresh the tree, open the item with Open, and then wait with
 * Listener.Wait for the record or the connection manager to reach the expected state. PuTTY
 * sessions are prepared either under the PuTTY sessions registry key or as files in the
 * .putty/sessions folder under HOME. The SSH page's store, key file and configure buttons are
 * driven through SyncPage. Private controls and handlers are reached by field and method name
 * through MainWindow, so renaming them breaks these tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminUI.DockControls;
using CommonHelper.Helper;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using PlugInSSHTelnet.Controls;
using PlugInSSHTelnet.DataObjects;
using PlugInSSHTelnet.Dialogs;
using prileno.vSIT2;
using SyncPlugIns.Tests;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// SSH connections through PuTTY to the local sshd that .ci/sshd starts: its account rrdssh
    /// records each session ("shell") and what is typed into it in ~rrdssh/record.
    /// </summary>
    public class SSHConnectTests
    {
        /// <summary>
        /// rrdssh's record file; LinuxShutdownTests also empties and reads it, so the two classes
        /// share its contents.
        /// </summary>
        internal const string Record = "/home/rrdssh/record";

        [Fact]
        public void SSHConnectionsLogOnWithPasswordAndKeyFileUseAStoredPuttySessionAndTakeSentCommands()
        {
            File.WriteAllText(Record, string.Empty);
            // The key name writes the session's space as %20, while the SSH page lists it decoded
            // as "rrd test".
            using (RegistryKey session = Registry.CurrentUser.CreateSubKey(@"Software\SimonTatham\PuTTY\Sessions\rrd%20test"))
                session.SetValue("HostName", "127.0.0.1");
            // the plug-ins beside the program's assemblies (the runner's folder is the start path)
            PlugInAccessor.InitializeForPS();
            MainWindow.Open("ssh", desktop =>
            {
                // the SSH page lists the stored session
                using (SSHConnectionPropertiesControl page = new SSHConnectionPropertiesControl())
                    Assert.Contains("rrd test", MainWindow.Field<ComboBoxEdit>(page, "comboBoxEditSession").Properties.Items.Cast<object>().Select(entry => entry.ToString()));

                // The password connection loads the stored session; the key-file connection has no
                // password and logs on with the key file page set next.
                BaseItem password = Connection("ssh-password", "rrdssh", new SSHConnectionProperties { Port = "2222", PuTTYSession = "rrd test" });
                BaseItem keyFile = Connection("ssh-key", null, new SSHConnectionProperties { Port = "2222" });
                // PropertiesSet must succeed, or the key-file connection would have no way to log
                // on.
                Assert.True(DataAccessor.PropertiesSet(keyFile, Page(NodeRolePropertyIds.KeyFileProperties, new KeyFileProperties { Filename = "/etc/rrd-ssh/id_rsa.ppk" })));
                desktop.RefreshTreeLists();

                SSHClientControl passwordClient = Open(desktop, password);
                // /proc/<pid>/cmdline separates arguments with NUL bytes, so this matches -load
                // followed by exactly the session name as one argument.
                Assert.Contains("-load\0rrd test\0", File.ReadAllText("/proc/" + Putty(passwordClient).Id + "/cmdline"));
                SSHClientControl keyFileClient = Open(desktop, keyFile);
                // Each logged-on session records one "shell" line, so two lines mean both
                // connections, by password and by key file, got in.
                Listener.Wait(() => File.ReadAllLines(Record).Count(line => line == "shell") == 2);

                // "send commands" of the administration menu, to both sessions
                MainWindow.WhenShown<SendCommandsDialog>(dlg =>
                {
                    CheckedListBoxControl sessions = MainWindow.Field<CheckedListBoxControl>(dlg, "checkedListBoxControlSessions");
                    // Both open sessions must be offered, and checking every item sends the
                    // commands to both.
                    Assert.Equal(2, sessions.Items.Count);
                    for (int i = 0; i < sessions.Items.Count; i++)
                        sessions.SetItemChecked(i, true);
                    // The trailing carriage return ends the line, so the server records "echo
                    // sent" once per session, two lines in all.
                    MainWindow.Field<MemoEdit>(dlg, "memoEditCommands").Text = "echo sent\r";
                    MainWindow.Field<SimpleButton>(dlg, "simpleButtonSendCommands").PerformClick();
                    dlg.Close();
                });
                // The dialog handler above is registered before this click, because the click is
                // what shows the dialog.
                MainWindow.Field<BarManager>(desktop, "barManager1").Items.OfType<BarItem>().Single(barItem => barItem.Name == "CustomBarItemSend Commands").PerformClick();
                Listener.Wait(() => File.ReadAllLines(Record).Count(line => line == "echo sent") == 2);

                foreach (BaseItem item in new[] { password, keyFile })
                    MainWindow.Call(ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId).Single(), "barButtonItemDisconnect_ItemClick", null, null);
                // Waiting for zero documents relies on these two connections being the only ones
                // open.
                Listener.Wait(() => ConnectionManagerAccessor.ConnectionManager.ConnectionDocuments.Count == 0);
                // After disconnect the client control no longer holds a PuTTY process.
                Assert.Null(Putty(passwordClient));
            });
        }

        [Fact]
        public void TheRemoteCommandOfAStoredPuttySessionReachesTheServer()
        {
            File.WriteAllText(Record, string.Empty);
            using (RegistryKey session = Registry.CurrentUser.CreateSubKey(@"Software\SimonTatham\PuTTY\Sessions\rrd%20command"))
            {
                // sshd records a remote command as "command: " plus its text, which the wait below
                // looks for.
                session.SetValue("RemoteCommand", "echo from the session");
                // the window stays when the command has ended
                session.SetValue("CloseOnExit", 0);
            }
            PlugInAccessor.InitializeForPS();
            MainWindow.Open("sshsession", desktop =>
            {
                BaseItem item = Connection("ssh-session", "rrdssh", new SSHConnectionProperties { Port = "2222", PuTTYSession = "rrd command" });
                desktop.RefreshTreeLists();
                Open(desktop, item);
                // The command line in the record shows that the session's RemoteCommand, not a
                // shell, ran on the server.
                Listener.Wait(() => File.ReadAllLines(Record).Contains("command: echo from the session"));
                MainWindow.Call(ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId).Single(), "barButtonItemDisconnect_ItemClick", null, null);
                Listener.Wait(() => ConnectionManagerAccessor.ConnectionManager.ConnectionDocuments.Count == 0);
            });
        }

        [Fact]
        public void ARefusedPortIsReportedAndClosesTheConnection()
        {
            // The port is taken before the window opens, so nothing in this test listens on it.
            int closedPort = Listener.ClosedPort();
            PlugInAccessor.InitializeForPS();
            MainWindow.Open("sshrefused", desktop =>
            {
                BaseItem item = Connection("ssh-refused", "rrdssh", new SSHConnectionProperties { Port = closedPort.ToString() });
                desktop.RefreshTreeLists();
                // The OK answer is registered before the double-click that leads to PuTTY's error
                // box.
                MainWindow.AnswerMessageBox(DialogResult.OK);
                MainWindow.Select(desktop.NavigationTreeList, item.ItemId);
                MainWindow.Call(MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl"), "TreeList_DoubleClick", null, EventArgs.Empty);
                // The error is logged with the destination followed by PuTTY's fatal-error title.
                Listener.Wait(() => MessagesAccessor.Messages.GetAllMessages().Any(message => message.Type == MessageTypes.Error && message.Text == "127.0.0.1: PuTTY Fatal Error"));
                // The failed connection is expected to close itself, leaving none open for the
                // item.
                Listener.Wait(() => ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId).Count == 0);
            });
        }

        [Fact]
        public void ATelnetConnectionOpensPuttyOnItsPort()
        {
            // An empty greeting: the listener only accepts the connection and holds it open.
            using (Listener server = new Listener(string.Empty))
            {
                PlugInAccessor.InitializeForPS();
                MainWindow.Open("telnet", desktop =>
                {
                    // Telnet items are built here directly because Connection always creates SSH
                    // connections with a credential.
                    BaseItem item = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "telnet01", NodeRolePropertyIds.ConnectionProperties,
                        new ConnectionProperties { Destination = "127.0.0.1", Protocol = ConnectionProtocols.Telnet });
                    Assert.True(DataAccessor.PropertiesSet(item, Page(NodeRolePropertyIds.Telnet_Connection, new TelnetConnectionProperties { Port = server.Port.ToString() })));
                    desktop.RefreshTreeLists();

                    SSHClientControl client = Open(desktop, item);
                    // One accept proves PuTTY connected to the listener's port.
                    Listener.Wait(() => server.Accepted == 1);
                    // The NUL after -telnet shows it was passed as a whole argument.
                    Assert.Contains("-telnet\0", File.ReadAllText("/proc/" + Putty(client).Id + "/cmdline"));
                    MainWindow.Call(ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId).Single(), "barButtonItemDisconnect_ItemClick", null, null);
                    Listener.Wait(() => ConnectionManagerAccessor.ConnectionManager.ConnectionDocuments.Count == 0);
                });
            }
        }

        [Fact]
        public void AKeyFileKeptInTheEnvironmentIsWrittenWhereItIsMissingAndLogsOn()
        {
            File.WriteAllText(Record, string.Empty);
            // A folder named by a fresh GUID under the temp path keeps runs from sharing the key
            // file.
            string key = Path.Combine(Path.GetTempPath(), "rrd-key-" + Guid.NewGuid().ToString("N"), "id_rsa.ppk");
            Directory.CreateDirectory(Path.GetDirectoryName(key));
            File.Copy("/etc/rrd-ssh/id_rsa.ppk", key);
            PlugInAccessor.InitializeForPS();
            MainWindow.Open("keyfiles", desktop =>
            {
                BaseItem item = Connection("ssh-keyfiles", null, new SSHConnectionProperties { Port = "2222" });
                Assert.True(DataAccessor.PropertiesSet(item, Page(NodeRolePropertyIds.KeyFileProperties, new KeyFileProperties { Filename = key })));
                desktop.RefreshTreeLists();

                // the key files of the SSH page: the file kept in the environment, gone here, then synchronized
                SyncPage.Open(desktop, item.ItemId, NodeRolePropertyIds.SSH_Connection, sshPage =>
                {
                    MainWindow.WhenShown<KeyFilesDialog>(keyFiles =>
                    {
                        // the upload's file dialog chose the key
                        MainWindow.Call(keyFiles, "UploadFile", key);
                        // SaveData and ShowItems store the uploaded key and list it before the
                        // local copy is deleted, so only the stored copy is left for the sync to
                        // write back.
                        MainWindow.Call(keyFiles, "SaveData");
                        MainWindow.Call(keyFiles, "ShowItems");
                        File.Delete(key);
                        using (new MessageBoxes())
                            MainWindow.Field<SimpleButton>(keyFiles, "simpleButtonSync").PerformClick();
                        keyFiles.Close();
                    });
                    // The KeyFilesDialog handler is registered before this click opens the dialog.
                    MainWindow.Field<SimpleButton>(sshPage, "simpleButtonKeyFiles").PerformClick();
                });
                // The sync must have rewritten the deleted file at its own path, byte for byte
                // equal to the original key.
                Assert.Equal(File.ReadAllBytes("/etc/rrd-ssh/id_rsa.ppk"), File.ReadAllBytes(key));

                // Logging on with the restored file, one "shell" line, shows the key is usable.
                Open(desktop, item);
                Listener.Wait(() => File.ReadAllLines(Record).Contains("shell"));
                MainWindow.Call(ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId).Single(), "barButtonItemDisconnect_ItemClick", null, null);
                Listener.Wait(() => ConnectionManagerAccessor.ConnectionManager.ConnectionDocuments.Count == 0);
            });
        }

        [Fact]
        public void ThePuttyStoreOfTheSSHPageCopiesASessionToTheEnvironmentAndBack()
        {
            const string sessions = @"Software\SimonTatham\PuTTY\Sessions";
            using (RegistryKey session = Registry.CurrentUser.CreateSubKey(sessions + @"\rrd%20store"))
                session.SetValue("HostName", "127.0.0.1");
            PlugInAccessor.InitializeForPS();
            MainWindow.Open("puttystore", desktop =>
            {
                BaseItem item = Connection("ssh-store", "rrdssh", new SSHConnectionProperties { Port = "2222" });
                desktop.RefreshTreeLists();

                // registry to environment
                Store(desktop, item, "Registry", "rrd store");
                // The environment keeps the session under its encoded key name, and HostName must
                // have come along with its value.
                Assert.Contains(PuttyStoreDialog.PuttySessions, puttySession => puttySession.Name == "rrd%20store" && puttySession.Items.Any(value => value.Name == "HostName" && (string)value.Value == "127.0.0.1"));

                // environment back to the registry
                Registry.CurrentUser.DeleteSubKeyTree(sessions + @"\rrd%20store");
                Store(desktop, item, "Datastore", "rrd store");
                using (RegistryKey session = Registry.CurrentUser.OpenSubKey(sessions + @"\rrd%20store"))
                    Assert.Equal("127.0.0.1", session.GetValue("HostName"));
            });
        }

        [Fact]
        public void ASessionSavedInPuttysConfigurationIsListedOnTheSSHPageAndConnects()
        {
            // The test body below runs only when RunBesideProgram returns false.
            if (MainWindow.RunBesideProgram("CloudAdminConsole.Tests.SSHConnectTests." + nameof(ASessionSavedInPuttysConfigurationIsListedOnTheSSHPageAndConnects)))
                return;
            File.WriteAllText(Record, string.Empty);
            // Passing false deletes a key left from an earlier run without failing when there is
            // none, so the listing below can only come from the session file the thread writes.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\SimonTatham\PuTTY\Sessions\rrd%20configured", false);
            PlugInAccessor.InitializeForPS();
            MainWindow.Open("puttyconfigure", desktop =>
            {
                BaseItem item = Connection("ssh-configure", "rrdssh", new SSHConnectionProperties { Port = "2222" });
                desktop.RefreshTreeLists();
                SyncPage.Open(desktop, item.ItemId, NodeRolePropertyIds.SSH_Connection, sshPage =>
                {
                    // while "Configure PuTTY" waits: PuTTY saves a session in its store and is closed
                    new System.Threading.Thread(() =>
                    {
                        int putty = 0;
                        for (int i = 0; i < 300 && (putty = ConfigurationPutty()) == 0; i++)
                            System.Threading.Thread.Sleep(100);
                        string sessions = Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".putty", "sessions");
                        Directory.CreateDirectory(sessions);
                        // Session files hold one key=value line each; the file name encodes the
                        // space as %20, as the registry key does.
                        File.WriteAllText(Path.Combine(sessions, "rrd%20configured"), "HostName=127.0.0.1\nRemoteCommand=echo configured\nCloseOnExit=0\n");
                        System.Diagnostics.Process.GetProcessById(putty).Kill();
                    }).Start();
                    // The click waits for the configuration PuTTY to end, which the thread brings
                    // about; the session list is read after it returns.
                    MainWindow.Field<SimpleButton>(sshPage, "simpleButtonConfigure").PerformClick();
                    ComboBoxEdit session = MainWindow.Field<ComboBoxEdit>(sshPage, "comboBoxEditSession");
                    // Single fails if "rrd configured" is not listed, or is listed twice.
                    session.SelectedItem = session.Properties.Items.Cast<object>().Single(entry => entry.ToString() == "rrd configured");
                });

                // the connection runs with the session's remote command
                Open(desktop, item);
                // The remote command from the new session file must reach the server, proving the
                // selection was saved and used.
                Listener.Wait(() => File.ReadAllLines(Record).Contains("command: echo configured"));
                MainWindow.Call(ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId).Single(), "barButtonItemDisconnect_ItemClick", null, null);
                Listener.Wait(() => ConnectionManagerAccessor.ConnectionManager.ConnectionDocuments.Count == 0);
            });
        }

        /// <summary>The process of PuTTY's configuration (Debian's PuTTY without arguments); 0 while there is none.</summary>
        private static int ConfigurationPutty()
        {
            // Folders without a cmdline file, such as /proc/sys, and processes that end during the
            // scan throw an IOException, which the catch skips.
            foreach (string process in Directory.GetDirectories("/proc"))
            {
                try
                {
                    // An exact match, the program path followed by a single NUL, means putty was
                    // started with no arguments, unlike the connection PuTTYs that pass -load or
                    // -telnet.
                    if (File.ReadAllText(Path.Combine(process, "cmdline")) == "/usr/bin/putty\0")
                        return int.Parse(Path.GetFileName(process));
                }
                catch (IOException)
                {
                    // ended meanwhile
                }
            }
            // 0 tells the caller's polling loop that no such process has appeared yet.
            return 0;
        }

        /// <summary>
        /// Opens the PuTTY store from the SSH page of the item's properties and copies the session
        /// from the source to the other store.
        /// </summary>
        private static void Store(Desktop desktop, BaseItem item, string source, string sessionName)
        {
            SyncPage.Open(desktop, item.ItemId, NodeRolePropertyIds.SSH_Connection, sshPage =>
            {
                MainWindow.WhenShown<PuttyStoreDialog>(store =>
                {
                    // The source value decides which store the list shows and which way Copy goes,
                    // "Registry" or "Datastore".
                    MainWindow.Field<RadioGroup>(store, "radioGroupSource").EditValue = source;
                    ListView list = MainWindow.Field<ListView>(store, "listView1");
                    list.Items.Cast<ListViewItem>().Single(listItem => listItem.Text == sessionName).Checked = true;
                    // The OK answer is registered before Copy, whose message box it takes.
                    MainWindow.AnswerMessageBox(DialogResult.OK);
                    MainWindow.Field<SimpleButton>(store, "simpleButtonCopyTo").PerformClick();
                    MainWindow.Field<SimpleButton>(store, "simpleButtonClose").PerformClick();
                });
                // The store dialog's handler is registered before this click opens it.
                MainWindow.Field<SimpleButton>(sshPage, "simpleButtonPuttyStore").PerformClick();
            });
        }

        /// <summary>An SSH connection to 127.0.0.1 as rrdssh (with the password when given).</summary>
        internal static BaseItem Connection(string name, string password, SSHConnectionProperties ssh)
        {
            // Credential and connection share the name; a null password leaves the credential
            // without one, so log-on then needs a key file page.
            BaseItem credential = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, name, NodeRolePropertyIds.CredentialProperties,
                new CredentialsProperties { Username = "rrdssh", Password = password == null ? null : vSecureIT2.SetClearTextPassword(password) });
            BaseItem item = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, name, NodeRolePropertyIds.ConnectionProperties,
                new ConnectionProperties { Destination = "127.0.0.1", Protocol = ConnectionProtocols.SSH });
            // Both pages must be stored; a false result from PropertiesSet fails the test at once.
            Assert.True(DataAccessor.PropertiesSet(item, Page(NodeRolePropertyIds.SSH_Connection, ssh)));
            Assert.True(DataAccessor.PropertiesSet(item, Page(NodeRolePropertyIds.CredAssignment, new AssignedCredentialsProperties { CredentialsId = credential.ItemId })));
            return item;
        }

        /// <summary>The PuTTY the client control started (null when it has ended).</summary>
        private static System.Diagnostics.Process Putty(SSHClientControl client)
        {
            return MainWindow.Field<System.Diagnostics.Process>(client, "m_Putty");
        }

        /// <summary>
        /// Wraps a properties object as a stored page: the page's id plus the object serialized to
        /// XML by its runtime type rather than as object.
        /// </summary>
        internal static PropertiesItemData Page(Guid propertiesId, object properties)
        {
            return new PropertiesItemData { PropertiesId = propertiesId, XmlData = SerializerFunctions.GetXmlStringForObject(properties.GetType(), properties) };
        }

        /// <summary>Connects the item from the tree and waits for PuTTY's window.</summary>
        internal static SSHClientControl Open(Desktop desktop, BaseItem item)
        {
            MainWindow.Select(desktop.NavigationTreeList, item.ItemId);
            MainWindow.Call(MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl"), "TreeList_DoubleClick", null, EventArgs.Empty);
            // Exactly one connection control must be open for the item after the double-click.
            ConnectionControl connection = (ConnectionControl)Assert.Single(ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId));
            SSHClientControl client = MainWindow.AllControls(connection).OfType<SSHClientControl>().Single();
            // Waits up to about 30 s for a non-zero window handle, the sign that PuTTY's window
            // exists.
            Listener.Wait(() => client.ClientControlWndHandle != IntPtr.Zero);
            return client;
        }
    }
}
