/*
 * Checks that SSH connections under a folder with the PSM role log on with the private key the
 * vault server returns for their account, keep that key while its lifetime lasts, and are refused
 * outside such a folder. Each test seeds the server through Data, signs the desktop on to the
 * vault with CyberArkTests.Vault, and builds the folder and connection in SshConnection. It then
 * drives the navigation tree through Connect and inspects two things: the SSH client's process
 * command line, and the plugin's key list, which is keyed by the connection's item id. Connect
 * relies on a "shell" line appearing in the record file, which it empties first.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminConsole.Tests;
using PasswordServers.Tests;
using CloudAdminUI.DockControls;
using CommonHelper.Helper;
using CloudAdminCommon.Helper;
using DevExpress.XtraEditors;
using PlugInCyberArk.DataObjects;
using PlugInCyberArk.Helper;
using PlugInSSHTelnet.Controls;
using PlugInSSHTelnet.DataObjects;
using Xunit;

namespace CloudVaultPlugIns.Tests
{
    /// <summary>
    /// SSH connections of a PSM connection folder log on with the SSH key the PVWA stand-in hands out
    /// (the key of the local sshd's account rrdssh, see .ci/sshd), which is kept while it is valid.
    /// </summary>
    public class CyberArkSshKeyTests
    {
        /// <summary>
        /// Read by Connect to tell when a session has logged on; it is emptied before every
        /// connect, so a "shell" line left by an earlier session cannot end the wait too early.
        /// </summary>
        private const string Record = "/home/rrdssh/record";

        /// <summary>
        /// Seed for the server: one vault user, one account whose id matches the AccountId
        /// SshConnection stores, and an SSH key whose lifetime is passed through unchanged. The
        /// tests pass 0 for a key that is stale at once and 3600 for one that should be kept. The
        /// key file is read on every call, so it must exist on the machine running the tests.
        /// </summary>
        private static object Data(long lifetime)
        {
            return new
            {
                Users = new { vaultadmin = "vault-pw" },
                Accounts = new[] { new { id = "14_1", name = "rrdssh-lnx01", userName = "rrdssh", address = "127.0.0.1", safeName = "Linux", platformId = "UnixSSH" } },
                SshKey = new { privateKey = File.ReadAllText("/etc/rrd-ssh/id_rsa.ppk"), lifetime }
            };
        }

        /// <summary>
        /// A folder whose CyberArk page (set as a user sets it) names the vault user and uses the SSH
        /// key cache, holding an SSH connection to the account over the local sshd.
        /// </summary>
        private static BaseItem SshConnection(CloudAdminConsole.Desktop desktop)
        {
            // Only this credential's user name is checked later: the first test expects it in the
            // final user@target argument that the <VaultUserName> placeholder produces.
            Guid vaultUser = Program.Credential("vault user", "rrdssh", "unused");
            BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Linux PSM");
            // This role is what the last test leaves out; a connection without such a parent
            // folder is refused.
            Program.Role(folder.ItemId, NodeRoleIds.Sync_Cyberark_PAM);
            Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_ConnectionFolder_CyberArk, page =>
            {
                MainWindow.Field<PopupContainerEdit>(page, "popupContainerEditCreds").EditValue = DataAccessor.BaseItemGet(vaultUser);
                // Turning the key cache on is what makes the plugin keep the key in
                // CyberArkSSHKeyList between connects.
                MainWindow.Field<CheckEdit>(page, "checkEditUseCacheKeyForSSH").Checked = true;
            });

            // The connection sits directly under the folder, so its ParentItemId is the folder
            // whose page the cache test opens again.
            BaseItem connection = MainWindow.AddItem(folder.ItemId, NodeTypeIds.Connection, "lnx01", NodeRolePropertyIds.ConnectionProperties,
                new ConnectionProperties { Destination = "127.0.0.1", Protocol = ConnectionProtocols.SSH });
            // The local sshd listens on 2222, so the SSH page has to carry the port; PropertiesSet
            // returns false if the page is not stored.
            Assert.True(DataAccessor.PropertiesSet(connection, Page(NodeRolePropertyIds.SSH_Connection, new SSHConnectionProperties { Port = "2222" })));
            // AccountId must equal the seeded account id, otherwise the server has no key to hand
            // out for this connection.
            Assert.True(DataAccessor.PropertiesSet(connection, Page(NodeRolePropertyIds.Connection_Cyberark_PAM,
                new CyberArkConnectionProperties { AccountId = "14_1", AccountName = "rrdssh-lnx01", ConnectionComponent = "PSM-SSH", SSHConnectParams = "<VaultUserName>@<CyberArkTarget>" })));
            // The tree is refreshed so that Connect's Select can find the items just added.
            desktop.RefreshTreeLists();
            return connection;
        }

        /// <summary>
        /// Wraps a property object as a stored page, serialized to XML under its runtime type, so
        /// PropertiesSet saves it the way the UI would.
        /// </summary>
        private static PropertiesItemData Page(Guid propertiesId, object properties)
        {
            return new PropertiesItemData { PropertiesId = propertiesId, XmlData = SerializerFunctions.GetXmlStringForObject(properties.GetType(), properties) };
        }

        /// <summary>
        /// Connects the item from the tree, waits until the session has logged on, disconnects it and
        /// returns PuTTY's command line (its arguments separated by \0).
        /// </summary>
        private static string Connect(CloudAdminConsole.Desktop desktop, BaseItem item)
        {
            File.WriteAllText(Record, string.Empty);
            MainWindow.Select(desktop.NavigationTreeList, item.ItemId);
            // Runs the tree's private double-click handler, the same path a user's double-click
            // takes.
            MainWindow.Call(MainWindow.Field<NavigationControl>(desktop, "m_NavigationControl"), "TreeList_DoubleClick", null, EventArgs.Empty);
            // Assert.Single requires exactly one open connection for the item; this only holds
            // because every Connect waits for the previous document to close.
            ConnectionControl connection = (ConnectionControl)Assert.Single(ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(item.ItemId));
            SSHClientControl client = MainWindow.AllControls(connection).OfType<SSHClientControl>().Single();
            Listener.Wait(() => File.ReadAllLines(Record).Contains("shell"));
            // On Linux, /proc/<pid>/cmdline holds the process arguments separated by NUL
            // characters, and that raw text is returned as it is.
            string commandLine = File.ReadAllText("/proc/" + MainWindow.Field<System.Diagnostics.Process>(client, "m_Putty").Id + "/cmdline");
            MainWindow.Call(connection, "barButtonItemDisconnect_ItemClick", null, null);
            // Waits until every connection document has closed, so the next Connect starts with
            // none open.
            Listener.Wait(() => ConnectionManagerAccessor.ConnectionManager.ConnectionDocuments.Count == 0);
            return commandLine;
        }

        [Fact]
        public void AnSshConnectionLogsOnWithTheSshKeyOfTheVault()
        {
            using (PasswordServer server = new PasswordServer("CyberArkServer", Data(3600)))
            {
                Program.Open("cyberark-sshkey", desktop =>
                {
                    CyberArkTests.Vault(desktop, server, "vault-pw");
                    BaseItem connection = SshConnection(desktop);

                    string commandLine = Connect(desktop, connection);
                    // The plugin records the key file it wrote under the connection's item id.
                    string keyFile = CyberArkConfigDataAccessor.CyberArkSSHKeyList[connection.ItemId].ppkFilename;
                    // The NULs on both sides make "-i" and the path whole arguments, so a longer
                    // path with this one as a prefix would not match.
                    Assert.Contains("\0-i\0" + keyFile + "\0", commandLine);
                    // The last argument is the template's user@target with the vault user name and
                    // the account address filled in.
                    Assert.EndsWith("\0rrdssh@127.0.0.1\0", commandLine);
                    // Both files are trimmed before comparing, so trailing whitespace or newlines
                    // do not count.
                    Assert.Equal(File.ReadAllText("/etc/rrd-ssh/id_rsa.ppk").Trim(), File.ReadAllText(keyFile).Trim());
                });
            }
        }

        [Fact]
        public void TheCachedSshKeyIsUsedUntilItExpires()
        {
            // A lifetime of 0 makes each fetched key stale at once.
            using (PasswordServer server = new PasswordServer("CyberArkServer", Data(0)))
            {
                Program.Open("cyberark-sshcache", desktop =>
                {
                    CyberArkTests.Vault(desktop, server, "vault-pw");
                    BaseItem connection = SshConnection(desktop);
                    // Read again each time because a new fetch replaces the connection's entry.
                    Func<string> cachedKey = () => CyberArkConfigDataAccessor.CyberArkSSHKeyList[connection.ItemId].ppkFilename;

                    // a key that expired at once is fetched again
                    Connect(desktop, connection);
                    string expired = cachedKey();
                    Connect(desktop, connection);
                    string valid = cachedKey();
                    // Different file names show that the second connect fetched a new key instead
                    // of reusing the stale one.
                    Assert.NotEqual(expired, valid);

                    // a key valid for an hour is kept: the next connect takes the same key file (the folder page,
                    // opened again and closed, keeps the vault user)
                    server.Seed(Data(3600));
                    Program.OnPage(desktop, connection.ParentItemId, NodeRolePropertyIds.Sync_ConnectionFolder_CyberArk, page => { });
                    // This connect replaces the stale key with one valid for 3600 seconds.
                    Connect(desktop, connection);
                    valid = cachedKey();
                    // A second connect within the lifetime must pass the same key file to the SSH
                    // client.
                    Assert.Contains("\0-i\0" + valid + "\0", Connect(desktop, connection));
                    Assert.Equal(valid, cachedKey());
                });
            }
        }

        [Fact]
        public void AnSshConnectionOutsideAPsmFolderIsNotConnected()
        {
            using (PasswordServer server = new PasswordServer("CyberArkServer", Data(3600)))
            {
                Program.Open("cyberark-sshnofolder", desktop =>
                {
                    CyberArkTests.Vault(desktop, server, "vault-pw");
                    // The connection is created directly under the connections root, so it has no
                    // folder with PSM settings above it.
                    BaseItem connection = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "lnx02", NodeRolePropertyIds.ConnectionProperties,
                        new ConnectionProperties { Destination = "127.0.0.1", Protocol = ConnectionProtocols.SSH });
                    Assert.True(DataAccessor.PropertiesSet(connection, Page(NodeRolePropertyIds.Connection_Cyberark_PAM, new CyberArkConnectionProperties { AccountId = "14_1", SSHConnectParams = "<VaultUserName>@<CyberArkTarget>" })));
                    // Every message box is answered with Yes, and its text is collected for the
                    // check that follows.
                    using (MessageBoxes boxes = new MessageBoxes(DialogResult.Yes))
                    {
                        Assert.False(ConnectionManagerAccessor.ConnectionManager.Connect(StandardItemHelper.GetConnection(connection.ItemId, false), new ConnectionOptions(), null));
                        Assert.Contains(boxes.Texts, text => text.EndsWith("No parent folder with Cyberark settings found - Terminate action"));
                    }
                    // The refused connect must not create a key entry for the connection.
                    Assert.False(CyberArkConfigDataAccessor.CyberArkSSHKeyList.ContainsKey(connection.ItemId));
                });
            }
        }
    }
}
