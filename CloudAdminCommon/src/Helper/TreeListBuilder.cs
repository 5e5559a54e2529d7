using System;
using System.Collections.Generic;
using System.Drawing;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminDataAccess;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Fills a tree list with items: one node per item (Tag = the item, "Text" cell = its name),
    /// images from SvgImages by image id, favorites links remembered in m_LinkedItems, expanded
    /// and selected nodes restored from ExpandedNodes and SelectedNodeId, and below each
    /// connection the user sessions the session watcher has read (unless IgnoreSessions).
    /// </summary>
    public class TreeListBuilder
    {
        private readonly Dictionary<Guid, int> m_ImageIndexes = new Dictionary<Guid, int>();
        private Guid m_CustomSecurityGroupId = Guid.Empty;

        /// <summary>Favorites link item id → id of the item the link points at.</summary>
        public Dictionary<Guid, Guid> m_LinkedItems = new Dictionary<Guid, Guid>();

        /// <summary>When set, the item's description is shown behind its name.</summary>
        public bool m_AddDescriptionToNodeText;

        public SvgImageCollection SvgImages { get; set; }
        /// <summary>Ids of the nodes to expand when the tree is built; null expands none.</summary>
        public List<Guid> ExpandedNodes { get; set; }
        /// <summary>Id of the node to focus when the tree is built.</summary>
        public Guid SelectedNodeId { get; set; }
        /// <summary>Leaves session items out of the tree.</summary>
        public bool IgnoreSessions { get; set; }
        /// <summary>Reads the child items from this data source (e.g. a file being imported) instead of the environment.</summary>
        public IDataAccessor CustomDataAccessor { get; set; }

        /// <summary>Index of the image in SvgImages; the image is added on first use.</summary>
        public int GetImageIndex(Guid imageId)
        {
            if (SvgImages == null)
                return -1;
            int index;
            if (!m_ImageIndexes.TryGetValue(imageId, out index))
            {
                index = SvgImages.Count;
                SvgImages.Add(ImagesAccessor.GetSvgImage(imageId));
                m_ImageIndexes[imageId] = index;
            }
            return index;
        }

        public void SetCustomSecurityGroups(Guid securityGroupId)
        {
            m_CustomSecurityGroupId = securityGroupId;
        }

        public void SetHeaderColors(TreeList treeList)
        {
            treeList.Appearance.HeaderPanel.BackColor = SystemColors.Control;
            treeList.Appearance.HeaderPanel.ForeColor = SystemColors.ControlText;
        }

        public void SetCheckBoxTreeProps(TreeList treeList)
        {
            treeList.OptionsView.CheckBoxStyle = DefaultNodeCheckBoxStyle.Check;
            treeList.OptionsView.RootCheckBoxStyle = NodeCheckBoxStyle.Check;
            treeList.OptionsView.ShowIndicator = false;
            treeList.OptionsView.ShowHorzLines = false;
            treeList.OptionsView.ShowVertLines = false;
            // the item name column the nodes' text goes to (the wizards' trees have no columns of their own)
            if (treeList.Columns["Text"] == null)
            {
                DevExpress.XtraTreeList.Columns.TreeListColumn column = treeList.Columns.Add();
                column.FieldName = "Text";
                column.Visible = true;
            }
        }

        public void SetPopoupTreeListProps(TreeList treeList)
        {
            treeList.OptionsView.ShowColumns = false;
            treeList.OptionsView.ShowIndicator = false;
            treeList.OptionsView.ShowHorzLines = false;
            treeList.OptionsView.ShowVertLines = false;
            treeList.OptionsView.ShowTreeLines = DefaultBoolean.True;
        }

        /// <summary>
        /// Builds the tree below the root items; expandAll opens every node, otherwise the nodes
        /// in ExpandedNodes are opened. The node with SelectedNodeId gets the focus.
        /// </summary>
        public void CreateRootNodes(List<IBaseItem> rootItems, TreeList treeList, bool expandAll)
        {
            treeList.BeginUpdate();
            treeList.Nodes.Clear();
            m_LinkedItems.Clear();
            if (treeList.SelectImageList == null && SvgImages != null)
                treeList.SelectImageList = SvgImages;
            foreach (IBaseItem item in rootItems)
            {
                AddNodeFromBaseItem(treeList.Nodes, item, true);
            }
            if (expandAll)
                treeList.ExpandAll();
            treeList.EndUpdate();
            if (SelectedNodeId != Guid.Empty)
            {
                TreeListNode selected = TreeListHelper.GetNodeById(treeList.Nodes, SelectedNodeId);
                if (selected != null)
                    treeList.FocusedNode = selected;
            }
        }

        public TreeListNode AddNodeFromBaseItem(TreeListNodes nodes, IBaseItem item)
        {
            return AddNodeFromBaseItem(nodes, item, true);
        }

        /// <summary>Adds the node of the item, with all its children when withChilds is set.</summary>
        public TreeListNode AddNodeFromBaseItem(TreeListNodes nodes, IBaseItem item, bool withChilds)
        {
            if (item == null || (IgnoreSessions && item.NodeTypeId == NodeTypeIds.Session))
                return null;
            TreeListNode node = nodes.Add(GetNodeText(item));
            FillNode(node, item);
            if (withChilds)
                AddChilds(node, item);
            if (ExpandedNodes != null && ExpandedNodes.Contains(item.ItemId))
                node.Expanded = true;
            return node;
        }

        /// <summary>Writes the item into its node again and rebuilds the node's children.</summary>
        public void RefreshNode(TreeListNode node, IBaseItem item, bool expand)
        {
            if (node == null || item == null)
                return;
            bool expanded = node.Expanded;
            FillNode(node, item);
            node.Nodes.Clear();
            AddChilds(node, item);
            node.Expanded = expanded || expand;
        }

        /// <summary>Finds the node of the item below nodes and rebuilds its children.</summary>
        public void RefreshNodeChilds(TreeListNodes nodes, IBaseItem item)
        {
            if (item == null)
                return;
            TreeListNode node = TreeListHelper.GetNodeById(nodes, item.ItemId);
            if (node != null)
                RefreshNode(node, item, false);
        }

        /// <summary>Updates the root nodes in place from the items (same order and count).</summary>
        public void UpdateNodes(List<IBaseItem> items, TreeListNodes nodes, bool expand)
        {
            for (int i = 0; i < items.Count && i < nodes.Count; i++)
            {
                RefreshNode(nodes[i], items[i], expand);
            }
        }

        /// <summary>Shows the changed connection properties of the item in the node's columns.</summary>
        public void RefreshNodeExtended(TreeListNode node, PropertiesItemData properties)
        {
            if (node == null || properties == null)
                return;
            ConnectionParameter parameter = PropertiesHelper.ConvertPropertiesListToConnectionParameter(new List<PropertiesItemData> { properties });
            if (parameter == null || parameter.ConnectionProperties == null)
                return;
            ConnectionProperties props = parameter.ConnectionProperties;
            node.SetValue("Destination", props.Destination);
            node.SetValue("Protocol", props.Protocol.ToString());
            node.SetValue("Ip", props.IpAddress);
            node.SetValue("Custom1", props.Custom1);
            node.SetValue("Custom2", props.Custom2);
            node.SetValue("Custom3", props.Custom3);
        }

        /// <summary>Refreshes the favorites links that point at the item.</summary>
        public void CheckLinkedObjectsForRefresh(IBaseItem item)
        {
            foreach (KeyValuePair<Guid, Guid> link in m_LinkedItems)
            {
                if (link.Value != item.ItemId)
                    continue;
                IBaseItem linkItem = DataAccessor.BaseItemGet(link.Key);
                TreeListNode node = linkItem != null ? linkItem.GetAssignedNode() : null;
                if (node != null)
                {
                    node.SetValue("Text", GetNodeText(item));
                    node.ImageIndex = GetImageIndex(item.ImageId);
                    node.SelectImageIndex = node.ImageIndex;
                }
            }
        }

        /// <summary>Shows the item's state (checked out, in use…) in the "State" column.</summary>
        public void RefreshItemState(TreeListNode node)
        {
            IBaseItem item = node != null ? node.Tag as IBaseItem : null;
            if (item == null)
                return;
            ItemStateProperties state = DataAccessor.ItemStateGet(item.ItemId);
            node.SetValue("State", state == null ? string.Empty : state.StateType + (string.IsNullOrEmpty(state.UserName) ? string.Empty : " (" + state.UserName + ")"));
        }

        private string GetNodeText(IBaseItem item)
        {
            if (m_AddDescriptionToNodeText && !string.IsNullOrEmpty(item.Description))
                return item.Text + " (" + item.Description + ")";
            return item.Text;
        }

        private void FillNode(TreeListNode node, IBaseItem item)
        {
            node.Tag = item;
            item.SetAssignedNode(node);
            node.SetValue("Text", GetNodeText(item));
            node.SetValue("Description", item.Description);
            Guid imageId = item.ImageId;
            if (item.NodeTypeId == NodeTypeIds.FavoritesLink && Guid.TryParse(item.ExternalId, out Guid linkedId))
            {
                m_LinkedItems[item.ItemId] = linkedId;
                // a link shows the name and image of the item it points at
                IBaseItem linked = DataAccessor.BaseItemGet(linkedId);
                if (linked != null)
                {
                    node.SetValue("Text", GetNodeText(linked));
                    imageId = linked.ImageId;
                }
            }
            node.ImageIndex = GetImageIndex(imageId);
            node.SelectImageIndex = node.ImageIndex;
            if (m_CustomSecurityGroupId != Guid.Empty && item.SecurityAssignments != null)
            {
                node.Checked = item.SecurityAssignments.Exists(cp => cp.GroupId == m_CustomSecurityGroupId);
            }
        }

        private void AddChilds(TreeListNode node, IBaseItem item)
        {
            List<IBaseItem> childs = CustomDataAccessor != null
                ? CustomDataAccessor.BaseItemGetChilds(item.ItemId, DataAccessor.UserId)
                : DataAccessor.BaseItemGetChilds(item.ItemId);
            if (childs == null)
                return;
            foreach (IBaseItem child in childs)
            {
                AddNodeFromBaseItem(node.Nodes, child, true);
            }
            if (!IgnoreSessions && item.NodeTypeId == NodeTypeIds.Connection)
                AddSessions(node, item);
        }

        /// <summary>The user sessions last read on the connection's server, as session nodes below it.</summary>
        private void AddSessions(TreeListNode node, IBaseItem connection)
        {
            foreach (SessionItem session in SessionWatcher.Instance.GetSessions(connection.ItemId))
            {
                BaseItem sessionItem = new BaseItem
                {
                    ItemId = Guid.NewGuid(),
                    ParentItemId = connection.ItemId,
                    NodeTypeId = NodeTypeIds.Session,
                    ImageId = ImageIds.Session,
                    Text = session.UserName + (string.IsNullOrEmpty(session.ClientName) ? string.Empty : " (" + session.ClientName + ")") + " - " + session.SessionState
                };
                AddNodeFromBaseItem(node.Nodes, sessionItem, false);
            }
        }
    }
}
