/*
 * Keeps two static registries: node roles keyed by NodeRoleId and role groups keyed by
 * NodeRoleGroupId. Each setter adds an entry only when no entry has the same id, so the first
 * registration of an id wins and later ones are dropped without notice. Each getter returns that
 * first entry, or null.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;

namespace CloudAdminAPI.Access
{
    public class NodeRolesAccessor
    {
        private static List<INodeRole> m_NodeRoles = new List<INodeRole>();
        private static List<INodeRoleGroup> m_NodeRoleGroups = new List<INodeRoleGroup>();

        public static INodeRole GetNodeRole(Guid nodeRoleId)
        {
            return m_NodeRoles.Find(cp => cp.NodeRoleId == nodeRoleId);
        }

        public static void SetNodeRole(INodeRole category)
        {
            if (GetNodeRole(category.NodeRoleId) != null) return;
            
            m_NodeRoles.Add(category);
        }

        public static INodeRoleGroup GetRoleCategoryGroup(Guid categoryGroupId)
        {
            return m_NodeRoleGroups.Find(cp => cp.NodeRoleGroupId == categoryGroupId);
        }

        public static void SetRoleCategoryGroup(INodeRoleGroup categoryGroup)
        {
            if (GetRoleCategoryGroup(categoryGroup.NodeRoleGroupId) != null) return;

            m_NodeRoleGroups.Add(categoryGroup);
        }
    }
}
