/*
 * Shows a dialog in which the user picks, as check marks in a tree, which items a multi-item edit
 * applies to. The caller constructs it with a node type and a builder, calls
 * ShowAffectedItemsInTree to fill the tree from start items and tick the affected ids, and reads
 * the result back with GetAffectedItemIds. Choosing a preset in the combo box recomputes the ids
 * through DataAccessor and AddChildIdsForMultiEdit, then rewrites every check mark. Ticking a node
 * by hand switches the combo to its last entry and cascades the state down to descendants and up
 * to ancestors. Two flags keep these two paths from triggering each other.
 */
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using CloudAdminResources;
using CommonUIHelper.KeyValue;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CloudAdminUI.Dialogs
{
    public class MultiEditItems : XtraForm
    {   
        /// <summary>
        /// True only while UpdateAffectedItemsInTree rewrites check marks, so
        /// TreeList1_AfterCheckNode ignores those changes.
        /// </summary>
        private bool m_ActionByCombo;

        /// <summary>
        /// Normally true. It is false only while the check handler walks up the ancestors:
        /// SetParentNode runs only while it is false, and the handler returns at once while it is
        /// false.
        /// </summary>
        private bool m_DoNotCheckParent = true;

        /// <summary>
        /// Decides which third preset, if any, the combo box offers.
        /// </summary>
        private INodeType m_NodeType;

        /// <summary>
        /// Kept for its m_LinkedItems map, which AddChildIdsForMultiEdit uses when a preset is
        /// chosen.
        /// </summary>
        private TreeListBuilder m_TreeListBuilder;

        private System.ComponentModel.IContainer components;

        private SimpleButton simpleButtonClose;

        private LabelControl labelAffectedItems;

        private ComboBoxEdit comboBoxEditAffectedTypes;

        private TreeList treeList1;

        public MultiEditItems(INodeType nodeType, TreeListBuilder treeListBuilder)
        {
            InitializeComponent();
            m_NodeType = nodeType;
            m_TreeListBuilder = treeListBuilder;
            LocalizeControls();
        }

        private void LocalizeControls()
        {
            simpleButtonClose.Text = Resources.ButtonClose;
            Text = Properties.Resources.MultiEdit_AffectedItems;

            // Removes the '&' mnemonic marker so the accessible name reads as plain text.
            comboBoxEditAffectedTypes.Properties.AccessibleName = Properties.Resources.CustomProperties_MultiEditAffectedItems.Replace("&", string.Empty);
            comboBoxEditAffectedTypes.Properties.Items.Clear();
            // The keys mirror list positions. With a type-specific entry the list is 0 all, 1
            // folders, 2 type items, 3 selected; without one, "selected" sits at index 2.
            comboBoxEditAffectedTypes.Properties.Items.Add(new KeyValueIntString(0, Properties.Resources.CustomProperties_MultiEditType_AllItems));
            comboBoxEditAffectedTypes.Properties.Items.Add(new KeyValueIntString(1, Properties.Resources.CustomProperties_MultiEditType_Folders));

            if (m_NodeType.NodeTypeId == NodeTypeIds.FolderConnections ||
                m_NodeType.NodeTypeId == NodeTypeIds.Connection)
                comboBoxEditAffectedTypes.Properties.Items.Add(new KeyValueIntString(2, Properties.Resources.CustomProperties_MultiEditType_Connections));

            else if (m_NodeType.NodeTypeId == NodeTypeIds.FolderCredentials ||
                m_NodeType.NodeTypeId == NodeTypeIds.Credential)
                comboBoxEditAffectedTypes.Properties.Items.Add(new KeyValueIntString(2, Properties.Resources.CustomProperties_MultiEditType_Credentials));

            else if (m_NodeType.NodeTypeId == NodeTypeIds.FolderApplications ||
                m_NodeType.NodeTypeId == NodeTypeIds.Application)
                comboBoxEditAffectedTypes.Properties.Items.Add(new KeyValueIntString(2, Properties.Resources.CustomProperties_MultiEditType_Applications));

            comboBoxEditAffectedTypes.Properties.Items.Add(new KeyValueIntString(3, Properties.Resources.CustomProperties_MultiEditType_Selected));
            // If this raises SelectedIndexChanged, the tree is still empty, so the handler
            // collects no ids and changes no node.
            comboBoxEditAffectedTypes.SelectedIndex = 0;

            labelAffectedItems.Text = Properties.Resources.CustomProperties_MultiEditAffectedItems;
        }

        public void ShowAffectedItemsInTree(List<Guid> startItems, List<Guid> affectedItems)
        {        
            // Uses a fresh builder rather than m_TreeListBuilder, with sessions ignored, only to
            // build the nodes shown here.
            TreeListBuilder treeListBuilder = new TreeListBuilder();
            treeListBuilder.IgnoreSessions = true;

            // set the popup tree properties
            treeListBuilder.SetPopoupTreeListProps(treeList1);

            // populate the tree list with the start items (folders)
            foreach (var itemId in startItems)
            {     
                var item = DataAccessor.BaseItemGet(itemId);
                treeListBuilder.AddNodeFromBaseItem(treeList1.Nodes, item);
            }

            // Expanding first makes every descendant visible before the check marks are applied.
            treeList1.ExpandAll();

            // active nodes for affected item in the node
            CustomizeNodes(treeList1.Nodes);

            // SetActiveNodes visits every node, so the final check marks depend only on whether
            // each node's item id is in affectedItems.
            SetActiveNodes(treeList1.Nodes, affectedItems);

            // Subscribed last, so the check marks set during population do not run the
            // manual-selection logic.
            treeList1.AfterCheckNode += TreeList1_AfterCheckNode;
        }

        private void TreeList1_AfterCheckNode(object sender, NodeEventArgs e)
        {
            //update the other nodes
            if (m_ActionByCombo)
                return;

            if (e.Node == null || !m_DoNotCheckParent)
                return;
            
            // Any manual tick switches the combo to its last entry, the hand-picked mode. That
            // entry's change handler returns early, so the user's ticks are not overwritten.
            comboBoxEditAffectedTypes.SelectedIndex = comboBoxEditAffectedTypes.Properties.Items.Count - 1;
            var node = e.Node;

            // With Ctrl held, only the clicked node changes; descendants and ancestors keep their
            // states.
            if ((Control.ModifierKeys == Keys.Control))
                return; // no subnodes selection

            if (node.CheckState == CheckState.Unchecked)
            {
                SetSubNodes(node.Nodes, CheckState.Unchecked);
            }
            if (node.CheckState == CheckState.Checked)
            {
                SetSubNodes(node.Nodes, CheckState.Checked);
            }

            // Opens the gate that SetParentNode needs, then closes it again so later handler calls
            // are processed normally.
            m_DoNotCheckParent = false;
            SetParentNode(node.ParentNode);
            m_DoNotCheckParent = true;
        }

        /// <summary>
        /// Set the check state of the parent depending on the state of all direct childs
        /// </summary>
        /// <param name="parent"></param>
        private void SetParentNode(TreeListNode parent)
        {

            if (parent == null || m_DoNotCheckParent)
                return;

            // anyChecked means some child is checked and anyUnchecked means some child is unchecked.
            // Children [Checked, Unchecked] make the parent Indeterminate. A parent with no
            // children keeps its state.
            bool anyChecked = false;
            bool anyUnchecked = false;

            // Example: children [Checked, Checked] give Checked; [Unchecked, Indeterminate] stop
            // at the second child with Indeterminate. Each decision then recurses to the
            // grandparent, so the whole ancestor chain is refreshed.
            foreach (TreeListNode childNode in parent.Nodes)
            {
                if (childNode.CheckState == CheckState.Unchecked)                
                    anyUnchecked = true;                

                if (childNode.CheckState == CheckState.Checked)                
                    anyChecked = true;                

                if ((anyUnchecked && anyChecked) || childNode.CheckState == CheckState.Indeterminate)
                {
                    parent.CheckState = CheckState.Indeterminate;
                    SetParentNode(parent.ParentNode);
                    return;
                }
            }

            if (anyChecked && !anyUnchecked)
            {
                parent.CheckState = CheckState.Checked;
                SetParentNode(parent.ParentNode);
                return;
            }

            if (anyUnchecked && !anyChecked)
            {
                parent.CheckState = CheckState.Unchecked;
                SetParentNode(parent.ParentNode);
                return;
            }

        }

        public void UpdateAffectedItemsInTree(List<Guid> affectedItems)
        {   
            // Set around the rewrite so check events raised by it are ignored by
            // TreeList1_AfterCheckNode.
            m_ActionByCombo = true;

            CustomizeNodes(treeList1.Nodes);

            SetActiveNodes(treeList1.Nodes, affectedItems);

            m_ActionByCombo = false;
        }

        private void SetActiveNodes(TreeListNodes nodes, List<Guid> affectedItems)
        {
            foreach (TreeListNode node in nodes)
            {
                // Tag must hold an IBaseItem here, as nodes built from base items do; any other
                // tag throws.
                node.Checked = affectedItems.Contains(((IBaseItem)node.Tag).ItemId);
                if (node.Nodes != null && node.Nodes.Count > 0)
                    SetActiveNodes(node.Nodes, affectedItems);
            }
        }

        private void SetSubNodes(TreeListNodes nodes, CheckState state)
        {
            if (nodes == null)
                return;

            foreach (TreeListNode node in nodes)
            {
                // Sets the whole subtree depth-first to one state, so unchecking a folder unchecks
                // everything below it.
                node.CheckState = state;
                SetSubNodes(node.Nodes, state);
            }
        }
        
        private void CustomizeNodes(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                if (node.ParentNode != null)
                {
                    // Copies top-down, so each non-root node takes the value its parent already
                    // received in this pass.
                    node.Checked = node.ParentNode.Checked;
                }

                if (node.Nodes != null && node.Nodes.Count > 0)
                    CustomizeNodes(node.Nodes);
            }
        }

        
        /// <summary>
        /// Walks the item and all its descendants depth-first, parent before children, adding ids
        /// that match the preset. 0 adds every item, 1 only folder types, 2 only non-folder types;
        /// any other value adds nothing but still recurses. Example: folder F holding connection C
        /// gives [F, C] for 0, [F] for 1 and [C] for 2.
        /// </summary>
        public static void AddChildIdsForMultiEdit(ref List<Guid> ids, Guid startId, int affected, TreeListBuilder treeListBuilder)
        {
            // if linked item has been previously managed as single row (ms365 flow e.g.)
            Guid itemId = startId;
            // A start id found in the linked map is replaced by its mapped id, which is then used
            // both for the type test and for fetching children.
            if(treeListBuilder.m_LinkedItems.ContainsKey(itemId))
                itemId = treeListBuilder.m_LinkedItems[itemId];

            // The list is passed by ref, so a null list is created once here and shared by every
            // recursive call.
            if (ids == null)
                ids = new List<Guid>();
            IBaseItem item = DataAccessor.BaseItemGet(itemId);

            if (affected == 0)
                ids.Add(itemId);
            else if (affected == 1)
            {
                if (item.NodeTypeId == NodeTypeIds.FolderApplications ||
                item.NodeTypeId == NodeTypeIds.FolderConnections ||
                item.NodeTypeId == NodeTypeIds.FolderCredentials)
                    ids.Add(itemId);
            }            
            else if (affected == 2)
            {
                if (item.NodeTypeId != NodeTypeIds.FolderApplications &&
                    item.NodeTypeId != NodeTypeIds.FolderConnections &&
                    item.NodeTypeId != NodeTypeIds.FolderCredentials)
                    ids.Add(itemId);
            }

            List<IBaseItem> childs = DataAccessor.BaseItemGetChilds(itemId);
            if (childs == null || childs.Count == 0)
                return;

            foreach (IBaseItem child in childs)
            {
                AddChildIdsForMultiEdit(ref ids, child.ItemId, affected, treeListBuilder);
            }
        }

        /// <summary>
        /// Pre-order walk that collects checked nodes carrying an IBaseItem tag and descends into
        /// every node whatever its own state.
        /// </summary>
        private void GetIdsFromNodes(TreeListNodes nodes, ref List<Guid> ids)
        {
            foreach (TreeListNode node in nodes)
            {   
                if (node.Checked)
                {
                    if(node.Tag is IBaseItem)
                        ids.Add(((IBaseItem)node.Tag).ItemId);
                }
                
                if (node.Nodes != null)
                    GetIdsFromNodes(node.Nodes, ref ids);
            }            
        }

        public List<Guid> GetAffectedItemIds()
        {
            List<Guid> ids = new List<Guid>();
            GetIdsFromNodes(treeList1.Nodes, ref ids);
            return ids;
        }

        private void simpleButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void comboBoxEditAffectedTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The last entry is the hand-picked mode, so the current check marks are kept. With
            // three entries this is index 2, which is why index 2 reaches AddChildIdsForMultiEdit
            // only when a type-specific entry exists.
            if (comboBoxEditAffectedTypes.SelectedIndex == comboBoxEditAffectedTypes.Properties.Items.Count - 1)
                return;

            List<Guid> ids = new List<Guid>();
            foreach (TreeListNode node in treeList1.Nodes)
            {
                // The selected index is passed as the preset code, expanding each root node
                // against the database rather than against the nodes already in the tree.
                AddChildIdsForMultiEdit(ref ids, ((IBaseItem)node.Tag).ItemId, comboBoxEditAffectedTypes.SelectedIndex, m_TreeListBuilder);    
            }

            UpdateAffectedItemsInTree(ids);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Close button returns Cancel and is also the form's CancelButton, so Esc closes the
        /// dialog. The tree is read-only apart from its check boxes, which both root and child
        /// nodes show.
        /// </summary>
        private void InitializeComponent()
        {
            simpleButtonClose = new SimpleButton();
            labelAffectedItems = new LabelControl();
            comboBoxEditAffectedTypes = new ComboBoxEdit();
            treeList1 = new TreeList();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditAffectedTypes.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)treeList1).BeginInit();
            SuspendLayout();
            // 
            // simpleButtonClose
            // 
            simpleButtonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            simpleButtonClose.DialogResult = DialogResult.Cancel;
            simpleButtonClose.Location = new Point(472, 297);
            simpleButtonClose.Name = "simpleButtonClose";
            simpleButtonClose.Size = new Size(75, 23);
            simpleButtonClose.TabIndex = 3;
            simpleButtonClose.Text = "Close";
            simpleButtonClose.Click += simpleButtonClose_Click;
            // 
            // labelAffectedItems
            // 
            labelAffectedItems.Location = new Point(9, 16);
            labelAffectedItems.Name = "labelAffectedItems";
            labelAffectedItems.Size = new Size(72, 13);
            labelAffectedItems.TabIndex = 0;
            labelAffectedItems.Text = "Affected Items";
            // 
            // comboBoxEditAffectedTypes
            // 
            comboBoxEditAffectedTypes.Location = new Point(178, 13);
            comboBoxEditAffectedTypes.Name = "comboBoxEditAffectedTypes";
            comboBoxEditAffectedTypes.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            comboBoxEditAffectedTypes.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            comboBoxEditAffectedTypes.Size = new Size(221, 20);
            comboBoxEditAffectedTypes.TabIndex = 1;
            comboBoxEditAffectedTypes.SelectedIndexChanged += comboBoxEditAffectedTypes_SelectedIndexChanged;
            // 
            // treeList1
            // 
            treeList1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            treeList1.Location = new Point(9, 52);
            treeList1.Name = "treeList1";
            treeList1.OptionsBehavior.Editable = false;
            treeList1.OptionsView.CheckBoxStyle = DefaultNodeCheckBoxStyle.Check;
            treeList1.OptionsView.RootCheckBoxStyle = NodeCheckBoxStyle.Check;
            treeList1.Size = new Size(538, 239);
            treeList1.TabIndex = 2;
            // 
            // MultiEditItems
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = simpleButtonClose;
            ClientSize = new Size(556, 329);
            Controls.Add(treeList1);
            Controls.Add(comboBoxEditAffectedTypes);
            Controls.Add(labelAffectedItems);
            Controls.Add(simpleButtonClose);
            DoubleBuffered = true;
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MultiEditItems";
            Padding = new Padding(6, 6, 6, 0);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "MultiEditItems";
            ((System.ComponentModel.ISupportInitialize)comboBoxEditAffectedTypes.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)treeList1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
