/*
 * Declares every operation a store offers its callers: global items, console users, security
 * groups and their assignments, connection and transaction control, per-user properties and their
 * usage, base items and their roles, logs, user removal and item state. Callers work against this
 * one contract whatever the store is, so every class that implements the interface has to
 * implement any member added here. Most writes report success as a bool, while log trimming,
 * ClearAll and UserDelete return nothing.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Security;

namespace CloudAdminDataAccess
{
    /// <summary>
    /// The store behind an environment: a settings file (FileDataAccessor) or a database
    /// (SqlDataAccessor).
    /// </summary>
    public interface IDataAccessor
    {
        void InitGlobalItems(Guid userId);
        BaseItem GlobalSettingsBaseItem { get; set; }
        BaseItem GlobalSecurityBaseItem { get; set; }
        BaseItem GlobalDefaultConnectionBaseItem { get; set; }
        BaseItem GlobalQuickConnectBaseItem { get; set; }
        /// <summary>
        /// The id list has only a setter, so it can be handed to the store but never read back
        /// through this interface.
        /// </summary>
        List<Guid> GlobalItemIdList { set; }

        /// <summary>
        /// The two InitializeUser overloads differ: this one takes the user id and an int type and
        /// returns nothing, while the next takes name, domain, sid, an EnvironmentProtectionTypes
        /// value and extraTag and returns the ConsoleUser.
        /// </summary>
        void InitializeUser(Guid userId, string username, string domain, string sid, int type);
        void ConsoleUserAdd(ConsoleUser user);
        ConsoleUser InitializeUser(string username, string domain, string sid, EnvironmentProtectionTypes type, string extraTag);
        List<ConsoleUser> ConsoleUserGetAll();

        List<SecurityGroupUsers> SecurityGroupUsersInvalidGroupGet();
        List<SecurityGroup> SecurityGroupGetAll();
        bool SecurityGroupRemove(Guid groupId);
        bool SecurityGroupSet(SecurityGroup group);
        bool SecurityGroupUsersRemove(SecurityGroupUsers groupUsers);
        bool SecurityGroupUsersAdd(SecurityGroupUsers groupUsers);
        bool SecurityIdentsOfGroupSet(SecurityGroupAssignments assignments);
        List<SecurityGroupAssignments> SecurityAssignmentsAllGet();
        List<string> SecurityAssignmentsGroupItemGet(Guid groupId, Guid itemId);
        bool SecurityAssignmentsGroupItemRemove(Guid groupId, Guid itemId);
        bool SecurityAssignmentsGroupItemRemoveAll(Guid itemId);

        /// <summary>
        /// Neither transaction method takes or returns a handle, so any open transaction is state
        /// held by the implementing object itself.
        /// </summary>
        bool OpenConnection();
        void StartTransaction();
        void EndTransaction(bool commit);
        VersionCheck CheckVersion(int version, int storedProcVersion);
        /// <summary>
        /// Failure detail comes back through the ref parameter, so the caller's variable must be
        /// assigned before the call, often to null.
        /// </summary>
        bool CheckDataSourceAvailable(ref Exception ex);
        DateTime GetCreateDate();
        DateTime GetCurrentDate();

        bool PropertiesRemove(Guid itemId, Guid rolePropertyId, Guid userId);
        bool PropertiesSet(PropertiesItemData data);
        bool PropertiesUsageSet(PropertiesItemUsage data);
        bool PropertiesUsageRemove(PropertiesItemUsage data);
        /// <summary>
        /// The overloads narrow the lookup by user, then item, then role property. Only the
        /// three-key form returns a single item, while _PropertiesGet takes the same three keys and
        /// returns a list.
        /// </summary>
        List<PropertiesItemData> PropertiesGet(Guid userId);
        List<PropertiesItemData> PropertiesGet(Guid userId, Guid itemId);
        PropertiesItemData PropertiesGet(Guid userId, Guid itemId, Guid rolePropertyId);
        List<PropertiesItemData> _PropertiesGet(Guid userId, Guid itemId, Guid rolePropertyId);
        List<PropertiesItemData> PropertiesGetByList(Guid userId, List<Guid> ids);
        List<PropertiesItemData> PropertiesGetAllUsers(Guid itemId, Guid rolePropertyId);
        /// <summary>
        /// The usage lookups follow the same pattern as the property lookups, with one-, two- and
        /// three-key overloads and a list-returning _PropertiesUsageGet.
        /// </summary>
        List<PropertiesItemUsage> PropertiesUsageGet(Guid userId);
        List<PropertiesItemUsage> PropertiesUsageGet(Guid userId, Guid itemId);
        PropertiesItemUsage PropertiesUsageGet(Guid userId, Guid itemId, Guid rolePropertyId);
        List<PropertiesItemUsage> _PropertiesUsageGet(Guid userId, Guid itemId, Guid rolePropertyId);
        List<PropertiesItemUsage> PropertiesUsageGetByList(Guid userId, List<Guid> ids);

        bool ItemCopy(IBaseItem baseItem, Guid copyItemId, Guid copyParentItemId);
        bool BaseItemRemove(Guid itemId);
        bool BaseItemSet(IBaseItem baseItem);
        bool BaseItemSortSet(IBaseItem baseItem, Guid userId);
        bool BaseItemSequenceSet(IBaseItem baseItem, Guid userId);
        bool BaseItemRolesAdd(Guid itemId, Guid roleId);
        bool BaseItemRolesRemove(Guid itemId, Guid roleId);
        List<IBaseItemRoleAssignments> BaseItemRolesGet(Guid itemId);
        List<IBaseItem> BaseItemGetAll(Guid userId);
        List<IBaseItem> BaseItemGetChilds(Guid parentId, Guid userId);
        IBaseItem BaseItemGet(Guid itemId, Guid userId);

        bool LogsAdd(LogItem logItem);
        bool LogsRemove(LogTypes logType, Guid itemId, List<Guid> logIds);
        void LogsRemoveByDays(LogTypes logType, int days);
        void LogsRemoveByCount(LogTypes logType, int count);
        List<LogItem> LogsGet(LogTypes logType, Guid itemId, DateTime startDate, DateTime endDate, string itemName, string username, string computer);

        bool UserSet2FA(ConsoleUser user);
        void ClearAll(Guid currentUserId);
        void UserDelete(Guid userId);

        List<ItemStateProperties> ItemStateGet(Guid itemId);
        bool ItemStateSet(ItemStateProperties props);
        bool ItemStateRemove(Guid itemId);
    }
}
