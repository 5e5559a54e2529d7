/*
 * Shows one or more root items of the navigation tree with everything below them and lets the user
 * pick one item whose node type is allowed. The caller sets Title and AllowedNodeTypesForReturn,
 * adds roots with AddRootNodeToTreeView, shows the dialog and reads SelectedId after OK.
 * SelectedItem is the single check behind three things: whether OK is enabled, whether a double
 * click closes the dialog, and what SelectedId returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace CloudAdminCommon.Dialogs
{
    /// <summary>
    /// Picks an item from the navigation tree (e.g. credentials): the roots added with
    /// AddRootNodeToTreeView are shown with their items; OK is possible for items of the allowed
    /// node types.
    /// </summary>
    public class BrowseNavigationObjectsDialog : XtraForm
    {
        private readonly TreeList m_TreeList = new TreeList();
        /// <summary>
        /// The builder's SvgImages collection is created here and handed to the tree below as its
        /// SelectImageList, so both use the same images.
        /// </summary>
        private readonly TreeListBuilder m_Builder = new TreeListBuilder { SvgImages = new SvgImageCollection(), IgnoreSessions = true };
        private readonly SimpleButton m_ButtonOK = new SimpleButton();
        private readonly SimpleButton m_ButtonCancel = new SimpleButton();

        public BrowseNavigationObjectsDialog()
        {
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 440);

            m_TreeList.SetBounds(12, 12, 356, 380);
            m_TreeList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_Builder.SetPopoupTreeListProps(m_TreeList);
            m_TreeList.SelectImageList = m_Builder.SvgImages;
            TreeListColumn column = m_TreeList.Columns.Add();
            column.FieldName = "Text";
            column.Visible = true;
            // OK follows the focused node: it is disabled while no node is focused or the focused
            // node is not an allowed item.
            m_TreeList.FocusedNodeChanged += (s, e) => m_ButtonOK.Enabled = SelectedItem != null;
            // A double click on a node that is not allowed does nothing; on an allowed item it
            // closes the dialog with OK.
            m_TreeList.DoubleClick += (s, e) => { if (SelectedItem != null) { DialogResult = DialogResult.OK; } };
            Controls.Add(m_TreeList);

            m_ButtonOK.Text = CloudAdminResources.Resources.ButtonOK;
            m_ButtonOK.DialogResult = DialogResult.OK;
            // Starts disabled because no node is focused yet; FocusedNodeChanged enables it once
            // an allowed item gets focus.
            m_ButtonOK.Enabled = false;
            m_ButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_ButtonOK.SetBounds(212, 405, 75, 23);
            m_ButtonCancel.Text = CloudAdminResources.Resources.ButtonCancel;
            m_ButtonCancel.DialogResult = DialogResult.Cancel;
            m_ButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_ButtonCancel.SetBounds(293, 405, 75, 23);
            Controls.Add(m_ButtonOK);
            Controls.Add(m_ButtonCancel);
            AcceptButton = m_ButtonOK;
            CancelButton = m_ButtonCancel;
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>Node types that can be picked.</summary>
        public List<Guid> AllowedNodeTypesForReturn { get; set; } = new List<Guid>();

        /// <summary>Id of the picked item (Guid.Empty when none).</summary>
        public Guid SelectedId
        {
            get { return SelectedItem != null ? SelectedItem.ItemId : Guid.Empty; }
        }

        /// <summary>Shows the root item of the node type with everything below it.</summary>
        public void AddRootNodeToTreeView(Guid rootNodeTypeId)
        {
            // The default root of the node type is tried first, then its layouts root. When
            // neither exists, nothing is added and no message is shown.
            IBaseItem root = DataAccessor.GetRootItem(rootNodeTypeId);
            if (root == null)
                root = DataAccessor.GetRootItem(rootNodeTypeId, RootNodeType.LayoutsRoot);
            if (root == null)
                return;
            m_TreeList.BeginUpdate();
            // Each call appends another top-level subtree, so several roots can be shown side by
            // side.
            m_Builder.AddNodeFromBaseItem(m_TreeList.Nodes, root, true);
            m_TreeList.EndUpdate();
            // Expands every node in the tree, including those of roots added by earlier calls.
            m_TreeList.ExpandAll();
        }

        private IBaseItem SelectedItem
        {
            get
            {
                // No focused node, or a node whose Tag is not an IBaseItem, gives null.
                IBaseItem item = m_TreeList.FocusedNode != null ? m_TreeList.FocusedNode.Tag as IBaseItem : null;
                // Only items whose NodeTypeId is in AllowedNodeTypesForReturn count. With that
                // list left empty nothing can be picked, OK stays disabled and SelectedId stays
                // Guid.Empty.
                return item != null && AllowedNodeTypesForReturn.Contains(item.NodeTypeId) ? item : null;
            }
        }
    }
}
