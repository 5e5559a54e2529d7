using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;
using DevExpress.XtraTreeList.Nodes;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Searches in trees whose node tags are items (IBaseItem).
    /// </summary>
    public static class TreeListHelper
    {
        /// <summary>The node whose item has the id, searched through all levels; null when none has.</summary>
        public static TreeListNode GetNodeById(TreeListNodes nodes, Guid itemId)
        {
            foreach (TreeListNode node in nodes)
            {
                IBaseItem item = node.Tag as IBaseItem;
                if (item != null && item.ItemId == itemId)
                    return node;
                TreeListNode found = GetNodeById(node.Nodes, itemId);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Adds the nodes of the ids (searched through all levels) to list.</summary>
        public static void GetNodeCollectionFromIdList(TreeListNodes nodes, ref List<TreeListNode> list, List<Guid> ids)
        {
            foreach (Guid id in ids)
            {
                TreeListNode node = GetNodeById(nodes, id);
                if (node != null)
                    list.Add(node);
            }
        }

        /// <summary>Adds the item ids of all nodes below node to list and returns it.</summary>
        public static List<Guid> GetNodeChildIds(TreeListNode node, List<Guid> list)
        {
            foreach (TreeListNode child in node.Nodes)
            {
                IBaseItem item = child.Tag as IBaseItem;
                if (item != null)
                    list.Add(item.ItemId);
                GetNodeChildIds(child, list);
            }
            return list;
        }

        /// <summary>
        /// The items below node (all levels) whose type differs from the node's own type, i.e. the
        /// connections, credentials or applications below a root, without the folders.
        /// </summary>
        public static List<IBaseItem> GetNodeChildBaseItemsByType(TreeListNode node)
        {
            IBaseItem parent = node.Tag as IBaseItem;
            List<IBaseItem> list = new List<IBaseItem>();
            CollectByType(node, parent != null ? parent.NodeTypeId : Guid.Empty, list);
            return list;
        }

        private static void CollectByType(TreeListNode node, Guid folderTypeId, List<IBaseItem> list)
        {
            foreach (TreeListNode child in node.Nodes)
            {
                IBaseItem item = child.Tag as IBaseItem;
                if (item != null && item.NodeTypeId != folderTypeId)
                    list.Add(item);
                CollectByType(child, folderTypeId, list);
            }
        }

        /// <summary>Ids of the expanded nodes (all levels), added to list (a new one when null).</summary>
        public static List<Guid> ExpandedNodesGet(TreeListNodes nodes, List<Guid> list)
        {
            if (list == null)
                list = new List<Guid>();
            foreach (TreeListNode node in nodes)
            {
                IBaseItem item = node.Tag as IBaseItem;
                if (node.Expanded && item != null)
                    list.Add(item.ItemId);
                ExpandedNodesGet(node.Nodes, list);
            }
            return list;
        }

        /// <summary>Names of the node and its parents, root first, separated by "\".</summary>
        public static string GetFullPathOfTreeListNode(TreeListNode node)
        {
            string path = string.Empty;
            for (TreeListNode current = node; current != null; current = current.ParentNode)
            {
                IBaseItem item = current.Tag as IBaseItem;
                string text = item != null ? item.Text : current.GetDisplayText(0);
                path = path.Length == 0 ? text : text + "\\" + path;
            }
            return path;
        }
    }
}
