using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Turns a popup container edit into an item picker: the popup shows a tree of items
    /// (credentials, or the folders of one kind), and picking an item (double click or Enter)
    /// puts the item into the edit's EditValue. An item id set as EditValue is taken as its item,
    /// and the edit shows the item's name.
    /// </summary>
    public class PopupEditTreeListHelper
    {
        private readonly PopupContainerEdit m_PopupEdit;
        private readonly TreeList m_TreeList = new TreeList();
        private readonly TreeListBuilder m_Builder;
        private readonly List<Guid> m_SelectableTypes = new List<Guid>();

        public PopupEditTreeListHelper(PopupContainerEdit popupEdit)
        {
            m_PopupEdit = popupEdit;
            m_Builder = new TreeListBuilder { SvgImages = new SvgImageCollection() };
            m_Builder.SetPopoupTreeListProps(m_TreeList);
            m_TreeList.SelectImageList = m_Builder.SvgImages;
            TreeListColumn column = m_TreeList.Columns.Add();
            column.FieldName = "Text";
            column.Visible = true;
            m_TreeList.DoubleClick += (s, e) => AcceptFocusedNode();
            m_TreeList.KeyDown += TreeList_KeyDown;
            m_PopupEdit.Properties.PopupControl = m_TreeList;
            m_PopupEdit.Properties.ParseEditValue += PopupEdit_ParseEditValue;
            m_PopupEdit.Properties.CustomDisplayText += PopupEdit_CustomDisplayText;
        }

        /// <summary>The edit the helper serves.</summary>
        public PopupContainerEdit PopupEdit
        {
            get { return m_PopupEdit; }
        }

        /// <summary>Shows the credentials tree; credentials can be picked.</summary>
        public void LoadCredentials()
        {
            m_SelectableTypes.Clear();
            m_SelectableTypes.Add(NodeTypeIds.Credential);
            m_TreeList.BeginUpdate();
            m_TreeList.Nodes.Clear();
            IBaseItem root = DataAccessor.GetRootItem(NodeTypeIds.FolderCredentials);
            if (root != null)
                m_Builder.AddNodeFromBaseItem(m_TreeList.Nodes, root, true);
            m_TreeList.ExpandAll();
            m_TreeList.EndUpdate();
        }

        /// <summary>
        /// Shows only the folders of the given type (e.g. connection folders); the folders can be
        /// picked, the root folder too when rootSelectable is set.
        /// </summary>
        public void LoadOnlyFolders(Guid folderTypeId, bool rootSelectable)
        {
            m_SelectableTypes.Clear();
            m_SelectableTypes.Add(folderTypeId);
            m_TreeList.BeginUpdate();
            m_TreeList.Nodes.Clear();
            IBaseItem root = DataAccessor.GetRootItem(folderTypeId);
            if (root != null)
            {
                TreeListNode rootNode = m_Builder.AddNodeFromBaseItem(m_TreeList.Nodes, root, false);
                if (!rootSelectable)
                    rootNode.Tag = null;
                AddFolders(rootNode, root.ItemId, folderTypeId);
            }
            m_TreeList.ExpandAll();
            m_TreeList.EndUpdate();
        }

        /// <summary>Focuses the node of the item and makes the item the edit's value.</summary>
        public void SetFocusedNode(Guid itemId)
        {
            TreeListNode node = TreeListHelper.GetNodeById(m_TreeList.Nodes, itemId);
            if (node == null)
                return;
            m_TreeList.FocusedNode = node;
            m_PopupEdit.EditValue = node.Tag;
        }

        private void AddFolders(TreeListNode parentNode, Guid parentId, Guid folderTypeId)
        {
            foreach (IBaseItem child in DataAccessor.BaseItemGetChilds(parentId))
            {
                if (child.NodeTypeId != folderTypeId)
                    continue;
                TreeListNode node = m_Builder.AddNodeFromBaseItem(parentNode.Nodes, child, false);
                AddFolders(node, child.ItemId, folderTypeId);
            }
        }

        private void PopupEdit_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            if (e.Value is Guid)
                e.Value = DataAccessor.BaseItemGet((Guid)e.Value);
        }

        private void PopupEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value is IBaseItem)
                e.DisplayText = ((IBaseItem)e.Value).Text;
        }

        private void TreeList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                AcceptFocusedNode();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                m_PopupEdit.CancelPopup();
                e.Handled = true;
            }
        }

        private void AcceptFocusedNode()
        {
            TreeListNode node = m_TreeList.FocusedNode;
            IBaseItem item = node != null ? node.Tag as IBaseItem : null;
            if (item == null || !m_SelectableTypes.Contains(item.NodeTypeId))
                return;
            m_PopupEdit.EditValue = item;
            m_PopupEdit.ClosePopup();
        }
    }
}
