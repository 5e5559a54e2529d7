/*
 * Runs the Keeper sync folder against a vault described in JSON files in the per-test folder.
 * Vault writes the vault and a configuration file that names it together with a client id, then
 * points KeeperConfigDataAccessor at that configuration. This must happen before any folder syncs,
 * since the folders carry no connection data of their own. The tests cover the page sync behind
 * the licence check, command-line updates and deletions, external credentials read at connect
 * time, the settings page, and failures that must leave existing items in place.
 */
using System;
using System.IO;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CloudAdminConsole.Tests;
using CommonHelper.License;
using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using PlugInKeeper.DataObjects;
using PlugInKeeper.Helper;
using prileno.vSIT2;
using Xunit;

namespace SyncPlugIns.Tests
{
    /// <summary>
    /// Keeper sync folders: the Secrets Manager stand-in (stubs/KeeperSecretsManager) reads the
    /// vault file that the configuration file names; both are seeded here.
    /// </summary>
    public class KeeperTests
    {
        /// <summary>
        /// The path is rebuilt from MainWindow.Folder on every access, so it always follows the
        /// current test's folder.
        /// </summary>
        private static string ConfigFile { get { return Path.Combine(MainWindow.Folder, "keeper-config.json"); } }

        /// <summary>
        /// Seeds the vault: folder "Servers", the logins (title, password, folder uid or null) and
        /// a file record; the settings name a configuration bound to it with the client id.
        /// </summary>
        private static void Vault(string clientId, params string[] logins)
        {
            // The file record is always seeded, yet no listing shows it. This checks that records
            // of type file are not imported.
            JArray records = new JArray(new JObject { ["recordUid"] = "file-1", ["type"] = "file", ["title"] = "a file", ["fields"] = new JObject() });
            // logins is a flat list of triples (title, password, folder uid), so its length must
            // be a multiple of three. A null folder uid leaves the record outside any folder. In
            // the page test, "mail" lands directly below the sync folder while "root" with
            // "f-servers" lands under Servers.
            for (int i = 0; i < logins.Length; i += 3)
                records.Add(new JObject { ["recordUid"] = "uid-" + logins[i], ["folderUid"] = logins[i + 2], ["type"] = "login", ["title"] = logins[i], ["fields"] = new JObject { ["login"] = @"CORP\" + logins[i], ["password"] = logins[i + 1] } });
            string vault = Path.Combine(MainWindow.Folder, "keeper-vault.json");
            // The vault always carries clientId "client-1". The tests vary the configuration's
            // client id to bind it to the vault or not.
            File.WriteAllText(vault, new JObject { ["clientId"] = "client-1", ["folders"] = new JArray(new JObject { ["folderUid"] = "f-servers", ["name"] = "Servers" }), ["records"] = records }.ToString());
            File.WriteAllText(ConfigFile, new JObject { ["clientId"] = clientId, ["vault"] = vault }.ToString());
            // The settings are assigned last, after both files exist, so a later sync finds a
            // complete configuration.
            KeeperConfigDataAccessor.KeeperSettings = new KeeperSettings { Path = ConfigFile };
        }

        private static BaseItem Folder(int syncType)
        {
            // No credentials id is set, unlike the KeePass and 1Password folders; only the sync
            // type and the delete option.
            KeeperSyncProperties properties = new KeeperSyncProperties { SyncType = syncType, DeleteOption = SyncOptions.SyncDeleteOptions.Delete };
            return SyncPage.AddFolder(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, NodeRoleIds.CredFolder_Keeper, "Keeper", NodeRolePropertyIds.Sync_CredFolder_Keeper, properties);
        }

        [Fact]
        public void SynchronizeNowFillsTheFolderFromTheVaultBehindTheFreewareCheck()
        {
            SyncPage.Open("keeper-page", desktop =>
            {
                Vault("client-1", "root", "pw1", "f-servers", "mail", "pw2", null);
                BaseItem folder = Folder((int)SyncOptions.SyncTypes.Import);

                SyncPage.Licence(ProductType.Freeware);
                // Under Freeware the sync must return the not-allowed text and import nothing.
                Assert.Contains(SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Keeper, "simpleButtonSync"), text => text.Contains(CloudAdminResources.Resources.Sync_Freeware_NotAllowed));
                Assert.Empty(SyncPage.Below(folder.ItemId));

                SyncPage.Licence(ProductType.Enterprise);
                SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Keeper, "simpleButtonSync");
                // The Servers folder becomes an item next to the logins, and root is placed
                // beneath it, as the next line checks through its ParentItemId.
                Assert.Equal(new[] { "mail", "root", "Servers" }, SyncPage.Below(folder.ItemId));
                Assert.Equal("Servers", DataAccessor.BaseItemGet(DataAccessor.BaseItemGetAllChilds(folder.ItemId).Find(child => child.Text == "root").ParentItemId).Text);
                Assert.Equal("pw1", SyncPage.Password(folder.ItemId, "root"));
                // A successful sync must move LastSync off DateTime.MinValue.
                Assert.NotEqual(DateTime.MinValue, SyncPage.Stored<KeeperSyncProperties>(folder.ItemId).LastSync);
            });
        }

        [Fact]
        public void CommandLineSyncUpdatesChangedAndDeletesRemovedRecords()
        {
            SyncPage.Open("keeper-cmd", desktop =>
            {
                Vault("client-1", "root", "pw1", "f-servers", "backup", "pw2", "f-servers");
                BaseItem folder = Folder((int)SyncOptions.SyncTypes.Import);
                // 1 is the success code; the error test expects -100.
                Assert.Equal(1, SyncPage.CommandLine("Keeper", folder.ItemId, null));
                Assert.Equal("pw2", SyncPage.Password(folder.ItemId, "backup"));

                // The record uid is built from the title, so uid-root survives with a new
                // password. "backup" is dropped and "web" is added.
                Vault("client-1", "root", "pw1-new", "f-servers", "web", "pw3", "f-servers");
                Assert.Equal(1, SyncPage.CommandLine("Keeper", folder.ItemId, null));
                // Because of DeleteOption Delete, "backup" is gone and root carries the new
                // password.
                Assert.Equal(new[] { "root", "Servers", "web" }, SyncPage.Below(folder.ItemId));
                Assert.Equal("pw1-new", SyncPage.Password(folder.ItemId, "root"));
            });
        }

        [Fact]
        public void AnExternalCredentialIsReadFromTheVaultWhenItConnects()
        {
            SyncPage.Open("keeper-connect", desktop =>
            {
                Vault("client-1", "root", "pw1", null);
                BaseItem folder = Folder((int)SyncOptions.SyncTypes.External);
                // With SyncType External, the sync stores the record but not its password.
                Assert.Equal(1, SyncPage.CommandLine("Keeper", folder.ItemId, null));
                // The vault is rewritten after the sync with a changed password. ConnectWith must
                // return the new one, showing the password is read at connect time.
                Vault("client-1", "root", "pw1-changed", null);

                CredentialsProperties resolved = SyncPage.ConnectWith(folder.ItemId, "root");
                Assert.Equal("pw1-changed", vSecureIT2.GetClearTextPassword(resolved.Password));
                Assert.Equal("root", resolved.Username);
                Assert.Equal("CORP", resolved.Domain);
            });
        }

        [Fact]
        public void TheConfigurationIsSavedOnTheSettingsPageReadBackAndInitializedWithAToken()
        {
            SyncPage.Open("keeper-settings", desktop =>
            {
                // Vault(null) writes an empty vault and a configuration with a null client id. The
                // settings are then reset to an empty path, so the page has to supply it.
                Vault(null);
                KeeperConfigDataAccessor.KeeperSettings = new KeeperSettings();
                string[] boxes = null;
                SyncPage.Settings(desktop, NodeRolePropertyIds.EnvironmentSettings_Keeper, page =>
                {
                    MainWindow.Field<ButtonEdit>(page, "buttonEditPathConfigFile").Text = ConfigFile;
                    // Registers a handler for the password dialog, which types "client-1" as the
                    // token and confirms.
                    MainWindow.WhenShown<PasswordDialog>(dialog =>
                    {
                        MainWindow.Field<TextEdit>(dialog, "m_Password").Text = "client-1";
                        MainWindow.Field<SimpleButton>(dialog, "m_ButtonOK").PerformClick();
                    });
                    // MessageBoxes answers with Yes and collects the texts shown. The loop pumps
                    // window messages up to 50 times at 100 ms intervals, about five seconds in
                    // total, stopping as soon as a first text appears.
                    using (MessageBoxes messages = new MessageBoxes(System.Windows.Forms.DialogResult.Yes))
                    {
                        MainWindow.Field<SimpleButton>(page, "simpleButtonInitConfigStore").PerformClick();
                        for (int i = 0; i < 50 && messages.Texts.Count == 0; i++) { System.Windows.Forms.Application.DoEvents(); System.Threading.Thread.Sleep(100); }
                        boxes = messages.Texts.ToArray();
                    }
                });
                Assert.Contains(boxes, text => text.Contains("Initialize successful"));
                // Initialization must also save the path into the settings, and reopening the page
                // must show it again.
                Assert.Equal(ConfigFile, KeeperConfigDataAccessor.KeeperSettings.Path);
                SyncPage.Settings(desktop, NodeRolePropertyIds.EnvironmentSettings_Keeper, page => Assert.Equal(ConfigFile, MainWindow.Field<ButtonEdit>(page, "buttonEditPathConfigFile").Text), false);
                // The token typed into the dialog must end up as clientId in the configuration
                // file, replacing the null that Vault wrote.
                Assert.Equal("client-1", (string)JObject.Parse(File.ReadAllText(ConfigFile))["clientId"]);
            });
        }

        [Fact]
        public void AConfigurationNotBoundToTheVaultOrNoneIsReportedAndDeletesNothing()
        {
            SyncPage.Open("keeper-errors", desktop =>
            {
                SyncPage.Licence(ProductType.Enterprise);
                // The configuration's client id differs from the vault's "client-1", so the sync
                // must fail with the signature message.
                Vault("expired-token", "root", "pw1", null);
                BaseItem folder = Folder((int)SyncOptions.SyncTypes.Import);
                // This item must survive both failures below, showing that a failed sync deletes
                // nothing.
                MainWindow.AddItem(folder.ItemId, NodeTypeIds.Credential, "kept");

                Assert.Contains(SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Keeper, "simpleButtonSync"), text => text.Contains("Signature is invalid"));
                Assert.Equal(new[] { "kept" }, SyncPage.Below(folder.ItemId));

                // Pointing the settings at a file that does not exist switches the error to the
                // no-config-path message; the command line must return -100.
                KeeperConfigDataAccessor.KeeperSettings = new KeeperSettings { Path = Path.Combine(MainWindow.Folder, "missing.json") };
                Assert.Contains(SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Keeper, "simpleButtonSync"), text => text.Contains("No config path for Keeper"));
                Assert.Equal(-100, SyncPage.CommandLine("Keeper", folder.ItemId, null));
                Assert.Equal(new[] { "kept" }, SyncPage.Below(folder.ItemId));
            });
        }
    }
}
