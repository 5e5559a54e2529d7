/*
 * Tests the Bitwarden credential sync against the bw.exe copied next to the test assembly. Vault
 * writes vault.json into the test's folder and points both the client's data directory and the
 * plug-in settings at it. Folder adds a master-password credential and a sync folder that refers
 * to it. Each test then syncs through the page button or the command line and checks the folder's
 * credentials. Vault must run before any sync, and it may run again to change the vault between
 * two syncs.
 */
using System;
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
using PlugInBitwarden.DataObjects;
using PlugInBitwarden.Helper;
using prileno.vSIT2;
using Xunit;

namespace SyncPlugIns.Tests
{
    /// <summary>
    /// Bitwarden sync folders: the plug-in runs the "bw" stand-in (stubs/Bitwarden) on a vault
    /// seeded in the test's folder.
    /// </summary>
    public class BitwardenTests
    {
        /// <summary>
        /// The path is resolved from the folder of the test assembly, so the bw.exe copied beside
        /// the tests is used.
        /// </summary>
        private static readonly string Bw = Path.Combine(Path.GetDirectoryName(typeof(BitwardenTests).Assembly.Location), "bw.exe");

        /// <summary>
        /// Seeds the vault: organization "Ops" and the logins (name, password, organization or
        /// null for a private one); the settings point at bw.
        /// </summary>
        private static void Vault(params string[] logins)
        {
            JArray items = new JArray();
            // logins is read in triples of name, password and organizationId, so its length must
            // be a multiple of 3. For example, ("root","pw1","org-ops","mine","pw2",null) puts
            // root in organization Ops and makes mine a private item.
            for (int i = 0; i < logins.Length; i += 3)
                items.Add(new JObject { ["object"] = "item", ["id"] = "id-" + logins[i], ["organizationId"] = logins[i + 2], ["type"] = 1, ["name"] = logins[i], ["login"] = new JObject { ["username"] = @"CORP\" + logins[i], ["password"] = logins[i + 1] } });
            // A secure note (type 2) is always added, and no test expects it to appear in the
            // folder.
            items.Add(new JObject { ["object"] = "item", ["id"] = "note", ["type"] = 2, ["name"] = "a secure note" });
            // The email, master password, client id and secret here are the ones Folder stores, so
            // any other master password fails the login.
            JObject vault = new JObject { ["email"] = "admin@example.com", ["masterPassword"] = "master-pw", ["clientId"] = "user.client", ["clientSecret"] = "secret",
                ["organizations"] = new JArray(new JObject { ["id"] = "org-ops", ["name"] = "Ops" }), ["items"] = items };
            // The environment variable is set for the whole test process, so every bw run after
            // this reads the vault of this test's folder.
            Environment.SetEnvironmentVariable("BITWARDENCLI_APPDATA_DIR", MainWindow.Folder);
            File.WriteAllText(Path.Combine(MainWindow.Folder, "vault.json"), vault.ToString());
            BitwardenConfigDataAccessor.BitwardenSettings = new BitwardenSettings { Path = Bw };
        }

        private static BaseItem Folder(string masterPassword, int syncType, BitwardenSyncProperties.LoginMethodTypes login = BitwardenSyncProperties.LoginMethodTypes.UsernamePwd)
        {
            // The master password is stored as a credential item; passing "wrong" gives the login
            // error the error test expects.
            BaseItem master = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "Bitwarden login", NodeRolePropertyIds.CredentialProperties, new CredentialsProperties { Username = "admin@example.com", Password = vSecureIT2.SetClearTextPassword(masterPassword) });
            // Both private and organization items are synced, and items missing from the vault are
            // deleted.
            BitwardenSyncProperties properties = new BitwardenSyncProperties { CredentialsId = master.ItemId, SyncType = syncType, SyncPrivateItems = true, SyncPublicItems = true, LoginMethod = login, ClientId = "user.client", ClientSecret = "secret", DeleteOption = SyncOptions.SyncDeleteOptions.Delete };
            return SyncPage.AddFolder(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, NodeRoleIds.CredFolder_Bitwarden, "Bitwarden", NodeRolePropertyIds.Sync_CredFolder_Bitwarden, properties);
        }

        [Fact]
        public void SynchronizeNowFillsTheFolderFromTheVaultBehindTheFreewareCheck()
        {
            SyncPage.Open("bitwarden-page", desktop =>
            {
                Vault("root", "pw1", "org-ops", "mine", "pw2", null);
                BaseItem folder = Folder("master-pw", (int)SyncOptions.SyncTypes.Import);

                SyncPage.Licence(ProductType.Freeware);
                Assert.Contains(SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Bitwarden, "simpleButtonSync"), text => text.Contains(CloudAdminResources.Resources.Sync_Freeware_NotAllowed));
                Assert.Empty(SyncPage.Below(folder.ItemId));

                SyncPage.Licence(ProductType.Enterprise);
                SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Bitwarden, "simpleButtonSync");
                // Tracing Vault: root belongs to org-ops and lands in an Ops folder, while the
                // private mine gets a Private folder.
                Assert.Equal(new[] { "mine", "Ops", "Private", "root" }, SyncPage.Below(folder.ItemId));
                Assert.Equal("pw1", SyncPage.Password(folder.ItemId, "root"));
                Assert.NotEqual(DateTime.MinValue, SyncPage.Stored<BitwardenSyncProperties>(folder.ItemId).LastSync);
                // No session.txt may remain in the client's data folder once the sync is over.
                Assert.False(File.Exists(Path.Combine(MainWindow.Folder, "session.txt")));
            });
        }

        [Fact]
        public void CommandLineSyncWithTheApiKeyUpdatesChangedAndDeletesRemovedItems()
        {
            SyncPage.Open("bitwarden-cmd", desktop =>
            {
                Vault("root", "pw1", "org-ops", "backup", "pw2", "org-ops");
                BaseItem folder = Folder("master-pw", (int)SyncOptions.SyncTypes.Import, BitwardenSyncProperties.LoginMethodTypes.ClientIdSecret);
                Assert.Equal(1, SyncPage.CommandLine("Bitwarden", folder.ItemId, null));
                Assert.Equal("pw2", SyncPage.Password(folder.ItemId, "backup"));

                // Rewriting the vault drops backup, adds web and changes root's password. The
                // second sync must therefore delete backup, add web and update root.
                Vault("root", "pw1-new", "org-ops", "web", "pw3", "org-ops");
                Assert.Equal(1, SyncPage.CommandLine("Bitwarden", folder.ItemId, null));
                Assert.Equal(new[] { "Ops", "Private", "root", "web" }, SyncPage.Below(folder.ItemId));
                Assert.Equal("pw1-new", SyncPage.Password(folder.ItemId, "root"));
            });
        }

        [Fact]
        public void ACommandLineSyncOfAllFoldersLeavesTheExcludedFolderOut()
        {
            SyncPage.Open("bitwarden-all", desktop =>
            {
                Vault("root", "pw1", "org-ops");
                BaseItem synced = Folder("master-pw", (int)SyncOptions.SyncTypes.Import, BitwardenSyncProperties.LoginMethodTypes.ClientIdSecret);
                BaseItem excluded = Folder("master-pw", (int)SyncOptions.SyncTypes.Import, BitwardenSyncProperties.LoginMethodTypes.ClientIdSecret);
                // Guid.Empty syncs every Bitwarden folder and the trailing argument excludes one.
                // Both folders read the same vault, so only the exclusion can leave the second one
                // empty.
                Assert.Equal(1, SyncPage.CommandLine("Bitwarden", Guid.Empty, null, excluded.ItemId));
                Assert.Equal(new[] { "Ops", "Private", "root" }, SyncPage.Below(synced.ItemId));
                Assert.Empty(SyncPage.Below(excluded.ItemId));
            });
        }

        [Fact]
        public void AnExternalCredentialIsReadFromTheVaultWhenItConnects()
        {
            SyncPage.Open("bitwarden-connect", desktop =>
            {
                Vault("root", "pw1", "org-ops");
                BaseItem folder = Folder("master-pw", (int)SyncOptions.SyncTypes.External);
                Assert.Equal(1, SyncPage.CommandLine("Bitwarden", folder.ItemId, null));
                // The vault changes after the sync. Getting pw1-changed at connect time shows that
                // an External credential is read from the vault when it connects, not copied at
                // sync time.
                Vault("root", "pw1-changed", "org-ops");

                CredentialsProperties resolved = SyncPage.ConnectWith(folder.ItemId, "root");
                Assert.Equal("pw1-changed", vSecureIT2.GetClearTextPassword(resolved.Password));
                Assert.Equal("root", resolved.Username);
                Assert.Equal("CORP", resolved.Domain);
            });
        }

        [Fact]
        public void ThePathOfTheClientIsSavedOnTheSettingsPageAndReadBack()
        {
            SyncPage.Open("bitwarden-settings", desktop =>
            {
                // The path is typed on the environment settings page and must reach
                // BitwardenSettings at once; the second call passes false and only reads the field
                // back.
                SyncPage.Settings(desktop, NodeRolePropertyIds.EnvironmentSettings_Bitwarden, page => MainWindow.Field<ButtonEdit>(page, "buttonEditPathBwExe").Text = Bw);
                Assert.Equal(Bw, BitwardenConfigDataAccessor.BitwardenSettings.Path);
                SyncPage.Settings(desktop, NodeRolePropertyIds.EnvironmentSettings_Bitwarden, page => Assert.Equal(Bw, MainWindow.Field<ButtonEdit>(page, "buttonEditPathBwExe").Text), false);
            });
        }

        [Fact]
        public void AWrongMasterPasswordOrNoClientIsReportedAndDeletesNothing()
        {
            SyncPage.Open("bitwarden-errors", desktop =>
            {
                SyncPage.Licence(ProductType.Enterprise);
                Vault("root", "pw1", "org-ops");
                BaseItem folder = Folder("wrong", (int)SyncOptions.SyncTypes.Import);
                // A hand-made child named kept must survive every failed sync below.
                MainWindow.AddItem(folder.ItemId, NodeTypeIds.Credential, "kept");

                // The message checked here is the text reported for a wrong master password.
                Assert.Contains(SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Bitwarden, "simpleButtonSync"), text => text.Contains("Username or password is incorrect"));
                Assert.Equal(new[] { "kept" }, SyncPage.Below(folder.ItemId));

                // The settings now point at a bw.exe in the test's folder, where none was written.
                BitwardenConfigDataAccessor.BitwardenSettings = new BitwardenSettings { Path = Path.Combine(MainWindow.Folder, "bw.exe") };
                Assert.Contains(SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Bitwarden, "simpleButtonSync"), text => text.Contains("Path to Bitwarden Command line tool not set"));
                // Only non-success is required of the command line here.
                Assert.NotEqual(1, SyncPage.CommandLine("Bitwarden", folder.ItemId, null));
                Assert.Equal(new[] { "kept" }, SyncPage.Below(folder.ItemId));
            });
        }
    }
}
