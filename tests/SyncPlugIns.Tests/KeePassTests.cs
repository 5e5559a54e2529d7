/*
 * Runs the KeePass sync folder end to end against .kdbx files built with KeePassLib in the
 * per-test folder. Each test works inside a SyncPage.Open callback in a fixed order: WriteDatabase
 * creates the file, Folder adds a credential holding the master password plus a sync folder that
 * points at the file, and then a sync runs from the folder page or the command line. The
 * assertions check the items that appear below the folder. Switching the licence between Freeware
 * and Enterprise shows that the page sync is refused under Freeware. The failure tests check that
 * items already below the folder survive a sync that cannot read its source.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminConsole;
using CloudAdminConsole.Tests;
using CommonHelper.License;
using DevExpress.XtraEditors;
using KeePassLib;
using KeePassLib.Keys;
using KeePassLib.Security;
using KeePassLib.Serialization;
using PlugInKeePass.DataObjects;
using prileno.vSIT2;
using Xunit;

namespace SyncPlugIns.Tests
{
    /// <summary>
    /// KeePass sync folders: the source is a .kdbx file written here with KeePassLib.
    /// </summary>
    public class KeePassTests
    {
        /// <summary>
        /// Every file written by WriteDatabase is locked with this password, and most tests pass it
        /// to Folder. A test that passes any other string gets a folder that cannot open the file.
        /// </summary>
        private const string Master = "master-pw";

        /// <summary>Writes the database: group "Admins" with the entries (title, password), opened by the master password (and key file).</summary>
        private static void WriteDatabase(string path, string keyFile, params string[] entries)
        {
            // The key combines the password with the optional key file. A file written with a key
            // file therefore opens only when the folder is also set up with that same key file,
            // which the two key-file tests rely on.
            CompositeKey key = new CompositeKey();
            key.AddUserKey(new KcpPassword(Master));
            if (keyFile != null)
                key.AddUserKey(new KcpKeyFile(keyFile));
            PwDatabase database = new PwDatabase();
            // New creates the database in memory, bound to the path and the key. The file on disk
            // is written only by Save below, so a second call in the same test replaces the first
            // file at that point.
            database.New(IOConnectionInfo.FromPath(path), key);
            // All entries go into this single group. The sync mirrors it as an "Admins" item next
            // to the entries, which is why the Below listings show one more name than there are
            // entries.
            PwGroup group = new PwGroup(true, true, "Admins", PwIcon.Folder);
            database.RootGroup.AddGroup(group, true);
            // entries is a flat list of pairs: index i is the title and i + 1 the password, so its
            // length must be even. For example ("root", "pw1", "backup", "pw2") yields two
            // entries.
            for (int i = 0; i < entries.Length; i += 2)
            {
                // The constructor assigns a fresh uuid, which the SetUuid call below replaces with
                // one derived from the title.
                PwEntry entry = new PwEntry(true, true);
                // the same uuid for the same title in every version of the file
                entry.SetUuid(new PwUuid(System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(entries[i]))), false);
                entry.Strings.Set(PwDefs.TitleField, new ProtectedString(false, entries[i]));
                // The user name carries a CORP domain prefix. The connect test expects it split
                // back into Domain "CORP" and a Username equal to the title.
                entry.Strings.Set(PwDefs.UserNameField, new ProtectedString(false, @"CORP\" + entries[i]));
                // Only the password is stored as a protected string; the title and user name stay
                // plain.
                entry.Strings.Set(PwDefs.PasswordField, new ProtectedString(true, entries[i + 1]));
                group.AddEntry(entry, true);
            }
            // Save is given no status logger. Close then shuts the database before the plug-in
            // reads the file.
            database.Save(null);
            database.Close();
        }

        /// <summary>A KeePass folder whose master password is the password of a stored credential.</summary>
        private static BaseItem Folder(string file, string masterPassword, int syncType)
        {
            // The master password lives in its own credential item under the credentials root,
            // stored through vSecureIT2. With SetMasterPassword true, the folder refers to it by
            // ItemId instead of holding the password itself.
            BaseItem master = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "KeePass master", NodeRolePropertyIds.CredentialProperties, new CredentialsProperties { Username = "keepass", Password = vSecureIT2.SetClearTextPassword(masterPassword) });
            // DeleteOption Delete makes a successful sync remove items whose entry has gone, which
            // the command-line test checks. The error tests check that nothing is removed when the
            // file cannot be read.
            KeePassSyncProperties properties = new KeePassSyncProperties { Filename = file, SetMasterPassword = true, CredentialsId = master.ItemId, SyncType = syncType, DeleteOption = SyncOptions.SyncDeleteOptions.Delete };
            return SyncPage.AddFolder(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, NodeRoleIds.CredFolder_KeePass, "Vault", NodeRolePropertyIds.Sync_CredFolder_KeePass, properties);
        }

        /// <summary>
        /// Presses the page's sync button and returns the texts the click produces, which the tests
        /// search for an expected message.
        /// </summary>
        private static string[] SyncFromPage(Desktop desktop, Guid folderId)
        {
            return SyncPage.Click(desktop, folderId, NodeRolePropertyIds.Sync_CredFolder_KeePass, "simpleButtonSync");
        }

        [Fact]
        public void SynchronizeNowFillsTheFolderFromTheFileBehindTheFreewareCheck()
        {
            // The same click is made twice. Under Freeware it must return the not-allowed text and
            // leave the folder empty. Under Enterprise it must import the group and both entries.
            SyncPage.Open("keepass-page", desktop =>
            {
                string file = Path.Combine(MainWindow.Folder, "vault.kdbx");
                WriteDatabase(file, null, "root", "pw1", "backup", "pw2");
                BaseItem folder = Folder(file, Master, (int)SyncOptions.SyncTypes.Import);

                SyncPage.Licence(ProductType.Freeware);
                Assert.Contains(SyncFromPage(desktop, folder.ItemId), text => text.Contains(CloudAdminResources.Resources.Sync_Freeware_NotAllowed));
                Assert.Empty(SyncPage.Below(folder.ItemId));

                SyncPage.Licence(ProductType.Enterprise);
                SyncFromPage(desktop, folder.ItemId);
                // The items come back sorted by name, with the "Admins" group item listed among
                // the entries.
                Assert.Equal(new[] { "Admins", "backup", "root" }, SyncPage.Below(folder.ItemId));
                Assert.Equal("pw1", SyncPage.Password(folder.ItemId, "root"));
                // A successful sync must move LastSync in the stored properties off
                // DateTime.MinValue.
                Assert.NotEqual(DateTime.MinValue, SyncPage.Stored<KeePassSyncProperties>(folder.ItemId).LastSync);
            });
        }

        [Fact]
        public void CommandLineSyncUpdatesChangedAndDeletesRemovedEntries()
        {
            SyncPage.Open("keepass-cmd", desktop =>
            {
                string file = Path.Combine(MainWindow.Folder, "vault.kdbx");
                WriteDatabase(file, null, "root", "pw1", "backup", "pw2");
                BaseItem folder = Folder(file, Master, (int)SyncOptions.SyncTypes.Import);
                // A return value of 1 is the success code; the failure tests expect -100 instead.
                Assert.Equal(1, SyncPage.CommandLine("KeePass", folder.ItemId, null));
                Assert.Equal("pw2", SyncPage.Password(folder.ItemId, "backup"));

                // This rewrite keeps "root" with a new password, drops "backup" and adds "web".
                // WriteDatabase derives each uuid from the title, so root matches its earlier item
                // and is updated in place rather than added again.
                WriteDatabase(file, null, "root", "pw1-new", "web", "pw3");
                Assert.Equal(1, SyncPage.CommandLine("KeePass", folder.ItemId, null));
                // "backup" is missing from this listing, showing that the Delete option removed
                // it.
                Assert.Equal(new[] { "Admins", "root", "web" }, SyncPage.Below(folder.ItemId));
                Assert.Equal("pw1-new", SyncPage.Password(folder.ItemId, "root"));
            });
        }

        [Fact]
        public void AnExternalCredentialIsReadFromTheFileWhenItConnects()
        {
            SyncPage.Open("keepass-connect", desktop =>
            {
                string file = Path.Combine(MainWindow.Folder, "vault.kdbx");
                WriteDatabase(file, null, "root", "pw1");
                // SyncType External makes the import store entries without their secrets, so the
                // synced root item has an empty password right after the sync.
                BaseItem folder = Folder(file, Master, (int)SyncOptions.SyncTypes.External);
                Assert.Equal(1, SyncPage.CommandLine("KeePass", folder.ItemId, null));
                Assert.Equal(string.Empty, SyncPage.Password(folder.ItemId, "root"));

                // The password is read from the file only when ConnectWith resolves the
                // credential. The CORP\root user name comes back split into Username and Domain.
                CredentialsProperties resolved = SyncPage.ConnectWith(folder.ItemId, "root");
                Assert.Equal("pw1", vSecureIT2.GetClearTextPassword(resolved.Password));
                Assert.Equal("root", resolved.Username);
                Assert.Equal("CORP", resolved.Domain);
            });
        }

        [Fact]
        public void TheKeyFileSetOnThePageIsSavedReadBackAndOpensTheFile()
        {
            SyncPage.Open("keepass-keyfile", desktop =>
            {
                string file = Path.Combine(MainWindow.Folder, "vault.kdbx");
                string keyFile = Path.Combine(MainWindow.Folder, "vault.key");
                // Creates a new key file with no extra entropy. The database written next needs
                // both this key file and Master to open.
                KcpKeyFile.Create(keyFile, null);
                WriteDatabase(file, keyFile, "root", "pw1");
                // The folder first points at other.kdbx, which is never written. The sync below
                // therefore succeeds only if the file name and key file typed on the page were
                // stored.
                BaseItem folder = Folder(Path.Combine(MainWindow.Folder, "other.kdbx"), Master, (int)SyncOptions.SyncTypes.Import);

                SyncPage.Open(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_KeePass, page =>
                {
                    MainWindow.Field<ButtonEdit>(page, "buttonEditFilename").Text = file;
                    MainWindow.Field<CheckEdit>(page, "checkEditUseKeyFile").Checked = true;
                    MainWindow.Field<ButtonEdit>(page, "buttonEditKeyFile").Text = keyFile;
                });
                // Opening the page a second time checks that all three values were stored and are
                // shown again.
                SyncPage.Open(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_KeePass, page =>
                {
                    Assert.Equal(file, MainWindow.Field<ButtonEdit>(page, "buttonEditFilename").Text);
                    Assert.True(MainWindow.Field<CheckEdit>(page, "checkEditUseKeyFile").Checked);
                    Assert.Equal(keyFile, MainWindow.Field<ButtonEdit>(page, "buttonEditKeyFile").Text);
                }, false);

                // This command-line run reads vault.kdbx using the stored key file, proving the
                // page settings took effect.
                Assert.Equal(1, SyncPage.CommandLine("KeePass", folder.ItemId, null));
                Assert.Equal("pw1", SyncPage.Password(folder.ItemId, "root"));
            });
        }

        [Fact]
        public void AWrongMasterPasswordOrAMissingFileIsReportedAndDeletesNothing()
        {
            SyncPage.Open("keepass-errors", desktop =>
            {
                SyncPage.Licence(ProductType.Enterprise);
                string file = Path.Combine(MainWindow.Folder, "vault.kdbx");
                WriteDatabase(file, null, "root", "pw1");
                // Folder is given "wrong" while the file is locked with Master, so opening the
                // file must fail.
                BaseItem folder = Folder(file, "wrong", (int)SyncOptions.SyncTypes.Import);
                // This pre-existing item would be removed by a sync with DeleteOption Delete that
                // ran on an empty source. Its survival shows that a failed open stops the sync
                // before anything is deleted.
                MainWindow.AddItem(folder.ItemId, NodeTypeIds.Credential, "kept");

                Assert.Contains(SyncFromPage(desktop, folder.ItemId), text => text.Contains(PlugInResources("ErrorOpeningDatabase")));
                Assert.Equal(new[] { "kept" }, SyncPage.Below(folder.ItemId));

                // Deleting the file changes the failure from a bad key to a missing file. Both the
                // page and the command line must report it, the command line with -100.
                File.Delete(file);
                Assert.Contains(SyncFromPage(desktop, folder.ItemId), text => text.Contains(PlugInResources("FileNotSpecifiedFound")));
                Assert.Equal(-100, SyncPage.CommandLine("KeePass", folder.ItemId, null));
                Assert.Equal(new[] { "kept" }, SyncPage.Below(folder.ItemId));
            });
        }

        [Fact]
        public void AMovedKeyFileIsReportedAndDeletesNothing()
        {
            SyncPage.Open("keepass-keyfile-moved", desktop =>
            {
                string file = Path.Combine(MainWindow.Folder, "vault.kdbx");
                string keyFile = Path.Combine(MainWindow.Folder, "vault.key");
                KcpKeyFile.Create(keyFile, null);
                WriteDatabase(file, keyFile, "root", "pw1");
                BaseItem folder = Folder(file, Master, (int)SyncOptions.SyncTypes.Import);
                // Here the key file is set by editing the stored properties directly: they are
                // read, UseKeyFile and KeyFile are set, and the result is written back as XML
                // through PropertiesSet, which must return true.
                KeePassSyncProperties properties = SyncPage.Stored<KeePassSyncProperties>(folder.ItemId);
                properties.UseKeyFile = true;
                properties.KeyFile = keyFile;
                Assert.True(DataAccessor.PropertiesSet(folder, new PropertiesItemData { PropertiesId = NodeRolePropertyIds.Sync_CredFolder_KeePass, XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(KeePassSyncProperties), properties) }));
                Assert.Equal(1, SyncPage.CommandLine("KeePass", folder.ItemId, null));

                // Moving the key file leaves the database intact but impossible to open. The sync
                // must fail with -100, and the Admins and root items from the first sync must
                // remain.
                File.Move(keyFile, keyFile + ".moved");
                Assert.Equal(-100, SyncPage.CommandLine("KeePass", folder.ItemId, null));
                Assert.Equal(new[] { "Admins", "root" }, SyncPage.Below(folder.ItemId));
            });
        }

        /// <summary>
        /// Reads a message by key from the plug-in's own resource table, so the assertions follow
        /// the plug-in's actual text.
        /// </summary>
        private static string PlugInResources(string key)
        {
            return new System.Resources.ResourceManager("PlugInKeePass.Properties.Resources", typeof(KeePassSyncProperties).Assembly).GetString(key);
        }
    }
}
