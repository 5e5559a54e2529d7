using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Security;
using CloudAdminDataAccess;
using CommonHelper.Helper;

namespace CloudAdminCommon.Access
{
    /// <summary>
    /// Security groups and their rights. A right (security ident) is given to a group for an
    /// item (and with it the items below that have no assignments of their own), for the global
    /// rights (item id Guid.Empty) or for the settings. With permissions on, the current user
    /// has a right when one of its groups has it; members of the administrators group have all.
    /// </summary>
    public static partial class DataAccessor
    {
        private const string ExtendedIdentPrefix = "Extended:";

        private static List<SecurityGroup> m_SecurityGroups;
        private static List<SecurityGroupAssignments> m_SecurityAssignments;

        #region groups

        public static List<SecurityGroup> SecurityGroupGetAll()
        {
            if (m_SecurityGroups == null)
            {
                // the data source's own list: a file environment keeps its groups in it
                m_SecurityGroups = m_DataAccessor.SecurityGroupGetAll() ?? new List<SecurityGroup>();
            }
            return new List<SecurityGroup>(m_SecurityGroups);
        }

        /// <summary>
        /// Adds the built-in administrators group with the current user as its first member (for
        /// an environment whose permissions are on and that has no security group yet).
        /// </summary>
        private static void AdministratorsGroupAdd()
        {
            SecurityGroupSet(new SecurityGroup { GroupId = SecurityGroup.AdminGroupId, Groupname = "Administrators", BuiltInGroup = true });
            SecurityGroupUsersAdd(new SecurityGroupUsers
            {
                GroupId = SecurityGroup.AdminGroupId, Username = User.Username, Domain = User.Domain, SID = User.Sid,
                UserType = string.IsNullOrEmpty(User.Sid) ? SecurityGroupUserTypes.InternalUsername : SecurityGroupUserTypes.ActiveDirectory
            });
        }

        public static SecurityGroup SecurityGroupGet(Guid groupId)
        {
            return SecurityGroupGetAll().Find(cp => cp.GroupId == groupId);
        }

        public static int CountForSecurityGroups
        {
            get { return SecurityGroupGetAll().Count; }
        }

        /// <summary>
        /// Adds the group, or changes its name, description and tag.
        /// </summary>
        public static bool SecurityGroupSet(SecurityGroup group)
        {
            SecurityGroup existing = SecurityGroupGet(group.GroupId);
            if (existing == null && m_DataAccessor is SqlDataAccessor sqlDataAccessor && !sqlDataAccessor.SecurityGroupAdd(group))
            {
                return false;
            }
            if (!m_DataAccessor.SecurityGroupSet(group)) return false;
            if (existing != null)
            {
                existing.Groupname = group.Groupname;
                existing.Description = group.Description;
                existing.ExtraTag = group.ExtraTag;
            }
            else
            {
                if (group.GroupUsers == null) group.GroupUsers = new List<SecurityGroupUsers>();
                m_SecurityGroups.Add(group);
            }
            SaveFileIfNeeded();
            return true;
        }

        public static bool SecurityGroupRemove(Guid groupId)
        {
            if (!m_DataAccessor.SecurityGroupRemove(groupId)) return false;
            SecurityGroupGetAll();
            m_SecurityGroups.RemoveAll(cp => cp.GroupId == groupId);
            m_SecurityAssignments?.RemoveAll(cp => cp.GroupId == groupId);
            AssignedGroups.Remove(groupId);
            SaveFileIfNeeded();
            return true;
        }

        public static bool SecurityGroupUsersAdd(SecurityGroupUsers groupUsers)
        {
            if (groupUsers.Id == Guid.Empty) groupUsers.Id = Guid.NewGuid();
            if (!m_DataAccessor.SecurityGroupUsersAdd(groupUsers)) return false;
            SecurityGroup group = SecurityGroupGet(groupUsers.GroupId);
            if (group != null)
            {
                if (group.GroupUsers == null) group.GroupUsers = new List<SecurityGroupUsers>();
                group.GroupUsers.Add(groupUsers);
            }
            if (MemberUserId(groupUsers) == UserId && UserId != Guid.Empty && !AssignedGroups.Contains(groupUsers.GroupId))
            {
                AssignedGroups.Add(groupUsers.GroupId);
            }
            SaveFileIfNeeded();
            return true;
        }

        public static bool SecurityGroupUsersRemove(SecurityGroupUsers groupUsers)
        {
            if (!SecurityGroupUsersRemoveWithoutCache(groupUsers)) return false;
            SecurityGroup group = SecurityGroupGet(groupUsers.GroupId);
            // the caller may give only the group and the member's id: the stored member tells the account
            SecurityGroupUsers stored = group?.GroupUsers?.Find(cp => cp.Id == groupUsers.Id) ?? groupUsers;
            group?.GroupUsers?.RemoveAll(cp => cp.Id == groupUsers.Id);
            if (MemberUserId(stored) == UserId)
            {
                AssignedGroups.Remove(groupUsers.GroupId);
            }
            SaveFileIfNeeded();
            return true;
        }

        /// <summary>
        /// The id of the console user the member stands for (the same account: name, domain and
        /// SID); Guid.Empty when it is no user of the environment.
        /// </summary>
        private static Guid MemberUserId(SecurityGroupUsers member)
        {
            ConsoleUser user = ConsoleUserGetAll().Find(cp => member.Equals(new SecurityGroupUsers { Username = cp.Username, Domain = cp.Domain, SID = cp.Sid }));
            return user != null ? user.Id : Guid.Empty;
        }

        /// <summary>
        /// Removes the member from the group in the data source only.
        /// </summary>
        public static bool SecurityGroupUsersRemoveWithoutCache(SecurityGroupUsers groupUsers)
        {
            bool result = m_DataAccessor.SecurityGroupUsersRemove(groupUsers);
            SaveFileIfNeeded();
            return result;
        }

        public static List<SecurityGroupUsers> SecurityGroupUsersInvalidGroupGet()
        {
            return m_DataAccessor.SecurityGroupUsersInvalidGroupGet() ?? new List<SecurityGroupUsers>();
        }

        public static bool SecurityIsAdministrator()
        {
            return AssignedGroups.Contains(SecurityGroup.AdminGroupId);
        }

        #endregion

        #region assignments

        /// <summary>
        /// Reads all assignments of all groups into the cache.
        /// </summary>
        public static List<SecurityGroupAssignments> SecurityAssignmentsGetAll()
        {
            m_SecurityAssignments = m_DataAccessor.SecurityAssignmentsAllGet() ?? new List<SecurityGroupAssignments>();
            return new List<SecurityGroupAssignments>(m_SecurityAssignments);
        }

        private static List<SecurityGroupAssignments> SecurityAssignments
        {
            get
            {
                if (m_SecurityAssignments == null) SecurityAssignmentsGetAll();
                return m_SecurityAssignments;
            }
        }

        /// <summary>
        /// All assignments as stored in the data source (not the cache).
        /// </summary>
        public static List<SecurityGroupAssignments> SecurityAssignmentsGetAllForDataOptimizer()
        {
            return m_DataAccessor.SecurityAssignmentsAllGet() ?? new List<SecurityGroupAssignments>();
        }

        /// <summary>
        /// Stores the rights of the group for the item (the global security item for global
        /// rights, the settings item for the settings rights).
        /// </summary>
        public static bool SecurityIdentsOfGroupSet(IBaseItem item, SecurityGroupAssignments assignments)
        {
            assignments.ItemId = item.ItemId;
            if (!SecurityIdentsOfGroupSet(assignments)) return false;
            item.SecurityAssignments = SecurityAssignments.FindAll(cp => cp.ItemId == item.ItemId);
            return true;
        }

        /// <summary>
        /// Stores the rights of the group for the item the assignments name.
        /// </summary>
        public static bool SecurityIdentsOfGroupSet(SecurityGroupAssignments assignments)
        {
            if (!m_DataAccessor.SecurityIdentsOfGroupSet(assignments)) return false;
            SecurityAssignments.RemoveAll(cp => cp.ItemId == assignments.ItemId && cp.GroupId == assignments.GroupId);
            SecurityAssignments.Add(assignments);
            SaveFileIfNeeded();
            AddChangeLogItem(assignments.ItemId, BaseItemGet(assignments.ItemId)?.Text, "Security", new List<string> { assignments.GroupId.ToString() });
            return true;
        }

        public static List<string> SecurityAssignmentsGroupItemGet(Guid groupId, IBaseItem item)
        {
            SecurityGroupAssignments assignments = SecurityAssignments.Find(cp => cp.GroupId == groupId && cp.ItemId == item.ItemId);
            return assignments?.SecurityIdents != null ? new List<string>(assignments.SecurityIdents) : new List<string>();
        }

        public static bool SecurityAssignmentsGroupItemRemove(Guid groupId, IBaseItem item)
        {
            return SecurityAssignmentsGroupItemRemoveDataOptimizer(groupId, item.ItemId);
        }

        public static bool SecurityAssignmentsGroupItemRemoveDataOptimizer(Guid groupId, Guid itemId)
        {
            bool result = m_DataAccessor.SecurityAssignmentsGroupItemRemove(groupId, itemId);
            m_SecurityAssignments?.RemoveAll(cp => cp.ItemId == itemId && cp.GroupId == groupId);
            SaveFileIfNeeded();
            return result;
        }

        public static bool SecurityAssignmentsGroupItemRemoveAll(IBaseItem item)
        {
            bool result = m_DataAccessor.SecurityAssignmentsGroupItemRemoveAll(item.ItemId);
            m_SecurityAssignments?.RemoveAll(cp => cp.ItemId == item.ItemId);
            SaveFileIfNeeded();
            return result;
        }

        /// <summary>
        /// The rights of the group in effect for the item (its own assignments or those
        /// inherited from the folders above).
        /// </summary>
        public static List<string> GetSecurityIdentsForItem(IBaseItem item, Guid groupId)
        {
            List<SecurityGroupAssignments> assignments = GetActiveAssignments(item, out _);
            SecurityGroupAssignments assignment = assignments?.Find(cp => cp.GroupId == groupId);
            return assignment?.SecurityIdents != null ? new List<string>(assignment.SecurityIdents) : new List<string>();
        }

        /// <summary>
        /// The assignments in effect for the item (a serialized List of SecurityGroupAssignments)
        /// and the item they belong to; null when neither the item nor a folder above has any.
        /// </summary>
        public static ActiveDataForItemProperties GetActiveSecurityAssignmentsForItem(Guid itemId)
        {
            List<SecurityGroupAssignments> assignments = GetActiveAssignments(BaseItemGet(itemId), out IBaseItem owner);
            if (assignments == null) return null;
            return new ActiveDataForItemProperties
            {
                BaseItem = owner,
                XmlData = SerializerFunctions.GetXmlStringForObject(typeof(List<SecurityGroupAssignments>), assignments)
            };
        }

        private static List<SecurityGroupAssignments> GetActiveAssignments(IBaseItem item, out IBaseItem owner)
        {
            owner = item;
            while (owner != null)
            {
                Guid ownerId = owner.ItemId;
                List<SecurityGroupAssignments> own = SecurityAssignments.FindAll(cp => cp.ItemId == ownerId);
                if (own.Count > 0) return own;
                owner = GetParentItem(owner);
            }
            return null;
        }

        /// <summary>
        /// The extended global rights ("Extended:kind:field") of the user's groups, without the
        /// prefix.
        /// </summary>
        public static List<string> SecurityAssignmentsGetExtentedItems()
        {
            List<string> result = new List<string>();
            if (!m_PermissionsActive) return result;
            foreach (SecurityGroupAssignments assignment in SecurityAssignments.FindAll(cp => cp.ItemId == Guid.Empty && AssignedGroups.Contains(cp.GroupId)))
            {
                foreach (string ident in assignment.SecurityIdents ?? new List<string>())
                {
                    string item = ident.StartsWith(ExtendedIdentPrefix) ? ident.Substring(ExtendedIdentPrefix.Length) : null;
                    if (item != null && !result.Contains(item)) result.Add(item);
                }
            }
            return result;
        }

        #endregion

        #region checks

        /// <summary>
        /// Whether the current user has the global right.
        /// </summary>
        public static bool SecurityItemIsAllowedForIdent(string securityIdent)
        {
            if (!m_PermissionsActive || SecurityIsAdministrator()) return true;
            return SecurityAssignments.Exists(cp => cp.ItemId == Guid.Empty && AssignedGroups.Contains(cp.GroupId) &&
                cp.SecurityIdents != null && cp.SecurityIdents.Contains(securityIdent));
        }

        /// <summary>
        /// Whether the current user has the right on the item: its own private items are fully
        /// allowed, other users' private items not; otherwise one of the user's groups must have
        /// the right in the assignments in effect for the item.
        /// </summary>
        public static bool SecurityItemIsAllowedForIdent(IBaseItem item, string securityIdent)
        {
            if (!m_PermissionsActive || SecurityIsAdministrator()) return true;
            if (item == null) return false;
            if (item.Private && item.UserId != Guid.Empty)
            {
                return item.UserId == UserId;
            }
            List<SecurityGroupAssignments> assignments = item.ItemId == GlobalIds.ID_FOR_SETTINGS
                ? SecurityAssignments.FindAll(cp => cp.ItemId == GlobalIds.ID_FOR_SETTINGS)
                : GetActiveAssignments(item, out _);
            if (assignments == null) return false;
            return assignments.Exists(cp => AssignedGroups.Contains(cp.GroupId) && cp.SecurityIdents != null && cp.SecurityIdents.Contains(securityIdent));
        }

        #endregion
    }
}
