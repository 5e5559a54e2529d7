/*
 * Exercises the Active Directory sync plug-in end to end against a local LDAP server. Each test
 * first resets and seeds its own OU with the OpenLDAP command-line tools, using LDIF records built
 * by Ou and Computer and fed through Ldap. It then creates a sync folder that points at that OU
 * and runs the sync from the property page button or from the command-line entry. Directory must
 * run before the sync, because the sync reads the OU's contents as they are at that moment. The
 * results are read back through DataAccessor and compared by item text.
 */
using System;
using System.Diagnostics;
using System.Linq;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminConsole.Tests;
using CommonHelper.License;
using DevExpress.XtraEditors;
using PlugInSync.DataObjects;
using prileno.vSIT2;
using Xunit;

namespace SyncPlugIns.Tests
{
    /// <summary>
    /// Active Directory sync folders against slapd on 127.0.0.1 (started by .ci/run with
    /// ldap/slapd.conf and the attributes of ldap/ad.schema); each test fills its own OU below
    /// DC=localhost, so the sync finds the server by the OU's domain, localhost.
    /// </summary>
    public class ActiveDirectoryTests
    {
        /// <summary>
        /// Runs one OpenLDAP client tool, bound with simple authentication as the admin entry. For
        /// ldapdelete, input is only the OU name and becomes a recursive delete argument, so
        /// nothing is written to stdin. Every other tool receives input as LDIF on stdin.
        /// </summary>
        private static void Ldap(string tool, string input)
        {
            ProcessStartInfo start = new ProcessStartInfo(tool, "-x -H ldap://127.0.0.1 -D cn=admin,dc=localhost -w admin-pw" + (tool == "ldapdelete" ? " -r ou=" + input + ",dc=localhost" : string.Empty))
            { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true, RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                if (tool != "ldapdelete")
                    process.StandardInput.Write(input);
                // Closing stdin tells the tool that the LDIF has ended; without it ldapadd or
                // ldapmodify would keep waiting for more records.
                process.StandardInput.Close();
                process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                // The exit code of ldapdelete is never checked, so deleting an OU that does not
                // exist yet, as on a test's first run, does not fail. For ldapadd and ldapmodify a
                // non-zero exit fails the test with the tool's stderr as the message.
                Assert.True(tool == "ldapdelete" || process.ExitCode == 0, error);
            }
        }

        /// <summary>
        /// Builds one LDIF record for an OU. The adObject class lets the entry carry objectGUID and
        /// adDistinguishedName beside the plain ou attributes. The trailing blank line ends the
        /// record, so records can simply be concatenated.
        /// </summary>
        private static string Ou(string ou, string name, string guid)
        {
            return "dn: " + ou + "\nobjectClass: organizationalUnit\nobjectClass: adObject\nou: " + name + "\nname: " + name + "\nobjectGUID: " + guid + "\nadDistinguishedName: " + ou + "\n\n";
        }

        /// <summary>
        /// Builds an LDIF record for a computer named cn=name under ou. objectSid is derived from
        /// the name, so it is the same after every reseed. dNSHostName is the value the tests later
        /// expect as the connection's destination under the FQDN name mapping.
        /// </summary>
        private static string Computer(string ou, string name, string fqdn, int userAccountControl)
        {
            return "dn: cn=" + name + "," + ou + "\nobjectClass: computer\ncn: " + name + "\nname: " + name + "\nobjectCategory: computer\nobjectSid: sid-" + name
                + "\ndNSHostName: " + fqdn + "\noperatingSystem: Windows Server 2022\nuserAccountControl: " + userAccountControl + "\n\n";
        }

        /// <summary>
        /// A fresh OU "OU=name,DC=localhost" with db01 and the sub-OU "Web" (web01, and web02
        /// disabled); returns its distinguished name.
        /// </summary>
        private static string Directory(string name)
        {
            string ou = "OU=" + name + ",DC=localhost";
            Ldap("ldapdelete", name);
            // Parents come before children in the LDIF, because ldapadd adds the records in order.
            // web01 and web02 differ only in userAccountControl, 4096 against 4098, and the tests
            // expect web02 to be absent until it is changed to 4096.
            Ldap("ldapadd", Ou(ou, name, "guid-" + name) + Ou("OU=Web," + ou, "Web", "guid-web-" + name) + Computer(ou, "db01", "db01.corp.example", 4096)
                + Computer("OU=Web," + ou, "web01", "web01.corp.example", 4096) + Computer("OU=Web," + ou, "web02", "web02.corp.example", 4098));
            return ou;
        }

        /// <summary>
        /// Adds a sync folder under the connections root for the given OU. Names are mapped to the
        /// FQDN, connections use RDP, and computers that disappear from the OU are deleted.
        /// credentialsId stays Guid.Empty unless a credential item is passed, as the error test
        /// does.
        /// </summary>
        private static BaseItem Folder(string ou, Guid credentialsId = default(Guid))
        {
            ActiveDirectoryProperties properties = new ActiveDirectoryProperties { OU = ou, NameMapping = ActiveDirectoryProperties.SyncNameMapping.NameFQDN, DeleteOption = SyncOptions.SyncDeleteOptions.Delete, Protocol = ConnectionProtocols.RDP, CredentialsId = credentialsId };
            return SyncPage.AddFolder(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, NodeRoleIds.Sync_ActiveDirectory, "Directory", NodeRolePropertyIds.Sync_Folder_ActiveDirectory, properties);
        }

        private static string Destination(Guid folderId, string name)
        {
            // BaseItemGetAllChilds also returns nested items: web01 is found although it sits
            // inside the Web folder. Single throws unless exactly one item has that text, so a
            // sync that duplicates a computer fails here.
            IBaseItem item = DataAccessor.BaseItemGetAllChilds(folderId).Single(child => child.Text == name);
            return StandardItemHelper.GetConnection(item.ItemId, false).ConnectionProperties.Destination;
        }

        [Fact]
        public void SynchronizeNowFillsTheFolderWithTheComputersOfTheOUBehindTheFreewareCheck()
        {
            SyncPage.Open("ad-page", desktop =>
            {
                BaseItem folder = Folder(Directory("page"));

                // Under a Freeware licence the button must show the not-allowed message and leave
                // the folder empty. Only after switching to Enterprise does the same click fill
                // it.
                SyncPage.Licence(ProductType.Freeware);
                Assert.Contains(SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_Folder_ActiveDirectory, "simpleButtonSync"), text => text.Contains(CloudAdminResources.Resources.Sync_Freeware_NotAllowed));
                Assert.Empty(SyncPage.Below(folder.ItemId));

                SyncPage.Licence(ProductType.Enterprise);
                SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_Folder_ActiveDirectory, "simpleButtonSync");
                // db01 lies directly in the OU, the sub-OU becomes a folder named Web, and web01
                // sits inside it. web02 is missing, although it is in the directory.
                Assert.Equal(new[] { "db01", "Web", "web01" }, SyncPage.Below(folder.ItemId));
                Assert.Equal("Web", DataAccessor.BaseItemGet(DataAccessor.BaseItemGetAllChilds(folder.ItemId).Single(child => child.Text == "web01").ParentItemId).Text);
                Assert.Equal("web01.corp.example", Destination(folder.ItemId, "web01"));
                // LastSync is read from the properties stored on the folder item, not from the
                // page, so this proves that the sync saved its timestamp.
                Assert.NotEqual(DateTime.MinValue, ((ActiveDirectoryProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(DataAccessor.PropertiesItemGet(DataAccessor.BaseItemGet(folder.ItemId), NodeTypeIds.FolderConnections), typeof(ActiveDirectoryProperties))).LastSync);
            });
        }

        [Fact]
        public void CommandLineSyncUpdatesChangedAndDeletesRemovedComputers()
        {
            SyncPage.Open("ad-cmd", desktop =>
            {
                string ou = Directory("cmd");
                BaseItem folder = Folder(ou);
                // 1 is the result the command line gives for a successful sync of this folder; the
                // error test gets -100 instead.
                Assert.Equal(1, SyncPage.CommandLine("AD", folder.ItemId, null));
                Assert.Equal(new[] { "db01", "Web", "web01" }, SyncPage.Below(folder.ItemId));

                // One ldapmodify batch makes three changes: web01 gets a new dNSHostName, db01 is
                // deleted, and web02's userAccountControl becomes 4096 like the others. The second
                // sync must therefore update web01, delete db01 under DeleteOption.Delete, and add
                // web02.
                Ldap("ldapmodify", "dn: cn=web01,OU=Web," + ou + "\nchangetype: modify\nreplace: dNSHostName\ndNSHostName: web01.new.example\n\n"
                    + "dn: cn=db01," + ou + "\nchangetype: delete\n\n" + "dn: cn=web02,OU=Web," + ou + "\nchangetype: modify\nreplace: userAccountControl\nuserAccountControl: 4096\n\n");
                Assert.Equal(1, SyncPage.CommandLine("AD", folder.ItemId, null));
                Assert.Equal(new[] { "Web", "web01", "web02" }, SyncPage.Below(folder.ItemId));
                Assert.Equal("web01.new.example", Destination(folder.ItemId, "web01"));
            });
        }

        [Fact]
        public void TheOUAndItsExcludesSetOnThePageAreSavedReadBackAndFollowed()
        {
            SyncPage.Open("ad-settings", desktop =>
            {
                string ou = Directory("settings");
                // The folder starts with an empty OU, so any OU the sync uses can only come from
                // what the page saved.
                BaseItem folder = Folder(string.Empty);
                SyncPage.Open(desktop, folder.ItemId, NodeRolePropertyIds.Sync_Folder_ActiveDirectory, page =>
                {
                    MainWindow.Field<ButtonEdit>(page, "buttonEditOU").Text = ou;
                    MainWindow.Field<ButtonEdit>(page, "buttonEditExcludeOU").Text = "OU=Web," + ou;
                });
                // The first Open edits the fields; this second Open passes false and only checks
                // the values loaded back into the page.
                SyncPage.Open(desktop, folder.ItemId, NodeRolePropertyIds.Sync_Folder_ActiveDirectory, page =>
                {
                    Assert.Equal(ou, MainWindow.Field<ButtonEdit>(page, "buttonEditOU").Text);
                    Assert.Equal("OU=Web," + ou, MainWindow.Field<ButtonEdit>(page, "buttonEditExcludeOU").Text);
                }, false);

                Assert.Equal(1, SyncPage.CommandLine("AD", folder.ItemId, null));
                // With OU=Web excluded, only db01 remains, so both the OU and the exclude were
                // stored and used by the command-line sync.
                Assert.Equal(new[] { "db01" }, SyncPage.Below(folder.ItemId));
            });
        }

        [Fact]
        public void AWrongPasswordOrAnUnreachableDirectoryIsReportedAndDeletesNothing()
        {
            SyncPage.Open("ad-errors", desktop =>
            {
                SyncPage.Licence(ProductType.Enterprise);
                string ou = Directory("errors");
                // The credential names the admin entry but carries a wrong password, so the bind
                // for reading the OU fails.
                BaseItem login = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "Directory login", NodeRolePropertyIds.CredentialProperties, new CredentialsProperties { Username = "cn=admin,dc=localhost", Password = vSecureIT2.SetClearTextPassword("wrong") });
                BaseItem folder = Folder(ou, login.ItemId);
                // A hand-made child named kept shows that a failed read does not let the delete
                // option remove anything.
                MainWindow.AddItem(folder.ItemId, NodeTypeIds.Connection, "kept");

                SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.Sync_Folder_ActiveDirectory, "simpleButtonSync");
                // The expected header is looked up by key in the plug-in's own resources, so the
                // test follows the plug-in's wording.
                string readError = new System.Resources.ResourceManager("PlugInSync.Properties.Resources", typeof(ActiveDirectoryProperties).Assembly).GetString("SyncErrorReadingFromAD");
                Assert.Contains(CloudAdminAPI.Access.MessagesAccessor.Messages.GetAllMessages(), message => message.Type == CloudAdminAPI.Access.MessageTypes.Error && message.Header == readError);
                Assert.Equal(new[] { "kept" }, SyncPage.Below(folder.ItemId));

                // The second folder's properties are overwritten directly, with UseSsl on and no
                // name mapping or credential; the test treats this folder as unreachable.
                BaseItem unreachable = Folder(ou);
                ActiveDirectoryProperties ssl = new ActiveDirectoryProperties { OU = ou, UseSsl = true, DeleteOption = SyncOptions.SyncDeleteOptions.Delete };
                Assert.True(DataAccessor.PropertiesSet(unreachable, new PropertiesItemData { PropertiesId = NodeRolePropertyIds.Sync_Folder_ActiveDirectory, XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(ActiveDirectoryProperties), ssl) }));
                MainWindow.AddItem(unreachable.ItemId, NodeTypeIds.Connection, "kept");
                // -100 is the failure result of the command line here, and kept must still be the
                // only child.
                Assert.Equal(-100, SyncPage.CommandLine("AD", unreachable.ItemId, null));
                Assert.Equal(new[] { "kept" }, SyncPage.Below(unreachable.ItemId));
            });
        }
    }
}
