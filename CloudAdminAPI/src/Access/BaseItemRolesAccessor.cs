/*
 * Keeps a static map from an item Guid to its list of role Guids. SetBaseItemRoles adds or
 * replaces the list stored for a key, and GetBaseItemRoleCategories hands back that same list
 * object.
 */
using System;
using System.Collections.Generic;

namespace CloudAdminAPI.Access
{
    public class BaseItemRolesAccessor
    {
        private static Dictionary<Guid, List<Guid>> m_BaseItemRoleCategories = new Dictionary<Guid, List<Guid>>();

        public static List<Guid> GetBaseItemRoleCategories(Guid categoryId)
        {
            // Throws KeyNotFoundException for a key that was never set.
            return m_BaseItemRoleCategories[categoryId];
        }

        public static void SetBaseItemRoles(Guid itemId, List<Guid> itemCategoryRoles)
        {
            if (m_BaseItemRoleCategories.ContainsKey(itemId))
            {
                m_BaseItemRoleCategories[itemId] = itemCategoryRoles;
            }
            else
            {
                m_BaseItemRoleCategories.Add(itemId, itemCategoryRoles);
            }
        }
    }
}
