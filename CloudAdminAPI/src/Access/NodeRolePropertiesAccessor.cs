/*
 * Keeps a static registry of role property definitions and answers lookups by node type, property
 * id and role. An entry applies to a node type when its NodeTypeId equals it, when it is a
 * catch-all (empty NodeTypeId and no NodeTypeIdList), or when its NodeTypeIdList contains it.
 * Three of the lookups repeat that test. SetNodeTypeProperties drops an entry whose property id
 * already applies to its own NodeTypeId.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;

namespace CloudAdminAPI.Access
{
    public class NodeRolePropertiesAccessor
    {
        private static List<INodeRoleProperties> m_NodeTypeProperties =new List<INodeRoleProperties>();

        public static List<INodeRoleProperties> GetNodeTypeProperties(Guid nodeTypeId)
        {
            // Here an empty NodeTypeId matches any type only when NodeTypeIdList is null, as in the
            // lookups below.
            return m_NodeTypeProperties.FindAll(cp => cp.NodeTypeId == nodeTypeId || (cp.NodeTypeId == Guid.Empty && cp.NodeTypeIdList == null) || (cp.NodeTypeIdList != null && cp.NodeTypeIdList.Contains(nodeTypeId)));
        }

        public static INodeRoleProperties GetNodeTypeProperty(Guid nodeTypeId,Guid nodeTypePropertyId)
        {
            return m_NodeTypeProperties.Find(cp => (cp.NodeTypeId == nodeTypeId || (cp.NodeTypeId.Equals(Guid.Empty)&&cp.NodeTypeIdList==null) || (cp.NodeTypeIdList != null && cp.NodeTypeIdList.Contains(nodeTypeId)))&& cp.RolePropertiesId == nodeTypePropertyId);
        }
        public static INodeRoleProperties GetNodeTypeProperty(Guid nodeTypePropertyId)
        {
            // Matches on the property id alone and returns the first one registered, whatever node
            // type it belongs to.
            return m_NodeTypeProperties.Find(cp =>cp.RolePropertiesId==nodeTypePropertyId);
        }

        public static void SetNodeTypeProperties(INodeRoleProperties nodeTypeProperties)
        {
            // Tested against the new entry's own NodeTypeId. For example, once a catch-all for
            // property P is registered, a later entry for type T with P is dropped.
            if (GetNodeTypeProperty(nodeTypeProperties.NodeTypeId, nodeTypeProperties.RolePropertiesId) != null) return;

            m_NodeTypeProperties.Add(nodeTypeProperties);
        }

        public static List<INodeRoleProperties> AddShowAlwaysNodeTypePropertiesToList(Guid nodeTypeId, List<INodeRoleProperties> nodeRoleProperties )
        {
            var typesProperties = GetNodeTypeProperties(nodeTypeId);
            // A null list is replaced by a new one; otherwise the caller's list is changed in
            // place and returned.
            if (nodeRoleProperties == null) nodeRoleProperties = new List<INodeRoleProperties>();
            
            foreach (var nodeType in typesProperties)
            {
                if (nodeType.ShowAlways)
                {
                    // Contains keeps an entry already in the list from being added twice.
                    if (!nodeRoleProperties.Contains(nodeType)) nodeRoleProperties.Add(nodeType);
                }
            }

            return nodeRoleProperties;
        }

        public static List<INodeRoleProperties> GetNodeRoleProperties(Guid nodeTypeId, Guid nodeRoleId)
        {
            return m_NodeTypeProperties.FindAll(cp => (cp.NodeTypeId == nodeTypeId || (cp.NodeTypeId.Equals(Guid.Empty) && cp.NodeTypeIdList == null) || (cp.NodeTypeIdList != null && cp.NodeTypeIdList.Contains(nodeTypeId))) && cp.NodeRoleId == nodeRoleId);
        }
    }
}
