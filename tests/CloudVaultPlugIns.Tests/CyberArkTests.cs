using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminConsole.Tests;
using PasswordServers.Tests;
using DevExpress.XtraEditors;
using PlugInCyberArk.DataObjects;
using PlugInCyberArk.Helper;
using Xunit;

namespace CloudVaultPlugIns.Tests
{
    /// <summary>
    /// PlugInCyberArk against the PVWA stand-in (stubs/CyberArkServer).
    /// </summary>
    public class CyberArkTests
    {
        internal static object Data(params object[] accounts)
        {
            return Data(0, accounts);
        }

        private static object Data(int psmPort, params object[] accounts)
        {
            return new
            {
                Users = new { vaultadmin = "vault-pw" },
                Psm = new { address = "127.0.0.1", port = psmPort.ToString(), user = "PSMShadow" },
                Accounts = accounts,
                Connectors = new[] { new { ID = "PSM-RDP", DisplayName = "Remote Desktop" }, new { ID = "PSM-SSH", DisplayName = "SSH" } }
            };
        }

        internal static object Account(string id, string name, string userName)
        {
            return new { id, name, userName, address = "srv01.corp.example", safeName = "Servers", platformId = "WinDomain" };
        }

        /// <summary>The vault's address on the settings page, the access credential on the access page.</summary>
        internal static Guid Vault(CloudAdminConsole.Desktop desktop, PasswordServer server, string password)
        {
            Guid credential = Program.Credential("CyberArk sign-in", "vaultadmin", password);
            AccessCredential(desktop, credential);
            Program.OnPage(desktop, Guid.Empty, NodeRolePropertyIds.CyberarkSettings_Environment, page => MainWindow.Field<TextEdit>(page, "textEditUrl").Text = server.Url.TrimEnd('/'));
            CyberArkCacheAccessor.Token = string.Empty;
            return credential;
        }

        /// <summary>The credential that logs on to the vault, picked on the settings' access page.</summary>
        internal static void AccessCredential(CloudAdminConsole.Desktop desktop, Guid credential)
        {
            Program.OnPage(desktop, Guid.Empty, NodeRolePropertyIds.CyberarkSettings_Access, page => MainWindow.Field<PopupContainerEdit>(page, "popupContainerEditCreds").EditValue = DataAccessor.BaseItemGet(credential));
        }

        private static BaseItem CredentialFolder(PasswordServer server, Guid credential)
        {
            CyberArkCredSyncProperties props = new CyberArkCredSyncProperties { HostIp = server.Url.TrimEnd('/'), CredentialsId = credential, DeleteOption = SyncOptions.SyncDeleteOptions.Delete };
            BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, "CyberArk", NodeRolePropertyIds.Sync_CredFolder_CyberArk, props);
            Program.Role(folder.ItemId, NodeRoleIds.CredFolder_Cyberark);
            return folder;
        }

        [Fact]
        public void ThePvwaLogonReadsTheComponentsAndSyncsTheVaultsAccounts()
        {
            using (PasswordServer server = new PasswordServer("CyberArkServer", Data(Account("12_1", "root-srv01", @"CORP\root"), Account("12_2", "backup-srv01", "backup"))))
            {
                Program.Open("cyberark-sync", desktop =>
                {
                    Guid credential = Vault(desktop, server, "vault-pw");

                    // the settings page logs on and lists the PSM connection components (read from the vault, not per account)
                    Program.OnPage(desktop, Guid.Empty, NodeRolePropertyIds.CyberarkSettings_Environment, page =>
                    {
                        MainWindow.Field<CheckEdit>(page, "checkEditUseUndocumentedAPIConnComp").Checked = false;
                        MainWindow.Field<SimpleButton>(page, "simpleButtonRefreshComponents").PerformClick();
                    });
                    Assert.Equal(new[] { "PSM-RDP", "PSM-SSH" }, CyberArkConfigDataAccessor.CyberArkEnvSettings.ConnectorsAll.Select(connector => connector.ID));
                    Assert.Equal(server.Url.TrimEnd('/'), CyberArkConfigDataAccessor.CyberArkEnvSettings.Url);

                    BaseItem folder = CredentialFolder(server, credential);
                    Assert.Equal(1, Program.CommandLineSync("CyberArk", folder.ItemId));
                    Assert.Equal(new[] { "backup-srv01", "root-srv01" }, Program.Below(folder.ItemId));
                    CredentialsProperties root = Program.CredentialBelow(folder.ItemId, "root-srv01");
                    Assert.Equal("root", root.Username);
                    Assert.Equal("CORP", root.Domain);

                    server.Seed(Data(Account("12_1", "root-srv01", @"CORP\root"), Account("12_3", "web-srv02", "web")));
                    Assert.Equal(1, Program.CommandLineSync("CyberArk", folder.ItemId));
                    Assert.Equal(new[] { "root-srv01", "web-srv02" }, Program.Below(folder.ItemId));

                    // a filter the vault refuses ends the sync, and the folder keeps its credentials
                    Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_CyberArk, page => MainWindow.Field<TextEdit>(page, "textEditFilter").Text = "Servers");
                    Assert.Equal(-100, Program.CommandLineSync("CyberArk", folder.ItemId));
                    Assert.Equal(new[] { "root-srv01", "web-srv02" }, Program.Below(folder.ItemId));
                });
            }
        }

        [Fact]
        public void AVaultOfMoreThanOnePageSyncsEveryAccount()
        {
            object[] accounts = Enumerable.Range(1, 51).Select(number => Account("12_" + number, "srv" + number.ToString("00"), "admin")).ToArray();
            using (PasswordServer server = new PasswordServer("CyberArkServer", Data(accounts)))
            {
                Program.Open("cyberark-pages", desktop =>
                {
                    BaseItem folder = CredentialFolder(server, Vault(desktop, server, "vault-pw"));
                    Assert.Equal(1, Program.CommandLineSync("CyberArk", folder.ItemId));
                    Assert.Equal(51, Program.Below(folder.ItemId).Length);
                });
            }
        }

        [Fact]
        public void ARadiusLogonReadsTheComponents()
        {
            using (PasswordServer server = new PasswordServer("CyberArkServer", Data()))
            {
                Program.Open("cyberark-radius", desktop =>
                {
                    Vault(desktop, server, "vault-pw");
                    Program.OnPage(desktop, Guid.Empty, NodeRolePropertyIds.CyberarkSettings_Environment, page =>
                    {
                        ComboBoxEdit methods = MainWindow.Field<ComboBoxEdit>(page, "comboBoxEditLogonMethod");
                        methods.SelectedItem = methods.Properties.Items.Cast<object>().Single(entry => entry.ToString() == "RADIUS");
                        MainWindow.Field<CheckEdit>(page, "checkEditUseUndocumentedAPIConnComp").Checked = false;
                    });
                    Program.OnPage(desktop, Guid.Empty, NodeRolePropertyIds.CyberarkSettings_Environment, page => MainWindow.Field<SimpleButton>(page, "simpleButtonRefreshComponents").PerformClick());
                    Assert.Equal(CyberArkAuthTypes.Radius, CyberArkConfigDataAccessor.CyberArkEnvSettings.LogonMethod);
                    Assert.Equal(new[] { "PSM-RDP", "PSM-SSH" }, CyberArkConfigDataAccessor.CyberArkEnvSettings.ConnectorsAll.Select(connector => connector.ID));
                });
            }
        }

        [Fact]
        public void TheRadiusOtpAndMailPinMethodsAreSaved()
        {
            Program.Open("cyberark-radius-otp", desktop =>
            {
                foreach (Tuple<string, CyberArkAuthTypes> method in new[] { Tuple.Create("RADIUS (OTP)", CyberArkAuthTypes.RadiusOTP), Tuple.Create("RADIUS (Mail-PIN/Passcode)", CyberArkAuthTypes.RadiusMailPin) })
                {
                    Program.OnPage(desktop, Guid.Empty, NodeRolePropertyIds.CyberarkSettings_Environment, page =>
                    {
                        ComboBoxEdit methods = MainWindow.Field<ComboBoxEdit>(page, "comboBoxEditLogonMethod");
                        methods.SelectedItem = methods.Properties.Items.Cast<object>().Single(entry => entry.ToString() == method.Item1);
                    });
                    Assert.Equal(method.Item2, CyberArkConfigDataAccessor.CyberArkEnvSettings.LogonMethod);
                }
            });
        }

        [Fact]
        public void APsmConnectionConnectsWithTheRdpFileOfTheVault()
        {
            System.Net.Sockets.TcpListener psm = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            psm.Start();
            int psmPort = ((System.Net.IPEndPoint)psm.LocalEndpoint).Port;
            using (PasswordServer server = new PasswordServer("CyberArkServer", Data(psmPort, Account("12_1", "root-srv01", @"CORP\root"))))
            {
                Program.Open("cyberark-psm", desktop =>
                {
                    Vault(desktop, server, "vault-pw");
                    BaseItem connection = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "srv01", NodeRolePropertyIds.Connection_Cyberark_PAM,
                        new CyberArkConnectionProperties { AccountId = "12_1", AccountName = "root-srv01", ConnectionComponent = "PSM-RDP" });
                    ConnectionParameter connParams = StandardItemHelper.GetConnection(connection.ItemId, false);
                    connParams.ConnectionProperties.Destination = "srv01.corp.example";
                    using (new MessageBoxes(DialogResult.Yes))
                        ConnectionManagerAccessor.ConnectionManager.Connect(connParams, new ConnectionOptions(), null);

                    Assert.Equal("127.0.0.1", connParams.ConnectionProperties.Destination);
                    Assert.Equal(psmPort, connParams.CustomPort);
                    Assert.Equal("PSMShadow", connParams.SpecialParameters["RDP-Username"]);
                    Assert.Equal(@"psm /u CORP\root /a srv01.corp.example /c PSM-RDP", connParams.SpecialParameters["RDP-AlternateShell"]);
                    Assert.Equal("false", connParams.SpecialParameters["RDP-EnableCredSspSupport"]);
                });
            }
            psm.Stop();
        }

        [Fact]
        public void AnExpiredSessionAsksToLogOnAgain()
        {
            using (PasswordServer server = new PasswordServer("CyberArkServer", Data()))
            {
                Program.Open("cyberark-expired", desktop =>
                {
                    Vault(desktop, server, "vault-pw");
                    CyberArkCacheAccessor.Token = "sessdata=expired";
                    using (MessageBoxes boxes = new MessageBoxes(DialogResult.Yes))
                    {
                        Program.OnPage(desktop, Guid.Empty, NodeRolePropertyIds.CyberarkSettings_Environment, page =>
                        {
                            MainWindow.Field<CheckEdit>(page, "checkEditUseUndocumentedAPIConnComp").Checked = false;
                            MainWindow.Field<SimpleButton>(page, "simpleButtonRefreshComponents").PerformClick();
                        });
                        Assert.Contains("Information: Token expired - do you want to authenticate again?", boxes.Texts);
                    }
                    Assert.Equal(2, CyberArkConfigDataAccessor.CyberArkEnvSettings.ConnectorsAll.Count);
                });
            }
        }

        [Fact]
        public void AWrongPasswordEndsTheSyncWithTheVaultsAnswer()
        {
            string output = Path.GetTempFileName();
            using (PasswordServer server = new PasswordServer("CyberArkServer", Data(Account("12_1", "root-srv01", "root"))))
            {
                Program.Open("cyberark-errors", desktop =>
                {
                    BaseItem folder = CredentialFolder(server, Vault(desktop, server, "wrong"));
                    Assert.Equal(-100, Program.CommandLineSync("CyberArk", folder.ItemId, output));
                    Assert.Contains("Warning: Synchronization failed - Forbidden", File.ReadAllText(output));
                    Assert.Empty(Program.Below(folder.ItemId));
                });
            }
        }
    }
}
