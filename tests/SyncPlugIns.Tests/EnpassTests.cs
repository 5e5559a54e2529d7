/*
 * Tests the Enpass credential sync, whose source is a JSON export that Export writes into the
 * test's folder. Folder adds a credential sync folder that points at the file. Each test syncs
 * from the property page, the new-folder dialog, an in-process command line or a separate console
 * process, then checks the resulting tree and passwords. Export always writes to the same path, so
 * calling it again changes the source of a folder that already exists.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CloudAdminConsole.Tests;
using CommonHelper.License;
using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using PlugInEnpass.DataObjects;
using prileno.vSIT2;
using Xunit;

namespace SyncPlugIns.Tests
{
    /// <summary>
    /// Enpass sync folders: the source is an Enpass JSON export written here.
    /// </summary>
    public class EnpassTests
    {
        /// <summary>
        /// Writes the export: folder "Servers" with sub-folder "Linux", the logins (title,
        /// password, folder uuid or null) and a note without a password.
        /// </summary>
        private static string Export(params string[] logins)
        {
            // The note comes first and has no fields, so no test expects it in the folder.
            JArray items = new JArray(new JObject { ["uuid"] = "note-1", ["title"] = "a note", ["category"] = "note", ["trashed"] = 0, ["fields"] = new JArray() });
            // logins is read in triples of title, password and folder uuid. A null uuid gives an
            // empty folders array, so the item lands directly in the sync folder.
            for (int i = 0; i < logins.Length; i += 3)
                items.Add(new JObject { ["uuid"] = "uuid-" + logins[i], ["title"] = logins[i], ["category"] = "login", ["note"] = "", ["trashed"] = 0, ["folders"] = logins[i + 2] == null ? new JArray() : new JArray(logins[i + 2]),
                    ["fields"] = new JArray(new JObject { ["label"] = "Username", ["type"] = "username", ["value"] = @"CORP\" + logins[i] }, new JObject { ["label"] = "Password", ["type"] = "password", ["value"] = logins[i + 1], ["sensitive"] = 1 }) });
            // Servers is a top-level folder (empty parent_uuid), and Linux lies below it through
            // parent_uuid f-servers.
            JObject export = new JObject { ["folders"] = new JArray(new JObject { ["uuid"] = "f-servers", ["title"] = "Servers", ["parent_uuid"] = "" }, new JObject { ["uuid"] = "f-linux", ["title"] = "Linux", ["parent_uuid"] = "f-servers" }), ["items"] = items };
            string file = Path.Combine(MainWindow.Folder, "enpass.json");
            File.WriteAllText(file, export.ToString());
            return file;
        }

        private static BaseItem Folder(string file, int syncType)
        {
            EnpassSyncProperties properties = new EnpassSyncProperties { ExportFile = file, SyncType = syncType, DeleteOption = SyncOptions.SyncDeleteOptions.Delete };
            return SyncPage.AddFolder(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, NodeRoleIds.CredFolder_Enpass, "Enpass", NodeRolePropertyIds.Sync_CredFolder_Enpass, properties);
        }

        [Fact]
        public void SynchronizeNowFillsTheFolderFromTheExportBehindTheFreewareCheck()
        {
            SyncPage.Open("enpass-page", desktop =>
            {
                // Tracing Export: root is in f-linux, so the folders Servers and Linux are created
                // and root lands in Linux. mail has no folder and lands directly in the sync
                // folder.
                BaseItem folder = Folder(Export("root", "pw1", "f-linux", "mail", "pw2", null), (int)SyncOptions.SyncTypes.Import);

                SyncPage.Licence(ProductType.Freeware);
                Assert.Contains(SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Enpass, "simpleButtonSync"), text => text.Contains(CloudAdminResources.Resources.Sync_Freeware_NotAllowed));
                Assert.Empty(SyncPage.Below(folder.ItemId));

                SyncPage.Licence(ProductType.Enterprise);
                SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Enpass, "simpleButtonSync");
                Assert.Equal(new[] { "Linux", "mail", "root", "Servers" }, SyncPage.Below(folder.ItemId));
                // Unlike Single, Find returns the first match, or null if there is none.
                Assert.Equal("Linux", DataAccessor.BaseItemGet(DataAccessor.BaseItemGetAllChilds(folder.ItemId).Find(child => child.Text == "root").ParentItemId).Text);
                Assert.Equal("pw1", SyncPage.Password(folder.ItemId, "root"));
                Assert.NotEqual(DateTime.MinValue, SyncPage.Stored<EnpassSyncProperties>(folder.ItemId).LastSync);
            });
        }

        [Fact]
        public void ANewFolderTakesItsRoleOnTheRolesPageAndSynchronizesFromItsPage()
        {
            SyncPage.Open("enpass-new", desktop =>
            {
                SyncPage.Licence(ProductType.Enterprise);
                string file = Export("root", "pw1", "f-linux");
                // In the new-folder dialog the role is picked first; only then is the Enpass page
                // fetched, the export path typed, and the sync clicked.
                SyncPage.New(desktop, ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, dialog =>
                {
                    MainWindow.PickRole(SyncPage.Page(dialog, NodeRolePropertyIds.BaseRoles), NodeRoleIds.CredFolder_Enpass);
                    Control page = SyncPage.Page(dialog, NodeRolePropertyIds.Sync_CredFolder_Enpass);
                    MainWindow.Field<ButtonEdit>(page, "buttonEditPathExportFile").Text = file;
                    // Message boxes raised by the sync click are expected to be answered with Yes.
                    using (new MessageBoxes(DialogResult.Yes))
                        MainWindow.Field<SimpleButton>(page, "simpleButtonSync").PerformClick();
                });
                // Single requires exactly one credential folder under the root, namely the one the
                // dialog created.
                IBaseItem folder = DataAccessor.BaseItemGetChilds(ConnectionManager.ID_CREDENTIALS_ROOT).Single(child => child.NodeTypeId == NodeTypeIds.FolderCredentials);
                Assert.Equal(new[] { "Linux", "root", "Servers" }, SyncPage.Below(folder.ItemId));
            });
        }

        [Fact]
        public void TheShownCommandLineRunsTheSyncBehindTheLicenceCheck()
        {
            // The command line is captured into this local variable because the console process is
            // started only after SyncPage.Open has returned.
            string line = null;
            SyncPage.Open("enpass-line", desktop =>
            {
                BaseItem folder = Folder(Export("root", "pw1", null), (int)SyncOptions.SyncTypes.Import);
                // The handler is registered before the click; it copies the shown command line and
                // closes the dialog with OK.
                MainWindow.WhenShown<SyncCommandLineInfo>(info => { line = MainWindow.Field<MemoEdit>(info, "m_CommandLine").Text; info.DialogResult = DialogResult.OK; });
                SyncPage.Open(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Enpass, page => MainWindow.Field<SimpleButton>(page, "simpleButtonCommandLine").PerformClick());
            });

            // run as the user of the window: his profile and environments in his configuration folder
            string home = Path.Combine(MainWindow.Folder, "home"), config = Path.Combine(home, ".config", "Rocket Remote Desktop");
            // CreateDirectory also creates home and .config as needed.
            Directory.CreateDirectory(config);
            // The profile and environments of the test window are copied, so the separate process
            // works on the same data.
            foreach (string file in new[] { "Profile.xml", "Environments.xml" })
                File.Copy(Path.Combine(MainWindow.Folder, file), Path.Combine(config, file));
            string program = Path.Combine(Path.GetDirectoryName(typeof(EnpassTests).Assembly.Location), "CloudAdminConsole.exe");
            // Everything after the last quote of the shown line is kept as the arguments, and our
            // own quoted program path is put in front. For example, "path" rest becomes "program"
            // rest, and mono runs it.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + program + "\"" + line.Substring(line.LastIndexOf('"') + 1)) { UseShellExecute = false };
            // HOME is set to the prepared folder, under which the .config copy was placed.
            start.EnvironmentVariables["HOME"] = home;
            using (Process process = Process.Start(start))
            {
                // The process gets 60 seconds; if it is still running it is killed, and the assert
                // then fails.
                bool ended = process.WaitForExit(60000);
                if (!ended)
                    process.Kill();
                Assert.True(ended);
                // The cast to sbyte reads the low byte as signed, so an exit status of 225
                // compares equal to -31.
                Assert.Equal(-31, (sbyte)process.ExitCode);
            }
        }

        [Fact]
        public void CommandLineSyncUpdatesChangedAndDeletesRemovedItems()
        {
            SyncPage.Open("enpass-cmd", desktop =>
            {
                BaseItem folder = Folder(Export("root", "pw1", "f-servers", "backup", "pw2", "f-servers"), (int)SyncOptions.SyncTypes.Import);
                Assert.Equal(1, SyncPage.CommandLine("Enpass", folder.ItemId, null));
                Assert.Equal("pw2", SyncPage.Password(folder.ItemId, "backup"));

                // The new export drops backup, adds web and changes root's password, all still in
                // Servers. The second sync must therefore delete, add and update.
                Export("root", "pw1-new", "f-servers", "web", "pw3", "f-servers");
                Assert.Equal(1, SyncPage.CommandLine("Enpass", folder.ItemId, null));
                Assert.Equal(new[] { "Linux", "root", "Servers", "web" }, SyncPage.Below(folder.ItemId));
                Assert.Equal("pw1-new", SyncPage.Password(folder.ItemId, "root"));
            });
        }

        [Fact]
        public void AnExternalCredentialIsReadFromTheExportWhenItConnects()
        {
            SyncPage.Open("enpass-connect", desktop =>
            {
                BaseItem folder = Folder(Export("root", "pw1", null), (int)SyncOptions.SyncTypes.External);
                Assert.Equal(1, SyncPage.CommandLine("Enpass", folder.ItemId, null));
                // After syncing an External folder, the stored credential has an empty password.
                Assert.Equal(string.Empty, SyncPage.Password(folder.ItemId, "root"));

                CredentialsProperties resolved = SyncPage.ConnectWith(folder.ItemId, "root");
                // The password comes from the export only at connect time.
                Assert.Equal("pw1", vSecureIT2.GetClearTextPassword(resolved.Password));
                Assert.Equal("root", resolved.Username);
                Assert.Equal("CORP", resolved.Domain);
            });
        }

        [Fact]
        public void TheExportFileSetOnThePageIsSavedAndReadBack()
        {
            SyncPage.Open("enpass-settings", desktop =>
            {
                string file = Export("root", "pw1", null);
                // The folder starts with an empty export path, so the later sync can only use the
                // file saved from the page.
                BaseItem folder = Folder(string.Empty, (int)SyncOptions.SyncTypes.Import);
                SyncPage.Open(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Enpass, page => MainWindow.Field<ButtonEdit>(page, "buttonEditPathExportFile").Text = file);
                SyncPage.Open(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Enpass, page => Assert.Equal(file, MainWindow.Field<ButtonEdit>(page, "buttonEditPathExportFile").Text), false);
                Assert.Equal(1, SyncPage.CommandLine("Enpass", folder.ItemId, null));
                Assert.Equal("pw1", SyncPage.Password(folder.ItemId, "root"));
            });
        }

        [Fact]
        public void SavingThePageWithoutASyncKeepsTheLastSync()
        {
            SyncPage.Open("enpass-keep", desktop =>
            {
                BaseItem folder = Folder(Export("root", "pw1", null), (int)SyncOptions.SyncTypes.Import);
                Assert.Equal(1, SyncPage.CommandLine("Enpass", folder.ItemId, null));
                DateTime lastSync = SyncPage.Stored<EnpassSyncProperties>(folder.ItemId).LastSync;
                Assert.NotEqual(DateTime.MinValue, lastSync);

                // Saving the page with the flat option set must store FlatSync without resetting
                // the LastSync written by the earlier command-line sync.
                SyncPage.Open(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Enpass, page => MainWindow.Field<CheckEdit>(page, "checkBoxFlat").Checked = true);
                Assert.True(SyncPage.Stored<EnpassSyncProperties>(folder.ItemId).FlatSync);
                Assert.Equal(lastSync, SyncPage.Stored<EnpassSyncProperties>(folder.ItemId).LastSync);
            });
        }

        [Fact]
        public void AMissingOrUnreadableExportIsReportedAndDeletesNothing()
        {
            SyncPage.Open("enpass-errors", desktop =>
            {
                SyncPage.Licence(ProductType.Enterprise);
                // The export file is not written yet, so the first click must report it as not
                // found.
                string file = Path.Combine(MainWindow.Folder, "enpass.json");
                BaseItem folder = Folder(file, (int)SyncOptions.SyncTypes.Import);
                MainWindow.AddItem(folder.ItemId, NodeTypeIds.Credential, "kept");

                Assert.Contains(SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Enpass, "simpleButtonSync"), text => text.Contains("export file is not specified or was not found"));
                // An HTML body is not an Enpass JSON export, so the second click must report a
                // read error.
                File.WriteAllText(file, "<html>not an export</html>");
                Assert.Contains(SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_Enpass, "simpleButtonSync"), text => text.Contains("Error reading the Enpass export file"));
                // -100 is the command line's failure result here, and kept must still be the only
                // child.
                Assert.Equal(-100, SyncPage.CommandLine("Enpass", folder.ItemId, null));
                Assert.Equal(new[] { "kept" }, SyncPage.Below(folder.ItemId));
            });
        }
    }
}
