/*
 * Drives the PAM quick connect panel of the CyberArk plug-in against a password server holding
 * three accounts in two safes, two connectors and a PSM host. OpenPanel stores the access
 * credential and accounts filter, enters the vault URL and clears the cached token. It then drops
 * the panel the plug-in still holds and clicks the menu item, so a new panel is built and
 * returned. The tests check the filtered accounts and the connection sent through the PSM, the
 * credential taken from the quick-connect history, and a refresh after the server has gone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminConsole.Tests;
using PasswordServers.Tests;
using CommonHelper.Helper;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using PlugInCyberArk.Controls;
using PlugInCyberArk.DataObjects;
using PlugInCyberArk.Helper;
using Xunit;

namespace CloudVaultPlugIns.Tests
{
    /// <summary>
    /// The PAM quick connect panel of PlugInCyberArk, opened from the administration menu, against the PVWA
    /// stand-in (stubs/CyberArkServer).
    /// </summary>
    public class CyberArkQuickConnectTests
    {
        /// <summary>
        /// The PSM address and port are where connections are sent. Each account lists its own
        /// components, and the tests filter accounts by safeName.
        /// </summary>
        private static object Data(int psmPort)
        {
            return new
            {
                Users = new { vaultadmin = "vault-pw" },
                Psm = new { address = "127.0.0.1", port = psmPort.ToString(), user = "PSMShadow" },
                Accounts = new[]
                {
                    new { id = "12_1", name = "root-srv01", userName = @"CORP\root", address = "srv01.corp.example", safeName = "Servers", platformId = "WinDomain", Components = new[] { "PSM-RDP" } },
                    new { id = "12_2", name = "web-srv02", userName = "web", address = "srv02.corp.example", safeName = "Servers", platformId = "UnixSSH", Components = new[] { "PSM-SSH" } },
                    new { id = "13_1", name = "admin-ws01", userName = "admin", address = "ws01.corp.example", safeName = "Workstations", platformId = "WinDomain", Components = new[] { "PSM-RDP" } }
                },
                Connectors = new[] { new { ID = "PSM-RDP", DisplayName = "Remote Desktop" }, new { ID = "PSM-SSH", DisplayName = "SSH" } }
            };
        }

        /// <summary>
        /// The vault's address on the settings page; the access settings: the credential the panel logs on with and the
        /// filter of its accounts list. Returns the panel, opened from the administration menu.
        /// </summary>
        private static PAMQuickConnectControl OpenPanel(CloudAdminConsole.Desktop desktop, PasswordServer server, string accountsFilter)
        {
            // the RDP protocol as the RDP plug-in registers it (its client is not loaded here)
            ConnectionProtocolsAccessor.SetProtocol(new ConnectionProtocolProperties(ConnectionProtocols.RDP, "RDP", null, true, NodeRoleIds.RemoteAccessRDP, true));
            // A new credential item that the panel logs on with, referenced from the access
            // settings below.
            Guid credential = Program.Credential("CyberArk sign-in", "vaultadmin", "vault-pw");
            // Written straight to the global settings item as serialized CyberArkAccessSettings,
            // without going through a page.
            DataAccessor.PropertiesSet(DataAccessor.GlobalSettingsBaseItem, new PropertiesItemData { ItemId = ConfigDataAccessor.SettingsId, PropertiesId = NodeRolePropertyIds.CyberarkSettings_Access,
                XmlData = SerializerFunctions.GetXmlStringForObject(typeof(CyberArkAccessSettings), new CyberArkAccessSettings { CredentialsId = credential, AccountsFilter = accountsFilter }) });
            // Entered without the URL's trailing slash.
            Program.OnPage(desktop, Guid.Empty, NodeRolePropertyIds.CyberarkSettings_Environment, page => MainWindow.Field<TextEdit>(page, "textEditUrl").Text = server.Url.TrimEnd('/'));
            // Cleared so the panel logs on anew instead of reusing a token.
            CyberArkCacheAccessor.Token = string.Empty;
            // the plug-in stays loaded from an earlier window of this process: its panel is made anew, as in a new run
            object plugIn = ((List<CloudAdminAPI.Interfaces.IPlugIn>)typeof(PlugInAccessor).GetField("m_PlugIns", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).OfType<PlugInCyberArk.PlugInCyberArk>().Single();
            // Nulling the cached panel makes the menu click below create it again.
            plugIn.GetType().GetField("m_PAMQuickConnectControl", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(plugIn, null);

            // The bar item is found by its name.
            MainWindow.Field<BarManager>(desktop, "barManager1").Items.OfType<BarItem>().Single(barItem => barItem.Name == "CustomBarItemCyberark PAM quick connect").PerformClick();
            // The field now holds the panel that the click created.
            return MainWindow.Field<PAMQuickConnectControl>(plugIn, "m_PAMQuickConnectControl");
        }

        /// <summary>The refresh button of the accounts list.</summary>
        private static void RefreshAccounts(PAMQuickConnectControl panel)
        {
            ((Button)MainWindow.Field<LookUpEdit>(panel, "lookUpEditAccounts").Controls.OfType<FlowLayoutPanel>().Single().Controls[1]).PerformClick();
        }

        [Fact]
        public void ThePamQuickConnectListsTheSafesAccountsAndConnectsThroughThePsm()
        {
            // Port 0 gives a free port. The listener only supplies the PSM port and never accepts.
            System.Net.Sockets.TcpListener psm = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            psm.Start();
            int psmPort = ((System.Net.IPEndPoint)psm.LocalEndpoint).Port;
            using (PasswordServer server = new PasswordServer("CyberArkServer", Data(psmPort)))
            {
                Program.Open("cyberark-quick", desktop =>
                {
                    // The filter keeps only the Servers safe.
                    PAMQuickConnectControl panel = OpenPanel(desktop, server, "safeName eq Servers");
                    MainWindow.Field<LookUpEdit>(panel, "lookUpEditServername").Text = "srv01.corp.example";
                    // the accounts of the safe only, read as the panel opens; the account's own connection components
                    Assert.Equal(new[] { @"CORP\root", "web" }, MainWindow.Pick(MainWindow.Field<LookUpEdit>(panel, "lookUpEditAccounts"), @"CORP\root"));
                    // Only PSM-RDP, the component of the chosen account, is offered, even though
                    // the server also lists PSM-SSH.
                    Assert.Equal(new[] { "PSM-RDP" }, MainWindow.Pick(MainWindow.Field<LookUpEdit>(panel, "lookUpEditComponents"), "PSM-RDP"));

                    using (new MessageBoxes(DialogResult.Yes))
                        MainWindow.Field<SimpleButton>(panel, "simpleButtonConnect").PerformClick();

                    // The parameters the panel built are read from its field after Connect.
                    ConnectionParameter connParams = MainWindow.Field<ConnectionParameter>(panel, "m_ConnParams");
                    // The connection goes to the PSM host, not to the chosen server.
                    Assert.Equal("127.0.0.1", connParams.ConnectionProperties.Destination);
                    Assert.Equal(psmPort, connParams.CustomPort);
                    // The RDP user is the PSM user from the server data.
                    Assert.Equal("PSMShadow", connParams.SpecialParameters["RDP-Username"]);
                    // The shell value carries the account user after /u, the server after /a and
                    // the component after /c.
                    Assert.Equal(@"psm /u CORP\root /a srv01.corp.example /c PSM-RDP", connParams.SpecialParameters["RDP-AlternateShell"]);
                });
            }
            psm.Stop();
        }

        [Fact]
        public void AServerPickedFromTheHistoryTakesItsCredential()
        {
            // A PSM port of 0, since no connection is made here.
            using (PasswordServer server = new PasswordServer("CyberArkServer", Data(0)))
            {
                Program.Open("cyberark-quick-history", desktop =>
                {
                    InternalSettings settings = ConfigDataAccessor.InternalSettings;
                    // Two history entries, each with its own credential.
                    settings.QuickConnectItems.Add(new QuickConnectItem { Server = "srv01.corp.example", Protocol = ConnectionProtocols.RDP, CredentialsId = Program.Credential("First sign-in", "first", "pw-1") });
                    settings.QuickConnectItems.Add(new QuickConnectItem { Server = "srv02.corp.example", Protocol = ConnectionProtocols.RDP, CredentialsId = Program.Credential("Second sign-in", "second", "pw-2") });
                    // The changed settings are written back through the setter.
                    ConfigDataAccessor.InternalSettings = settings;
                    PAMQuickConnectControl panel = OpenPanel(desktop, server, string.Empty);
                    // The panel starts with the credential of the first history entry.
                    Assert.Equal("First sign-in", MainWindow.Field<PopupContainerEdit>(panel, "popupContainerEditCreds").Text);

                    Assert.Equal(new[] { "srv01.corp.example", "srv02.corp.example" }, MainWindow.Pick(MainWindow.Field<LookUpEdit>(panel, "lookUpEditServername"), "srv02.corp.example"));
                    // Choosing the second server switches to that entry's credential.
                    Assert.Equal("Second sign-in", MainWindow.Field<PopupContainerEdit>(panel, "popupContainerEditCreds").Text);
                });
            }
        }

        [Fact]
        public void ARefreshWhileTheVaultIsUnreachableSaysNoAccountsFoundAndKeepsTheList()
        {
            using (PasswordServer server = new PasswordServer("CyberArkServer", Data(0)))
            {
                Program.Open("cyberark-quick-down", desktop =>
                {
                    // With an empty filter, all three accounts are read as the panel opens.
                    PAMQuickConnectControl panel = OpenPanel(desktop, server, string.Empty);
                    // Disposing the server leaves the vault unreachable for the refresh.
                    server.Dispose();
                    using (MessageBoxes boxes = new MessageBoxes(DialogResult.Yes))
                    {
                        RefreshAccounts(panel);
                        // Only the end of the message, ": No accounts found", is checked.
                        Assert.Contains(boxes.Texts, text => text.EndsWith(": No accounts found"));
                    }
                    // The list keeps the three accounts read at opening instead of being emptied.
                    Assert.Equal(new[] { @"CORP\root", "web", "admin" }, MainWindow.Pick(MainWindow.Field<LookUpEdit>(panel, "lookUpEditAccounts"), "web"));
                });
            }
        }
    }
}
