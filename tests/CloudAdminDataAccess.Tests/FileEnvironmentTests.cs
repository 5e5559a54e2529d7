/*
 * Writes a folder, a connection and a credential into a file environment through one
 * FileDataAccessor, then reads them back through a new one, so the file on disk is the only link
 * between the two. The same round trip is checked plain, with an environment password, and from a
 * backup after the main file is overwritten. Each test gets its own temporary folder and ids,
 * because xUnit creates a fresh instance per test and calls Dispose afterwards.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminDataAccess;
using Xunit;

namespace CloudAdminDataAccess.Tests
{
    public class FileEnvironmentTests : IDisposable
    {
        /// <summary>
        /// Parents for the new folder and credential, which must be ids of root items already
        /// present in a fresh environment.
        /// </summary>
        private static readonly Guid ConnectionsRoot = new Guid("A49EC8A7-829D-4F7B-93CC-45212E2C2A0C");
        private static readonly Guid CredentialsRoot = new Guid("16C28A47-16AD-42B9-85BA-9DE886E1A1C9");

        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "rrd-" + Guid.NewGuid().ToString("N"));
        private readonly Guid m_FolderId = Guid.NewGuid();
        private readonly Guid m_ConnectionId = Guid.NewGuid();
        private readonly Guid m_CredentialId = Guid.NewGuid();

        public void Dispose()
        {
            // The recursive delete removes the environment file together with any backup.
            if (Directory.Exists(m_Dir)) Directory.Delete(m_Dir, true);
        }

        // Folder, connection and credential with a property, a role and a usage entry, the way
        // the console writes them: items first, then the rest inside one transaction.
        private void StoreItems(FileDataAccessor da)
        {
            // A fresh environment holds five items, and the three added below bring the count to
            // eight.
            Assert.Equal(5, da.BaseItemGetAll(Guid.Empty).Count);
            da.BaseItemSet(new BaseItem { ItemId = m_FolderId, ParentItemId = ConnectionsRoot, NodeTypeId = NodeTypeIds.FolderConnections, Text = "Servers" });
            da.BaseItemSet(new BaseItem { ItemId = m_ConnectionId, ParentItemId = m_FolderId, NodeTypeId = NodeTypeIds.Connection, Text = "web01" });
            da.BaseItemSet(new BaseItem { ItemId = m_CredentialId, ParentItemId = CredentialsRoot, NodeTypeId = NodeTypeIds.Credential, Text = "admin" });

            // Properties, role and usage are written in one transaction, which true commits.
            da.StartTransaction();
            da.PropertiesSet(new PropertiesItemData { ItemId = m_ConnectionId, PropertiesId = NodeRolePropertyIds.ConnectionProperties, XmlData = "<host>web01</host>" });
            da.PropertiesSet(new PropertiesItemData { ItemId = m_CredentialId, PropertiesId = NodeRolePropertyIds.CredentialProperties, XmlData = "<user>admin</user>" });
            da.BaseItemRolesAdd(m_ConnectionId, NodeRoleIds.General);
            da.PropertiesUsageSet(new PropertiesItemUsage { ItemId = m_ConnectionId, PropertiesId = NodeRolePropertyIds.ConnectionProperties, UsageType = PropertiesUsageTypes.Inherit });
            da.EndTransaction(true);
        }

        private void AssertItems(FileDataAccessor da)
        {
            Assert.True(da.InitializedSuccessfully);
            // The five existing items plus the three stored give eight.
            Assert.Equal(8, da.BaseItemGetAll(Guid.Empty).Count);
            Assert.Equal("Servers", da.BaseItemGet(m_FolderId, Guid.Empty).Text);
            // A single child proves the connection was filed under the folder.
            Assert.Equal(m_ConnectionId, Assert.Single(da.BaseItemGetChilds(m_FolderId, Guid.Empty)).ItemId);

            IBaseItem connection = da.BaseItemGet(m_ConnectionId, Guid.Empty);
            Assert.Equal("<host>web01</host>", Assert.Single(connection.PropertiesData).XmlData);
            Assert.Contains(NodeRoleIds.General, connection.RoleIds);
            Assert.Equal(PropertiesUsageTypes.Inherit, Assert.Single(connection.PropertiesUsage).UsageType);

            IBaseItem credential = da.BaseItemGet(m_CredentialId, Guid.Empty);
            Assert.Equal(CredentialsRoot, credential.ParentItemId);
            Assert.Equal("<user>admin</user>", Assert.Single(credential.PropertiesData).XmlData);
        }

        [Fact]
        public void NewFileEnvironmentKeepsItemsPropertiesRolesAndUsage()
        {
            string file = Path.Combine(m_Dir, "env.rde");
            StoreItems(new FileDataAccessor(file));

            AssertItems(new FileDataAccessor(file));
        }

        [Fact]
        public void EnvironmentPasswordEncryptsTheFile()
        {
            string file = Path.Combine(m_Dir, "secure.rde");
            StoreItems(new FileDataAccessor(file, "s3cret!"));

            // The host name is plain text in the properties, so its absence shows the file is not
            // stored in plain text.
            Assert.DoesNotContain("web01", File.ReadAllText(file));
            // A wrong password must fail to open the file.
            Assert.False(new FileDataAccessor(file, "wrong").InitializedSuccessfully);
            AssertItems(new FileDataAccessor(file, "s3cret!"));
        }

        [Fact]
        public void UnreadableFileFallsBackToItsBackup()
        {
            string file = Path.Combine(m_Dir, "env.rde");
            StoreItems(new FileDataAccessor(file));
            // The backup is taken from the good file before the main file is overwritten with text
            // that is not an environment.
            File.Copy(file, file + ".bak");
            File.WriteAllText(file, "not an environment");

            // The console asks whether to use the backup; answer Yes.
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += (s, e) =>
            {
                // The loop counts down because setting DialogResult closes a form and removes it
                // from OpenForms.
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    Application.OpenForms[i].DialogResult = DialogResult.Yes;
                }
            };
            answer.Start();
            FileDataAccessor restored = new FileDataAccessor(file);
            // The constructor returns only after the question is answered, and the timer is
            // stopped after that.
            answer.Stop();

            AssertItems(restored);
            // The main file holds the host name again, so the backup was written back over it.
            Assert.Contains("web01", File.ReadAllText(file));
        }
    }
}
