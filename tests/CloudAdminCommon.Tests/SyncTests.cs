/*
 * Drives the connection and credential sync helpers against a plain-text file environment created
 * per test in a fresh temporary folder. TestEnvironment keeps the environment file path and logs
 * on again, so assertions read data reloaded from the file. Each test runs two sync passes over
 * the same start folder inside a transaction, the second with changed, added and dropped entries.
 * It then checks how existing items were matched, updated and treated when they vanished. The
 * xUnit collection makes these tests run one after another with the others that share the same
 * static accessors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Security;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using prileno.vSIT2;
using Xunit;

namespace CloudAdminCommon.Tests
{
    /// <summary>
    /// A file environment in a temporary folder, logged on as alice.
    /// </summary>
    internal static class TestEnvironment
    {
        /// <summary>
        /// This is the environment file of the last Open; the credential test reads it raw to check
        /// what is stored.
        /// </summary>
        public static string File { get; private set; }

        public static void Open()
        {
            // A GUID-named folder per call keeps profiles and environment files of earlier tests
            // out.
            string folder = Path.Combine(Path.GetTempPath(), "rrd-sync-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            ProfileAccessor.ProfileFilePath = Path.Combine(folder, "Profile.xml");
            DataAccessor.Offline = false;
            File = Path.Combine(folder, "Environment.rrd");
            // The custom plain-text environment is started before Initialize is called.
            EnvironmentAccessor.StartCustomEnvironment(File, EnvironmentTypes.PlainTextFile, null);
            Assert.True(DataAccessor.Initialize(string.Empty));
            Login();
        }

        /// <summary>Logs on again, so that everything is read back from the file.</summary>
        public static void Login()
        {
            Assert.True(DataAccessor.InitializeUser("alice", "DOMAIN", "S-1-5-21-alice", default(EnvironmentProtectionTypes), string.Empty));
            DataAccessor.CacheActive = true;
            DataAccessor.LoadAllData(false, RootNodeType.MainRoot);
        }

        public static IBaseItem NewFolder(Guid rootNodeType, string name)
        {
            // The new folder is placed directly under the root item of its own node type, so a
            // connections folder sits under the connections root.
            BaseItem item = new BaseItem { ItemId = Guid.NewGuid(), ParentItemId = DataAccessor.GetRootItem(rootNodeType, RootNodeType.MainRoot).ItemId, NodeTypeId = rootNodeType, Text = name };
            Assert.True(DataAccessor.BaseItemSet(item));
            return item;
        }
    }

    [Collection("CloudAdminCommon statics")]
    public class SyncTests
    {
        // built the way PlugInSync's CSV sync builds its source (GetConnectionObject / GetFolderObject)
        private static SyncParameter Conn(string name, string destination)
        {
            // Every connection carries SSH, which the first test expects to see on a newly created
            // connection because ConnectionProtocolForNew is switched on.
            return new SyncParameter { NodeTypeId = NodeTypeIds.Connection, Name = name, ComputerName = destination, Protocol = ConnectionProtocols.SSH };
        }

        private static SyncParameter Folder(string name, params SyncParameter[] childs)
        {
            // Childs becomes a list of the params array; a call without children gives an empty
            // list.
            return new SyncParameter { NodeTypeId = NodeTypeIds.FolderConnections, Name = name, Childs = childs.ToList() };
        }

        private static void CsvSync(IBaseItem start, List<SyncParameter> source, SyncOptions.SyncDeleteOptions deleteOption)
        {
            // Only these four sync columns are switched on.
            SyncColumns columns = new SyncColumns { ConnectionName = true, ConnectionDestination = true, FolderName = true, ConnectionProtocolForNew = true };
            // The delete option is the only setting that varies between the rows of the theory.
            SyncOptions options = new SyncOptions { DeleteOption = deleteOption, SyncExternalId = false, ImportOnly = false };
            DataAccessor.StartTransaction();
            // itemsToDelete starts null and is passed by ref; the test does not read it back.
            Dictionary<Guid, string> itemsToDelete = null;
            Assert.True(ConnectionSyncHelper.SyncSubObjects(null, start, source, options, columns, null, ref itemsToDelete, false));
            DataAccessor.EndTransaction(true);
        }

        private static string Destination(IBaseItem item)
        {
            // The destination is read by loading the connection with its properties, not from the
            // tree item.
            return StandardItemHelper.GetConnectionOnlyWithConnectionProps(item.ItemId).ConnectionProperties.Destination;
        }

        [Theory]
        [InlineData("Delete")]
        [InlineData("ShowDeleteIcon")]
        [InlineData("Ignore")]
        public void ConnectionFolderSyncCreatesUpdatesAndTreatsVanishedByDeleteOption(string option)
        {
            TestEnvironment.Open();
            IBaseItem start = TestEnvironment.NewFolder(NodeTypeIds.FolderConnections, "Synced");
            // Each InlineData string must spell an enum member exactly, or Enum.Parse throws.
            SyncOptions.SyncDeleteOptions deleteOption = (SyncOptions.SyncDeleteOptions)Enum.Parse(typeof(SyncOptions.SyncDeleteOptions), option);

            // First pass: a subfolder Web with two connections, and one connection directly under
            // the start folder.
            CsvSync(start, new List<SyncParameter> { Folder("Web", Conn("web1", "10.0.0.1"), Conn("web2", "10.0.0.2")), Conn("db1", "10.0.1.1") }, deleteOption);
            // Single with the folder-type filter fails if the Web folder was created twice or not
            // at all.
            IBaseItem web = DataAccessor.BaseItemGetChilds(start.ItemId).Single(child => child.NodeTypeId == NodeTypeIds.FolderConnections);
            Assert.Equal(new[] { "web1", "web2" }, DataAccessor.BaseItemGetChilds(web.ItemId).Select(child => child.Text).OrderBy(text => text));
            IBaseItem web2 = DataAccessor.BaseItemGetChilds(web.ItemId).Single(child => child.Text == "web2");
            Assert.Equal(ConnectionProtocols.SSH, StandardItemHelper.GetConnectionOnlyWithConnectionProps(web2.ItemId).ConnectionProperties.Protocol);

            // Second pass: web1 gets a new destination, web2 disappears, web3 is new, and db1 is
            // unchanged.
            CsvSync(start, new List<SyncParameter> { Folder("Web", Conn("web1", "10.0.0.9"), Conn("web3", "10.0.0.3")), Conn("db1", "10.0.1.1") }, deleteOption);
            // Logging on again makes the checks below read what was written to the file.
            TestEnvironment.Login();
            List<IBaseItem> inWeb = DataAccessor.BaseItemGetChilds(web.ItemId);
            Assert.Equal("10.0.0.9", Destination(inWeb.Single(child => child.Text == "web1")));
            Assert.Equal("10.0.0.3", Destination(inWeb.Single(child => child.Text == "web3")));
            // Exactly one db1 proves the unchanged connection was matched rather than added a
            // second time.
            Assert.Single(DataAccessor.BaseItemGetChilds(start.ItemId).FindAll(child => child.Text == "db1"));
            IBaseItem vanished = DataAccessor.BaseItemGet(web2.ItemId);
            // With Delete the vanished connection is gone; ShowDeleteIcon keeps it with the
            // deleted-server image; Ignore keeps it with an empty image id.
            if (deleteOption == SyncOptions.SyncDeleteOptions.Delete)
                Assert.Null(vanished);
            else
                Assert.Equal(deleteOption == SyncOptions.SyncDeleteOptions.ShowDeleteIcon ? ImageIds.DeletedServer : Guid.Empty, vanished.ImageId);
        }

        private static CredSyncParameter Cred(string id, string name, string password)
        {
            // The password is wrapped with vSecureIT2 before it enters the sync, and Username is
            // the same as Name.
            return new CredSyncParameter { NodeTypeId = NodeTypeIds.Credential, ExternalIdentifier = id, Name = name, Username = name, Password = vSecureIT2.SetClearTextPassword(password) };
        }

        private static void CredSync(IBaseItem start, List<CredSyncParameter> source)
        {
            // With Delete, credentials that the source no longer lists are removed.
            SyncOptions options = new SyncOptions { DeleteOption = SyncOptions.SyncDeleteOptions.Delete, ImportOnly = false, ResolveCredExternal = false };
            DataAccessor.StartTransaction();
            // extIdTable starts null and is filled by the helper. Afterwards its values must be
            // exactly the external identifiers of the source's children, for example c1 and c2
            // after the first pass and c1 and c3 after the second. The folder's own g1 is not
            // among them.
            Dictionary<Guid, string> extIdTable = null;
            Assert.True(CredSyncHelper.SyncSubObjects(null, start, source, options, CredSyncColumns.GetSyncColumns(), ref extIdTable, "KeePass", false));
            DataAccessor.EndTransaction(true);
            Assert.Equal(source.SelectMany(folder => folder.Childs).Select(child => child.ExternalIdentifier).OrderBy(id => id), extIdTable.Values.OrderBy(id => id));
        }

        private static string Password(IBaseItem folder, string name)
        {
            IBaseItem item = DataAccessor.BaseItemGetChilds(folder.ItemId).Single(child => child.Text == name);
            // The stored password is turned back into clear text for the comparison.
            return vSecureIT2.GetClearTextPassword(StandardItemHelper.GetCredentials(item.ItemId).CredentialsProperties.Password);
        }

        [Fact]
        public void CredentialFolderSyncStoresPasswordsEncryptedAndFollowsTheSource()
        {
            TestEnvironment.Open();
            IBaseItem start = TestEnvironment.NewFolder(NodeTypeIds.FolderCredentials, "Vault");
            // The group keeps external id g1 in both passes, so the second pass must find the
            // existing folder again.
            CredSyncParameter group = new CredSyncParameter { NodeTypeId = NodeTypeIds.FolderCredentials, ExternalIdentifier = "g1", Name = "Admins" };

            group.Childs = new List<CredSyncParameter> { Cred("c1", "root", "pw1"), Cred("c2", "backup", "pw2") };
            CredSync(start, new List<CredSyncParameter> { group });
            // Second pass: c1 keeps its id with a changed password, c2 is dropped and c3 is new.
            group.Childs = new List<CredSyncParameter> { Cred("c1", "root", "pw1-new"), Cred("c3", "web", "pw3") };
            CredSync(start, new List<CredSyncParameter> { group });

            TestEnvironment.Login();
            // Single proves there is still only one folder under the start folder after two
            // passes.
            IBaseItem admins = DataAccessor.BaseItemGetChilds(start.ItemId).Single();
            Assert.Equal(new[] { "root", "web" }, DataAccessor.BaseItemGetChilds(admins.ItemId).Select(child => child.Text).OrderBy(text => text));
            Assert.Equal("pw1-new", Password(admins, "root"));
            Assert.Equal("pw3", Password(admins, "web"));
            // The raw environment file must not contain the new clear-text password.
            string stored = System.IO.File.ReadAllText(TestEnvironment.File);
            Assert.DoesNotContain("pw1-new", stored);
        }
    }
}
