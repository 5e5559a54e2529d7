using System;
using System.IO;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CloudAdminConsole.Tests;
using PasswordServers.Tests;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using PlugInPasswordSafe.DataObjects;
using Xunit;

namespace CloudVaultPlugIns.Tests
{
    /// <summary>
    /// PlugInPasswordSafe against the Password Secure SDK stand-in (stubs/PsrApi), whose server is
    /// a file the test seeds.
    /// </summary>
    public class PasswordSecureTests
    {
        private static readonly Guid RootLogin = Guid.NewGuid(), WebLogin = Guid.NewGuid();

        private static string Seed(params object[] containers)
        {
            string host = "psr-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ":11016";
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PsrApi");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, host.Replace(':', '_') + ".json"), JsonConvert.SerializeObject(new
            {
                Databases = new { Ops = new { Users = new { sync = "sync-pw", mfa = "mfa-pw" }, Codes = new { mfa = "424242" }, Containers = containers } }
            }));
            return host;
        }

        private static object Login(Guid id, string description, string username, string password)
        {
            return new
            {
                Id = id, Type = "Login",
                Items = new[]
                {
                    new { Name = "Beschreibung", Value = description, Type = "Text" },
                    new { Name = "Benutzername", Value = username, Type = "Text" },
                    new { Name = "Domain", Value = "CORP", Type = "Text" },
                    new { Name = "Passwort", Value = password, Type = "Password" }
                }
            };
        }

        private static BaseItem SyncFolder(string host, string password, int syncType, string user = "sync")
        {
            PasswordSafeSyncProperties props = new PasswordSafeSyncProperties { HostIp = host, Database = "Ops", CredentialsId = Program.Credential("Password Secure sign-in", user, password), SyncType = syncType, DeleteOption = SyncOptions.SyncDeleteOptions.Delete };
            BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, "Password Secure", NodeRolePropertyIds.Sync_CredFolder_PasswordSafe, props);
            Program.Role(folder.ItemId, NodeRoleIds.CredFolder_PasswordSafe);
            return folder;
        }

        [Fact]
        public void LoginContainersAreSyncedFromThePageAndReadAgainAtConnect()
        {
            string host = Seed(Login(RootLogin, "root", "root", "pw1"), Login(WebLogin, "web", "web", "pw2"));
            Program.Open("psr-sync", desktop =>
            {
                Program.BehindLicenceCheck();
                BaseItem folder = SyncFolder(host, "sync-pw", 0);
                Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_PasswordSafe, page => MainWindow.Field<SimpleButton>(page, "simpleButtonSync").PerformClick());
                Assert.Equal(new[] { "root", "web" }, Program.Below(folder.ItemId));
                CredentialsProperties root = Program.CredentialBelow(folder.ItemId, "root");
                Assert.Equal("CORP", root.Domain);
                Assert.Equal("pw1", Program.Password(root));

                BaseItem external = SyncFolder(host, "sync-pw", 1);
                Assert.Equal(1, Program.CommandLineSync("PasswordSafe", external.ItemId));
                Guid webId = DataAccessor.BaseItemGetAllChilds(external.ItemId).Find(child => child.Text == "web").ItemId;
                Assert.Equal(string.Empty, Program.CredentialBelow(external.ItemId, "web").Username);
                CredentialsProperties used = Program.ConnectWith(webId).CredentialsParameter.CredentialsProperties;
                Assert.Equal("web", used.Username);
                Assert.Equal("pw2", Program.Password(used));
            });
        }

        [Fact]
        public void TwoFoldersOnTwoServersEachGetTheirOwnServersLogins()
        {
            string first = Seed(Login(RootLogin, "root", "root", "pw1"));
            string second = Seed(Login(WebLogin, "web", "web", "pw2"));
            Program.Open("psr-two", desktop =>
            {
                Program.BehindLicenceCheck();
                BaseItem one = SyncFolder(first, "sync-pw", 0);
                Program.OnPage(desktop, one.ItemId, NodeRolePropertyIds.Sync_CredFolder_PasswordSafe, page => MainWindow.Field<SimpleButton>(page, "simpleButtonSync").PerformClick());
                BaseItem two = SyncFolder(second, "sync-pw", 0);
                Program.OnPage(desktop, two.ItemId, NodeRolePropertyIds.Sync_CredFolder_PasswordSafe, page => MainWindow.Field<SimpleButton>(page, "simpleButtonSync").PerformClick());
                Assert.Equal(new[] { "root" }, Program.Below(one.ItemId));
                Assert.Equal(new[] { "web" }, Program.Below(two.ItemId));
            });
        }

        [Fact]
        public void AWrongPasswordEndsTheSyncWithTheLogonError()
        {
            string output = Path.GetTempFileName();
            string host = Seed(Login(RootLogin, "root", "root", "pw1"));
            Program.Open("psr-errors", desktop =>
            {
                BaseItem folder = SyncFolder(host, "wrong", 0);
                Assert.Equal(-100, Program.CommandLineSync("PasswordSafe", folder.ItemId, output));
                Assert.Contains("Error on logon to Password Secure", File.ReadAllText(output));
                Assert.Empty(Program.Below(folder.ItemId));
            });
        }

        [Fact]
        public void ALogonWithPasswordAndCodeIsSubmittedWithBothFields()
        {
            string host = Seed(Login(RootLogin, "root", "root", "pw1"));
            Program.Open("psr-code", desktop =>
            {
                Program.BehindLicenceCheck();
                BaseItem folder = SyncFolder(host, "mfa-pw", 0, "mfa");
                MainWindow.WhenShown<PasswordDialog>(dialog =>
                {
                    MainWindow.Field<TextEdit>(dialog, "m_Password").Text = "424242";
                    MainWindow.Field<SimpleButton>(dialog, "m_ButtonOK").PerformClick();
                });
                using (MessageBoxes boxes = new MessageBoxes())
                {
                    Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_PasswordSafe, page => MainWindow.Field<SimpleButton>(page, "simpleButtonSync").PerformClick());
                    Assert.Empty(boxes.Texts);
                }
                Assert.Equal(new[] { "root" }, Program.Below(folder.ItemId));
            });
        }
    }
}
