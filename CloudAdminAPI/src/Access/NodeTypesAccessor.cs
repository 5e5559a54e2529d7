/*
 * Keeps a static registry of node types keyed by NodeTypeId, where the first registration of an id
 * wins. It also attaches child relations to the registered parent type.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;

namespace CloudAdminAPI.Access
{
    public class NodeTypesAccessor
    {
        private static List<INodeType> m_NodeTypes = new List<INodeType>();

        public static INodeType GetNodeType(Guid typeId)
        {
            return m_NodeTypes.Find(cp => cp.NodeTypeId == typeId);
        }

        public static void SetNodeType(INodeType nodeType)
        {
            if (GetNodeType(nodeType.NodeTypeId) != null) return;
            
            m_NodeTypes.Add(nodeType);
        }

        public static void SetChildRelation(INodeRelation nodeRelation)
        {
            var nodeType = GetNodeType(nodeRelation.NodeParentTypeId);
            // A relation whose parent type isn't registered yet is dropped, so a type must be set
            // before its relations.
            if (nodeType == null) return;

            nodeType.Childs.Add(nodeRelation);
        }

    }
}
