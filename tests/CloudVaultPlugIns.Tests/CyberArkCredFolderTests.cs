/*
 * Drives the CyberArk credential-folder page as a user would, against a password server built from
 * account data. SyncOnPage adds the folder and gives it the CyberArk role. It then fills in the
 * address, access credential and filter, checks that the read-on-use option is absent, chooses
 * deletion and clicks sync. One test checks which accounts the filter imports and which settings
 * are stored with the folder. The other uses an access credential that always prompts and counts
 * the prompts answered during one sync.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CloudAdminConsole.Tests;
using PasswordServers.Tests;
using CommonHelper.Helper;
using DevExpress.XtraEditors;
using PlugInCyberArk.DataObjects;
using Xunit;

namespace CloudVaultPlugIns.Tests
{
    /// <summary>
    /// A CyberArk credential folder set up on its page against the PVWA stand-in (stubs/CyberArkServer).
    /// </summary>
    public class CyberArkCredFolderTests
    {
        /// <summary>A new credential folder with the CyberArk role, its page filled as a user does and synced with "Synchronize now".</summary>
        private static BaseItem SyncOnPage(CloudAdminConsole.Desktop desktop, PasswordServer server, Guid credential, string filter)
        {
            BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.FolderCredentials, "CyberArk");
            Program.Role(folder.ItemId, NodeRoleIds.CredFolder_Cyberark);
            Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_CredFolder_CyberArk, page =>
            {
                // A URL ending in '/' is entered without that slash.
                MainWindow.Field<TextEdit>(page, "textEditHostIp").Text = server.Url.TrimEnd('/');
                // The editor takes the credential item itself, read from the data store by its id.
                MainWindow.Field<PopupContainerEdit>(page, "popupContainerEditCreds").EditValue = DataAccessor.BaseItemGet(credential);
                MainWindow.Field<TextEdit>(page, "textEditFilter").Text = filter;
                // the plug-in reads no credential from the vault when it is used: the page offers only the import
                Assert.DoesNotContain(MainWindow.AllControls(page).OfType<ComboBoxEdit>().SelectMany(combo => combo.Properties.Items.Cast<object>()), entry => entry.ToString() == "Read the credentials from the source when they are used");
                // Relies on the combo's entries being in the same order as the SyncDeleteOptions
                // values.
                MainWindow.Field<ComboBoxEdit>(page, "comboBoxEditDeleteObjects").SelectedIndex = (int)SyncOptions.SyncDeleteOptions.Delete;
                MainWindow.Field<SimpleButton>(page, "simpleButtonSync").PerformClick();
            });
            return folder;
        }

        [Fact]
        public void ThePageSyncsTheAccountsItsFilterSelects()
        {
            // Built inline with the Databases safe, which this test's filter excludes.
            object other = new { id = "13_1", name = "db-srv03", userName = "dba", address = "srv03.corp.example", safeName = "Databases", platformId = "WinDomain" };
            using (PasswordServer server = new PasswordServer("CyberArkServer", CyberArkTests.Data(CyberArkTests.Account("12_1", "root-srv01", @"CORP\root"), other, CyberArkTests.Account("12_2", "backup-srv01", "backup"))))
            {
                Program.Open("cyberark-credfolder", desktop =>
                {
                    Program.BehindLicenceCheck();
                    // The access credential comes from CyberArkTests.Vault; the filter keeps only
                    // the Servers safe.
                    BaseItem folder = SyncOnPage(desktop, server, CyberArkTests.Vault(desktop, server, "vault-pw"), "safeName eq Servers");
                    // db-srv03 is missing because its safe is Databases.
                    Assert.Equal(new[] { "backup-srv01", "root-srv01" }, Program.Below(folder.ItemId));
                    CredentialsProperties root = Program.CredentialBelow(folder.ItemId, "root-srv01");
                    Assert.Equal("root", root.Username);
                    // A user name with a domain prefix, CORP\root, is split into domain CORP and
                    // user root.
                    Assert.Equal("CORP", root.Domain);

                    // the page's settings and the time of the sync are kept with the folder
                    CyberArkCredSyncProperties stored = (CyberArkCredSyncProperties)SerializerFunctions.GetObjectFromXmlString(typeof(CyberArkCredSyncProperties),
                        DataAccessor.PropertiesGet(DataAccessor.BaseItemGet(folder.ItemId), NodeTypeIds.FolderCredentials, NodeRolePropertyIds.Sync_CredFolder_CyberArk));
                    Assert.Equal(server.Url.TrimEnd('/'), stored.HostIp);
                    // Manually, because the sync was started from the button.
                    Assert.Equal(CyberArkSyncTypes.Manually, stored.SyncType);
                    // A set LastSync shows that the sync ran and was recorded.
                    Assert.NotEqual(DateTime.MinValue, stored.LastSync);
                });
            }
        }

        [Fact]
        public void AnAccessCredentialThatAlwaysPromptsIsAskedForOnce()
        {
            using (PasswordServer server = new PasswordServer("CyberArkServer", CyberArkTests.Data(CyberArkTests.Account("12_1", "root-srv01", @"CORP\root"))))
            {
                Program.Open("cyberark-credfolder-prompt", desktop =>
                {
                    Program.BehindLicenceCheck();
                    // The vault password given here is not used; the folder logs on with the
                    // prompting credential created below.
                    CyberArkTests.Vault(desktop, server, "unused");
                    // Stores only the user and the prompt flag, with no password.
                    Guid prompting = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "CyberArk prompt", NodeRolePropertyIds.CredentialProperties,
                        new CredentialsProperties { Username = "vaultadmin", AlwaysPromptForPassword = true }).ItemId;
                    // every password prompt is answered and counted
                    int asked = 0;
                    BaseItem folder;
                    // A Windows Forms timer ticks on the UI thread, so it fires while the password
                    // dialog's modal loop runs during the sync.
                    using (Timer answer = new Timer { Interval = 200 })
                    {
                        answer.Tick += (sender, e) =>
                        {
                            // ToList takes a snapshot, because clicking OK closes the dialog and
                            // changes OpenForms during the loop.
                            foreach (PasswordDialog dialog in Application.OpenForms.OfType<PasswordDialog>().Where(form => form.Visible).ToList())
                            {
                                asked++;
                                MainWindow.Field<TextEdit>(dialog, "m_Password").Text = "vault-pw";
                                MainWindow.Field<SimpleButton>(dialog, "m_ButtonOK").PerformClick();
                            }
                        };
                        answer.Start();
                        // The timer runs for the whole sync and is disposed right after it.
                        folder = SyncOnPage(desktop, server, prompting, string.Empty);
                    }
                    // Exactly one prompt: the password entered once serves the whole sync.
                    Assert.Equal(1, asked);
                    Assert.Equal(new[] { "root-srv01" }, Program.Below(folder.ItemId));
                });
            }
        }
    }
}
