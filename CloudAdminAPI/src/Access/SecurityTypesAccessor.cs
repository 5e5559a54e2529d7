/*
 * Keeps a static registry of item security types keyed by node type and ident string, and builds
 * the standard idents for a node type. SecurityTypeSet adds a type only when no entry has the same
 * NodeTypeId and SecurityIdent, so the first one wins. AddStandardIdents only appends new objects
 * to the caller's list. It doesn't register them; the getters find them only after they are passed
 * to SecurityTypeSet.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.Properties;
using CloudAdminAPI.Security;

namespace CloudAdminAPI.Access
{
    public class SecurityTypesAccessor
    {
        private static List<ItemSecurityType> m_ItemSecurityTypes = new List<ItemSecurityType>();

        public static List<ItemSecurityType> SecurityTypesGet(Guid nodeTypeId)
        {
            return m_ItemSecurityTypes.FindAll(cp => cp.NodeTypeId == nodeTypeId);
        }

        public static ItemSecurityType SecurityTypeGet(Guid nodeTypeId, string securityIdent)
        {
            // String == makes the ident match ordinal and case-sensitive.
            return m_ItemSecurityTypes.Find(cp => cp.NodeTypeId == nodeTypeId && cp.SecurityIdent == securityIdent);
        }

        public static void SecurityTypeSet(ItemSecurityType securityType)
        {
            if (SecurityTypeGet(securityType.NodeTypeId, securityType.SecurityIdent) == null)
            {
                m_ItemSecurityTypes.Add(securityType);
            }
        }

        /// <summary>
        /// Nothing checks the list for existing idents, so calling this twice on one list adds all
        /// six entries twice.
        /// </summary>
        public static void AddStandardIdents(Guid nodeTypeId, List<ItemSecurityType> securityTypes)
        {
            securityTypes.Add(new ItemSecurityType(nodeTypeId, "_Read_", Resources.SecurityIdent_Read, 10, Resources.SecurityGroup_Standard,1,true));
            securityTypes.Add(new ItemSecurityType(nodeTypeId, "_Edit_", Resources.SecurityIdent_EditStandard, 20, Resources.SecurityGroup_Standard, 1, true));
            securityTypes.Add(new ItemSecurityType(nodeTypeId, "_EditPer_", Resources.SecurityIdent_EditPersonal, 25, Resources.SecurityGroup_Standard, 1, true));
            securityTypes.Add(new ItemSecurityType(nodeTypeId, "_Delete_", Resources.SecurityIdent_Delete, 30, Resources.SecurityGroup_Standard, 1, true));
            securityTypes.Add(new ItemSecurityType(nodeTypeId, "_CreateSubItems_", Resources.SecurityIdent_CreateSubItems, 40, Resources.SecurityGroup_Standard, 1, true));
            // Differs from the other five in its group resource and in passing 5 where they pass
            // 1.
            securityTypes.Add(new ItemSecurityType(nodeTypeId, "_Private_", Resources.SecurityIdent_PrivateFullControl, 50, Resources.SecurityGroup_StandardPrivate, 5, true));

        }
    }
}
