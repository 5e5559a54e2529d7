/*
 * Exercises DataAccessor on plain text file environments: item changes and their change log,
 * inherited and personal properties, group permissions, reading and clearing logs, and the offline
 * round trip. Each test opens a new environment in its own temporary folder and logs in as alice.
 * Calling Initialize and then Login again reloads everything from the file, and the tests use this
 * to check what was stored rather than what is cached. The static state is shared with the other
 * test classes, so the class is in the same collection.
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
using CloudAdminDataAccess;
using CommonHelper.Helper;
using Xunit;

namespace CloudAdminCommon.Tests
{
    /// <summary>
    /// DataAccessor on file environments in a temporary folder (static state: one collection).
    /// </summary>
    [Collection("CloudAdminCommon statics")]
    public class DataAccessorTests
    {
        /// <summary>
        /// The order matters: the profile path and online mode come first, then the environment is
        /// started and initialized, and only then can a user log in and load data.
        /// </summary>
        private static void OpenEnvironment(string password)
        {
            string folder = Path.Combine(Path.GetTempPath(), "rrd-da-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            ProfileAccessor.ProfileFilePath = Path.Combine(folder, "Profile.xml");
            DataAccessor.Offline = false;
            EnvironmentAccessor.StartCustomEnvironment(Path.Combine(folder, "Environment.rrd"), EnvironmentTypes.PlainTextFile, null);
            Assert.True(DataAccessor.Initialize(password));
            Login("alice");
        }

        /// <summary>
        /// The SID is made from the name, so every name is a separate user. LoadAllData gets false
        /// here, and the permission test shows that true hides items the user has no rights to.
        /// </summary>
        private static void Login(string name)
        {
            Assert.True(DataAccessor.InitializeUser(name, "DOMAIN", "S-1-5-21-" + name, default(EnvironmentProtectionTypes), string.Empty));
            DataAccessor.CacheActive = true;
            DataAccessor.LoadAllData(false, RootNodeType.MainRoot);
        }

        /// <summary>
        /// Every item gets a new id and is stored at once; if the store fails, the test fails at
        /// this point.
        /// </summary>
        private static BaseItem NewItem(Guid parentId, Guid nodeTypeId, string text)
        {
            BaseItem item = new BaseItem { ItemId = Guid.NewGuid(), ParentItemId = parentId, NodeTypeId = nodeTypeId, Text = text };
            Assert.True(DataAccessor.BaseItemSet(item));
            return item;
        }

        /// <summary>
        /// Looked up on every use, because each new environment has its own root folder.
        /// </summary>
        private static Guid ConnectionsRoot
        {
            get { return DataAccessor.GetRootItem(NodeTypeIds.FolderConnections, RootNodeType.MainRoot).ItemId; }
        }

        private static PropertiesItemData Data(Guid page, Guid userId, string xml)
        {
            return new PropertiesItemData { PropertiesId = page, UserId = userId, XmlData = xml };
        }

        [Fact]
        public void ItemsChangeWithOneChangeLogEntryEachAndTheCacheMatchesTheFile()
        {
            OpenEnvironment(string.Empty);
            LogSettings logSettings = ConfigDataAccessor.LogSettings;
            logSettings.ActivateChangeLog = true;
            ConfigDataAccessor.LogSettings = logSettings;

            // The expected log traces the steps: four items are added (Add ×4), the connection is
            // renamed (Rename), it is copied (Copy), the copy is set under another parent (Move),
            // and then "Web" is removed together with the connection in it (Remove ×2).
            BaseItem folder = NewItem(ConnectionsRoot, NodeTypeIds.FolderConnections, "Servers");
            BaseItem sub = NewItem(folder.ItemId, NodeTypeIds.FolderConnections, "Web");
            BaseItem conn = NewItem(sub.ItemId, NodeTypeIds.Connection, "srv1");
            BaseItem cred = NewItem(DataAccessor.GetRootItem(NodeTypeIds.FolderCredentials, RootNodeType.MainRoot).ItemId, NodeTypeIds.Credential, "admin");
            conn.Text = "srv01";
            Assert.True(DataAccessor.BaseItemSet(conn));
            // The copy starts under the connections root and is then stored under "Servers". The
            // change of parent is what logs the Move.
            IBaseItem copy = DataAccessor.ItemCopy(conn, ConnectionsRoot);
            ((BaseItem)copy).ParentItemId = folder.ItemId;
            Assert.True(DataAccessor.BaseItemSet(copy));
            Assert.True(DataAccessor.BaseItemRemove(sub.ItemId));

            // The data is reloaded from the file. "Servers" now holds only the copy, the original
            // connection is gone with its folder, and the credential is untouched.
            Assert.True(DataAccessor.Initialize(string.Empty));
            Login("alice");
            Assert.Equal(new[] { "srv01" }, DataAccessor.BaseItemGetChilds(folder.ItemId).Select(child => child.Text));
            Assert.Null(DataAccessor.BaseItemGet(conn.ItemId));
            Assert.NotNull(DataAccessor.BaseItemGet(cred.ItemId));
            // Each entry's Details is XML that is read into ChangeLogDetails to get its Action.
            List<string> actions = DataAccessor.LogsGet(LogTypes.Change, Guid.Empty)
                .Select(entry => ((ChangeLogDetails)SerializerFunctions.GetObjectFromXmlString(typeof(ChangeLogDetails), entry.Details)).Action).ToList();
            Assert.Equal(new[] { "Add", "Add", "Add", "Add", "Rename", "Copy", "Move", "Remove", "Remove" }, actions);
        }

        [Fact]
        public void FolderPropertiesAreInheritedAndPersonalDataStaysWithItsUser()
        {
            OpenEnvironment(string.Empty);
            Guid page = NodeRolePropertyIds.ConnectionProperties;
            BaseItem folder = NewItem(ConnectionsRoot, NodeTypeIds.FolderConnections, "Servers");
            BaseItem conn = NewItem(folder.ItemId, NodeTypeIds.Connection, "srv1");
            // Guid.Empty as the user marks data for all users. The connection has no data of its
            // own yet, so it reads its folder's data.
            DataAccessor.PropertiesSet(folder, Data(page, Guid.Empty, "<folder/>"));
            Assert.Equal("<folder/>", DataAccessor.PropertiesGet(conn, NodeTypeIds.Connection, page));
            DataAccessor.PropertiesSet(conn, Data(page, Guid.Empty, "<own/>"));
            // Data stored with the user's id is personal. The usage set to Personal makes alice's
            // reads return it rather than the connection's shared data.
            DataAccessor.PropertiesSet(conn, Data(page, DataAccessor.UserId, "<alice/>"));
            DataAccessor.PropertiesUsageSet(conn, new PropertiesItemUsage { PropertiesId = page, UserId = DataAccessor.UserId, UsageType = PropertiesUsageTypes.Personal });
            Assert.Equal("<alice/>", DataAccessor.PropertiesGet(conn, NodeTypeIds.Connection, page));

            Login("bob");
            IBaseItem connForBob = DataAccessor.BaseItemGet(conn.ItemId);
            // Bob does not see alice's personal data: he gets the connection's own shared data,
            // and after he switches to Inherit he gets the folder's.
            Assert.Equal("<own/>", DataAccessor.PropertiesGet(connForBob, NodeTypeIds.Connection, page));
            DataAccessor.PropertiesUsageSet(connForBob, new PropertiesItemUsage { PropertiesId = page, UserId = DataAccessor.UserId, UsageType = PropertiesUsageTypes.Inherit });
            Assert.Equal("<folder/>", DataAccessor.PropertiesGet(connForBob, NodeTypeIds.Connection, page));

            LogSettings logSettings = ConfigDataAccessor.LogSettings;
            logSettings.MaximumHistoryEntries = 77;
            ConfigDataAccessor.LogSettings = logSettings;
            // After a new Initialize and a reset of the cached settings, the value 77 can only
            // come from the file.
            Assert.True(DataAccessor.Initialize(string.Empty));
            ConfigDataAccessor.ResetCachedSettings();
            Assert.Equal(77, ConfigDataAccessor.LogSettings.MaximumHistoryEntries);
        }

        [Fact]
        public void WithPermissionsOnlyTheItemsGroupsAndTheAdministratorsHaveRights()
        {
            OpenEnvironment(string.Empty);
            BaseItem folder = NewItem(ConnectionsRoot, NodeTypeIds.FolderConnections, "Secret");
            BaseItem conn = NewItem(folder.ItemId, NodeTypeIds.Connection, "srv1");
            SecurityGroup operators = new SecurityGroup { GroupId = Guid.NewGuid(), Groupname = "Operators" };
            Assert.True(DataAccessor.SecurityGroupSet(operators));
            DataAccessor.SecurityIdentsOfGroupSet(folder, new SecurityGroupAssignments
            {
                GroupId = operators.GroupId,
                SecurityIdents = new List<string> { StandardSecurityIdents.READ, StandardSecurityIdents.EDIT_STANDARD }
            });

            // Loading with permissions makes the connection invisible: alice is not yet in the
            // group that has rights on its folder.
            DataAccessor.LoadAllData(true, RootNodeType.MainRoot);
            Assert.Null(DataAccessor.BaseItemGet(conn.ItemId));
            Assert.False(DataAccessor.SecurityItemIsAllowedForIdent(conn, StandardSecurityIdents.READ));

            DataAccessor.SecurityGroupUsersAdd(new SecurityGroupUsers { GroupId = operators.GroupId, Username = "alice", Domain = "DOMAIN", SID = "S-1-5-21-alice" });
            // The rights are set on the folder, but they are checked on the connection inside it,
            // so the rights pass down to it. EDIT_STANDARD was granted to the group, and DELETE
            // was not.
            Assert.True(DataAccessor.SecurityItemIsAllowedForIdent(conn, StandardSecurityIdents.EDIT_STANDARD));
            Assert.False(DataAccessor.SecurityItemIsAllowedForIdent(conn, StandardSecurityIdents.DELETE));

            DataAccessor.SecurityGroupSet(new SecurityGroup { GroupId = SecurityGroup.AdminGroupId, Groupname = "Administrators", BuiltInGroup = true });
            DataAccessor.SecurityGroupUsersAdd(new SecurityGroupUsers { GroupId = SecurityGroup.AdminGroupId, Username = "alice", Domain = "DOMAIN", SID = "S-1-5-21-alice" });
            // Membership in the built-in administrators group grants DELETE without any assignment
            // on the item.
            Assert.True(DataAccessor.SecurityItemIsAllowedForIdent(conn, StandardSecurityIdents.DELETE));
        }

        [Fact]
        public void LogsAreReadByTypeAndDateAndTooOldOnesAreCleared()
        {
            OpenEnvironment(string.Empty);
            DateTime now = DateTime.Now;
            foreach (var entry in new[] { (LogTypes.Error, -10, "old"), (LogTypes.Error, -1, "new"), (LogTypes.Security, -10, "login") })
            {
                // SetTimestampByCode keeps the given timestamps, ten days ago and one day ago, so
                // the entries can be filtered by date.
                DataAccessor.LogItemAdd(new LogItem { LogType = entry.Item1, Timestamp = now.AddDays(entry.Item2), SetTimestampByCode = true, ItemName = entry.Item3 });
            }
            // Of the two error entries, only the one from a day ago lies in the range from two
            // days ago to now. Without a range, both are returned.
            Assert.Equal(new[] { "new" }, DataAccessor.LogsGet(LogTypes.Error, Guid.Empty, now.AddDays(-2), now, "", "", "").Select(entry => entry.ItemName));
            Assert.Equal(2, DataAccessor.LogsGet(LogTypes.Error, Guid.Empty).Count);

            LogSettings logSettings = ConfigDataAccessor.LogSettings;
            logSettings.DeleteErrorLogOlderThan = true;
            logSettings.DeleteErrorLogOlderThanDays = 5;
            logSettings.DeleteSecurityLogOlderThanDays = 0;
            ConfigDataAccessor.LogSettings = logSettings;
            // With the limit of 5 days, the ten-day-old error entry is deleted and the one-day-old
            // entry stays. The security entry, also ten days old, is expected to stay.
            DataAccessor.ClearProtocols();
            Assert.Equal(new[] { "new" }, DataAccessor.LogsGet(LogTypes.Error, Guid.Empty).Select(entry => entry.ItemName));
            Assert.Single(DataAccessor.LogsGet(LogTypes.Security, Guid.Empty));
        }

        [Fact]
        public void ChangesMadeOfflineAreRecordedAndReplayed()
        {
            OpenEnvironment(string.Empty);
            BaseItem conn = NewItem(ConnectionsRoot, NodeTypeIds.Connection, "srv1");
            // A snapshot of the current data is written first; the offline mode reads from it.
            DataAccessor.SaveCurrentDataToOfflineFile();
            Assert.True(DataAccessor.ExistOfflineFile());

            DataAccessor.InitializeOfflineData();
            Assert.True(DataAccessor.Offline);
            Assert.True(DataAccessor.Initialize(string.Empty));
            DataAccessor.LoadAllData(false, RootNodeType.MainRoot);
            IBaseItem offlineConn = DataAccessor.BaseItemGet(conn.ItemId);
            offlineConn.Text = "srv1-offline";
            Assert.True(DataAccessor.BaseItemSet(offlineConn));
            // The rename is recorded as an offline change, and the online data is not changed.
            DataAccessor.SaveOfflineChanges();

            Assert.True(DataAccessor.TryReconnectFromOffline());
            Assert.False(DataAccessor.Offline);
            DataAccessor.LoadAllData(false, RootNodeType.MainRoot);
            // After reconnecting, the online data still has the old name, so the offline changes
            // are not applied on their own.
            Assert.Equal("srv1", DataAccessor.BaseItemGet(conn.ItemId).Text);

            // Only changes to items are taken, and exactly one is expected: the rename, stored as
            // an Update with the new item as XML.
            OfflineChangeItem change = Assert.Single(DataAccessor.GetOfflineChanges().FindAll(offlineChange => offlineChange.ChangeDestination == ChangeDestinationTypes.Items));
            Assert.Equal(ChangeActionTypes.Update, change.ChangeAction);
            // Replays the change by hand: the recorded item is stored, and the changes file is
            // then deleted.
            DataAccessor.BaseItemSet((BaseItem)SerializerFunctions.GetObjectFromXmlString(typeof(BaseItem), change.NewData));
            DataAccessor.DeleteOfflineChangesFile();
            Assert.False(DataAccessor.OfflineChangesExists());
            Assert.Equal("srv1-offline", DataAccessor.BaseItemGet(conn.ItemId).Text);
        }
    }
}
