using System;
using System.Collections.Generic;
using System.IO;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminConsole.Tests;
using CommonHelper.License;
using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using PlugIn1Password.DataObjects;
using PlugIn1Password.Helper;
using prileno.vSIT2;
using Xunit;

namespace SyncPlugIns.Tests
{
    /// <summary>
    /// 1Password sync folders: the plug-in runs the "op" stand-in (stubs/OnePassword) through the
    /// runspace of the PowerShell stand-in, on a vault seeded in the test's folder.
    /// </summary>
    public class OnePasswordTests
    {
        private static readonly string Op = Path.Combine(Path.GetDirectoryName(typeof(OnePasswordTests).Assembly.Location), "op.exe");

        /// <summary>
        /// Seeds the vault of the client version: the private vault and "Ops", and the logins
        /// (title, password, vault id); the settings point at op.
        /// </summary>
        private static void Vault(string version, params string[] logins)
        {
            JArray items = new JArray(new JObject { ["id"] = "note-1", ["title"] = "a note", ["vault"] = "v-ops", ["category"] = "SECURE_NOTE" });
            for (int i = 0; i < logins.Length; i += 3)
                items.Add(new JObject { ["id"] = "id-" + logins[i], ["title"] = logins[i], ["vault"] = logins[i + 2], ["category"] = "LOGIN", ["username"] = @"CORP\" + logins[i], ["password"] = logins[i + 1] });
            JObject vault = new JObject { ["version"] = version, ["account"] = "my", ["subdomain"] = "example", ["email"] = "admin@example.com", ["secretKey"] = "A3-SECRET", ["masterPassword"] = "master-pw",
                ["vaults"] = new JArray(new JObject { ["id"] = "v-private", ["name"] = "Private", ["type"] = "PERSONAL" }, new JObject { ["id"] = "v-ops", ["name"] = "Ops", ["type"] = "USER_CREATED" }), ["items"] = items };
            Environment.SetEnvironmentVariable("OP_CONFIG_DIR", MainWindow.Folder);
            File.WriteAllText(Path.Combine(MainWindow.Folder, "vault.json"), vault.ToString());
            OnePasswordConfigDataAccessor.OnePasswordSettings = new OnePasswordSettings { OpPath = Op, SubDomain = "example", Version = version.StartsWith("1") ? OnePasswordCliVersion.Version1x : OnePasswordCliVersion.Version2x };
        }

        private static BaseItem Folder(string masterPassword, string secret, int syncType)
        {
            BaseItem login = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "1Password login", NodeRolePropertyIds.CredentialProperties, new CredentialsProperties { Username = "admin@example.com", Password = vSecureIT2.SetClearTextPassword(masterPassword) });
            OnePasswordSyncProperties properties = new OnePasswordSyncProperties { CredentialsId = login.ItemId, Secret = secret, SyncType = syncType, SyncPrivateVault = true, SyncSharedVault = true, DeleteOption = SyncOptions.SyncDeleteOptions.Delete };
            return SyncPage.AddFolder(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, NodeRoleIds.CredFolder_OnePassword, "1Password", NodeRolePropertyIds.Sync_CredFolder_1Password, properties);
        }

        [Fact]
        public void SynchronizeNowFillsTheFolderFromTheVaultsBehindTheFreewareCheck()
        {
            SyncPage.Open("onepassword-page", desktop =>
            {
                Vault("2.24.0", "root", "pw1", "v-ops", "mine", "pw2", "v-private");
                BaseItem folder = Folder("master-pw", "my", (int)SyncOptions.SyncTypes.Import);

                SyncPage.Licence(ProductType.Freeware);
                Assert.Contains(SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_1Password, "simpleButtonSync"), text => text.Contains(CloudAdminResources.Resources.Sync_Freeware_NotAllowed));
                Assert.Empty(SyncPage.Below(folder.ItemId));

                SyncPage.Licence(ProductType.Enterprise);
                SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_1Password, "simpleButtonSync");
                Assert.Equal(new[] { "mine", "Ops", "Private", "root" }, SyncPage.Below(folder.ItemId));
                Assert.Equal("pw1", SyncPage.Password(folder.ItemId, "root"));
                Assert.Equal("pw2", SyncPage.Password(folder.ItemId, "mine"));
                Assert.NotEqual(DateTime.MinValue, SyncPage.Stored<OnePasswordSyncProperties>(folder.ItemId).LastSync);
            });
        }

        [Fact]
        public void CommandLineSyncWithTheVersion1ClientUpdatesChangedAndDeletesRemovedItems()
        {
            SyncPage.Open("onepassword-cmd", desktop =>
            {
                Vault("1.12.4", "root", "pw1", "v-ops", "backup", "pw2", "v-ops");
                BaseItem folder = Folder("master-pw", "A3-SECRET", (int)SyncOptions.SyncTypes.Import);
                Assert.Equal(1, SyncPage.CommandLine("1Password", folder.ItemId, null));
                Assert.Equal("pw2", SyncPage.Password(folder.ItemId, "backup"));

                Vault("1.12.4", "root", "pw1-new", "v-ops", "web", "pw3", "v-ops");
                Assert.Equal(1, SyncPage.CommandLine("1Password", folder.ItemId, null));
                Assert.Equal(new[] { "Ops", "Private", "root", "web" }, SyncPage.Below(folder.ItemId));
                Assert.Equal("pw1-new", SyncPage.Password(folder.ItemId, "root"));
            });
        }

        [Fact]
        public void AVaultListThatFailsStopsTheReadWithTheClientsError()
        {
            SyncPage.Open("onepassword-signedout", desktop =>
            {
                foreach (string version in new[] { "1.12.4", "2.24.0" })
                {
                    Vault(version, "root", "pw1", "v-ops");
                    using (System.Management.Automation.PowerShell powershell = System.Management.Automation.PowerShell.Create())
                    {
                        OnePasswordSettings settings = OnePasswordConfigDataAccessor.OnePasswordSettings;
                        SyncHelper helper = version.StartsWith("1") ? (SyncHelper)new SyncVersion1x(null, powershell, settings, new OnePasswordSyncProperties(), null) : new SyncVersion2x(null, powershell, settings, new OnePasswordSyncProperties(), null);
                        List<CredSyncParameter> vaults = new List<CredSyncParameter>();
                        List<FolderItem> folders = new List<FolderItem>();
                        string privateId = string.Empty;
                        Assert.Contains("not currently signed in", Assert.ThrowsAny<Exception>(() => helper.GetVaults(ref vaults, ref privateId)).Message);
                        Assert.Contains("not currently signed in", Assert.ThrowsAny<Exception>(() => helper.GetVaultsOnly(ref folders)).Message);
                    }
                }
            });
        }

        [Fact]
        public void AnExternalCredentialIsReadFromTheVaultWhenItConnects()
        {
            SyncPage.Open("onepassword-connect", desktop =>
            {
                Vault("2.24.0", "root", "pw1", "v-ops");
                BaseItem folder = Folder("master-pw", "my", (int)SyncOptions.SyncTypes.External);
                Assert.Equal(1, SyncPage.CommandLine("1Password", folder.ItemId, null));
                Vault("2.24.0", "root", "pw1-changed", "v-ops");

                CredentialsProperties resolved = SyncPage.ConnectWith(folder.ItemId, "root");
                Assert.Equal("pw1-changed", vSecureIT2.GetClearTextPassword(resolved.Password));
                Assert.Equal("root", resolved.Username);
                Assert.Equal("CORP", resolved.Domain);
            });
        }

        [Fact]
        public void TheClientSetOnTheSettingsPageIsSavedAndReadBack()
        {
            SyncPage.Open("onepassword-settings", desktop =>
            {
                SyncPage.Settings(desktop, NodeRolePropertyIds.EnvironmentSettings_OnePassword, page =>
                {
                    MainWindow.Field<ButtonEdit>(page, "buttonEditPathOpExe").Text = Op;
                    MainWindow.Field<ComboBoxEdit>(page, "comboBoxEditCliVersion").SelectedIndex = (int)OnePasswordCliVersion.Version1x;
                    MainWindow.Field<TextEdit>(page, "textEditSubDomain").Text = "example";
                });
                OnePasswordSettings saved = OnePasswordConfigDataAccessor.OnePasswordSettings;
                Assert.Equal(Op, saved.OpPath);
                Assert.Equal(OnePasswordCliVersion.Version1x, saved.Version);
                SyncPage.Settings(desktop, NodeRolePropertyIds.EnvironmentSettings_OnePassword, page =>
                {
                    Assert.Equal(Op, MainWindow.Field<ButtonEdit>(page, "buttonEditPathOpExe").Text);
                    Assert.Equal("example", MainWindow.Field<TextEdit>(page, "textEditSubDomain").Text);
                }, false);
            });
        }

        [Fact]
        public void TheVaultDialogCanBeCancelledAfterAFailedSignIn()
        {
            SyncPage.Open("onepassword-browse", desktop =>
            {
                Vault("2.24.0", "root", "pw1", "v-ops");
                BaseItem folder = Folder("wrong", "my", (int)SyncOptions.SyncTypes.Import);
                bool cancel = false;
                string[] boxes = null;
                SyncPage.Open(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_1Password, page =>
                {
                    MainWindow.WhenShown<PlugIn1Password.Dialogs.BrowseSyncFolders>(dialog =>
                    {
                        cancel = MainWindow.Field<SimpleButton>(dialog, "simpleButtonCancel").Enabled;
                        dialog.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    });
                    using (MessageBoxes messages = new MessageBoxes())
                    {
                        MainWindow.Call(page, "ButtonEditSelectedVaults_ButtonClick", null, null);
                        boxes = messages.Texts.ToArray();
                    }
                }, false);
                Assert.Contains(boxes, text => text.Contains("Unauthorized"));
                Assert.True(cancel);
            });
        }

        [Fact]
        public void AWrongMasterPasswordOrNoClientIsReportedAndDeletesNothing()
        {
            SyncPage.Open("onepassword-errors", desktop =>
            {
                SyncPage.Licence(ProductType.Enterprise);
                Vault("2.24.0", "root", "pw1", "v-ops");
                BaseItem folder = Folder("wrong", "my", (int)SyncOptions.SyncTypes.Import);
                MainWindow.AddItem(folder.ItemId, NodeTypeIds.Credential, "kept");

                Assert.Contains(SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_1Password, "simpleButtonSync"), text => text.Contains("Unauthorized"));
                Assert.Equal(new[] { "kept" }, SyncPage.Below(folder.ItemId));

                OnePasswordConfigDataAccessor.OnePasswordSettings = new OnePasswordSettings { OpPath = Path.Combine(MainWindow.Folder, "op.exe") };
                string noClient = new System.Resources.ResourceManager("PlugIn1Password.Properties.Resources", typeof(OnePasswordSettings).Assembly).GetString("SyncErrorEnvironmentNoOpPath");
                Assert.Contains(SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_1Password, "simpleButtonSync"), text => text.Contains(noClient));
                Assert.Equal(-100, SyncPage.CommandLine("1Password", folder.ItemId, null));
                Assert.Equal(new[] { "kept" }, SyncPage.Below(folder.ItemId));
            });
        }
    }
}
