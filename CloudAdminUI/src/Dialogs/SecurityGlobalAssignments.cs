/*
 * Shows, for one security group, a checkable tree of global security permissions and saves the
 * ticked ones back through DataAccessor. LoadGlobalSecurityItems builds the tree: one group node
 * per GroupText, with two extra Settings items added by hand. It then ticks the group's stored
 * idents through SetSecurityIdents, which runs the same AfterCheckNode logic a user click would.
 * Idents starting with "Extended:" are kept out of the tree in m_SecurityExtendedIdents, are
 * edited by the SecurityGroupExtended dialog, and are appended again on save. For the admin group
 * everything is ticked and locked, and OK writes nothing.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.Security;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Helper;
using CloudAdminResources;
using CloudAdminCommon.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminDataAccess;
using CloudAdminAPI;

namespace CloudAdminUI.Dialogs
{
    public class SecurityGlobalAssignments : XtraForm
    {
        /// <summary>
        /// Group whose assignments are shown; comparing it with SecurityGroup.AdminGroupId switches
        /// the whole dialog into read-only mode.
        /// </summary>
        private Guid m_GroupId;

        /// <summary>
        /// Set while AfterCheckNode changes other nodes itself, so that a nested call to the
        /// handler returns at once instead of cascading again.
        /// </summary>
        private bool cancelCheckEvent = false;

        /// <summary>
        /// Ident list as loaded, with the settings idents merged in and the "Extended:" idents
        /// removed; stays null for the admin group.
        /// </summary>
        private List<string> m_SecurityIdents;

        private List<string> m_SecuritySettingsIdents;

        /// <summary>
        /// Extended idents that SaveGlobalSecurityItems appends to the security assignments; the
        /// extended dialog may replace this list.
        /// </summary>
        private List<String> m_SecurityExtendedIdents = new List<string>();

        /// <summary>
        /// Extended idents as first loaded, held apart so they can be removed from m_SecurityIdents
        /// after that list has been enumerated.
        /// </summary>
        private List<String> m_AssignedExtendedIdents = new List<string>();

        private System.ComponentModel.IContainer components = null;
        private TreeList treeList1;
        private SimpleButton simpleButtonOK;
        private SimpleButton simpleButtonCancel;
        private LabelControl labelGroupname;
        private SimpleButton simpleButtonSpecial;

        /// <summary>
        /// InitializeComponent must run first because the label, button and tree it creates are
        /// used below; the check handlers are attached before loading.
        /// </summary>
        public SecurityGlobalAssignments(Guid groupId, string groupName)
        {
            InitializeComponent();
            m_GroupId = groupId;
            labelGroupname.Text = groupName;
            if (m_GroupId.Equals(SecurityGroup.AdminGroupId))
            {
                labelGroupname.ImageOptions.SvgImage = SvgImages.PeopleBlueRed;
                // The admin group's extended idents cannot be edited, matching the locked tree.
                simpleButtonSpecial.Enabled = false;
            }
            else
            {
                labelGroupname.ImageOptions.SvgImage = SvgImages.PeopleGrey;                
            }
            treeList1.BeforeCheckNode += TreeList1_BeforeCheckNode;
            treeList1.AfterCheckNode += TreeList1_AfterCheckNode;
            HelpButtonClicked += DialogSecurityGlobalAssignments_HelpButtonClicked;
            HelpRequested += DialogSecurityGlobalAssignments_HelpRequested;
            InitTreeList();
            LoadResources();
            LoadGlobalSecurityItems();
        }

        private void TreeList1_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            // Blocks every check change for the admin group, whose tree LoadGlobalSecurityItems
            // ticks fully with CheckAll.
            e.CanCheck = !m_GroupId.Equals(SecurityGroup.AdminGroupId);
        }

        private void InitTreeList()
        {
            // A single unnamed column holds the text passed to each Nodes.Add call; headers, grid
            // lines and indicator are hidden so it looks like a plain checkbox tree.
            treeList1.Columns.Add().Visible = true;
            treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            treeList1.OptionsSelection.EnableAppearanceFocusedRow = false;
            treeList1.OptionsView.ShowColumns = false;
            treeList1.OptionsView.ShowFirstLines = false;
            treeList1.OptionsView.ShowHorzLines = false;
            treeList1.OptionsView.ShowIndicator = false;
            treeList1.OptionsView.ShowVertLines = false;
            treeList1.OptionsBehavior.Editable = false;
            treeList1.OptionsBehavior.AllowRecursiveNodeChecking = true;
            treeList1.OptionsView.RootCheckBoxStyle = NodeCheckBoxStyle.Check;
            treeList1.OptionsView.CheckBoxStyle = DefaultNodeCheckBoxStyle.Check;
            treeList1.ViewStyle = TreeListViewStyle.TreeView;
        }

        #region Help
        private void DialogSecurityGlobalAssignments_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 shares the help button's handler; the null arguments are why that handler tests e
            // before using it.
            this.DialogSecurityGlobalAssignments_HelpButtonClicked(null, null);
        }

        private void DialogSecurityGlobalAssignments_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            HelpFileCaller.OpenHelpTopic(HelpTopicIds.ManageSecurityAboutGlobalAssignments);
            if (e != null)
            {
                // Cancelling the help-button event keeps the form from entering its own
                // context-help mode after the topic opens.
                e.Cancel = true;
            }
        }

        #endregion

        /// <summary>
        /// Keeps related check states consistent after a node changes, whether a user clicked it or
        /// SetSecurityIdents called this directly.
        /// </summary>
        private void TreeList1_AfterCheckNode(object sender, NodeEventArgs e)
        {
            if (cancelCheckEvent)
            {
                return;
            }
            if (e.Node != null)
            {
                TreeListNode changedNode = e.Node;
                // Returning here means a node that ended up Indeterminate pushes nothing to its
                // children or parent.
                if (changedNode.CheckState == CheckState.Indeterminate)
                {
                    return;
                }
                // Group nodes carry no Tag, so this is null for them and the two dependency blocks
                // below are skipped.
                ItemSecurityType itemSecurityType = (ItemSecurityType)changedNode.Tag;
                if (changedNode.CheckState == CheckState.Checked)
                {
                    // Checking an item also checks each sibling under the same group whose
                    // SecurityIdent appears in DependentIdentOn; items in other groups are not
                    // searched.
                    if (itemSecurityType != null && itemSecurityType.DependentIdentOn != null && itemSecurityType.DependentIdentOn.Count > 0)
                    {
                        cancelCheckEvent = true;
                        foreach (string s in itemSecurityType.DependentIdentOn)
                        {
                            foreach (TreeListNode sibling in changedNode.ParentNode.Nodes)
                            {
                                if (((ItemSecurityType)sibling.Tag).SecurityIdent.Equals(s))
                                {
                                    sibling.CheckState = CheckState.Checked;
                                } 
                            }
                        }
                        cancelCheckEvent = false;
                    }
                }
                if (changedNode.CheckState == CheckState.Unchecked)
                {
                    // Unchecking mirrors the rule above, using DependentIdentOff.
                    if (itemSecurityType != null && itemSecurityType.DependentIdentOff != null && itemSecurityType.DependentIdentOff.Count > 0)
                    {
                        cancelCheckEvent = true;
                        foreach (string s in itemSecurityType.DependentIdentOff)
                        {
                            foreach (TreeListNode sibling in changedNode.ParentNode.Nodes)
                            {
                                if (((ItemSecurityType)sibling.Tag).SecurityIdent.Equals(s))
                                {
                                    sibling.CheckState = CheckState.Unchecked;
                                }
                            }
                        }
                        cancelCheckEvent = false;
                    }
                }
                // When a group node is toggled, all of its items take its state.
                if (changedNode.Nodes != null)
                {
                    cancelCheckEvent = true;
                    foreach (TreeListNode child in changedNode.Nodes)
                    {
                        child.CheckState = changedNode.CheckState;
                    }
                    cancelCheckEvent = false;
                }
                // Recomputes the parent from all its children. Example: children Checked,
                // Unchecked, Checked make the parent Indeterminate at the second child and the
                // loop stops; all Checked makes it Checked. After the break both flags are true,
                // so neither test below overrides Indeterminate.
                if (changedNode.ParentNode != null)
                {
                    bool isChecked = false;
                    bool isUnChecked = false;
                    foreach (TreeListNode siblingNode in changedNode.ParentNode.Nodes)
                    {
                        if (siblingNode.CheckState == CheckState.Checked)
                        {
                            isChecked = true;
                        }
                        if (siblingNode.CheckState == CheckState.Unchecked)
                        {
                            isUnChecked = true;
                        }
                        if (isChecked && isUnChecked)
                        {
                            changedNode.ParentNode.CheckState = CheckState.Indeterminate;
                            break;
                        }
                    }
                    if (isUnChecked && !isChecked)
                    {
                        changedNode.ParentNode.CheckState = CheckState.Unchecked;
                    }
                    if (!isUnChecked && isChecked)
                    {
                        changedNode.ParentNode.CheckState = CheckState.Checked;
                    }
                }
            }
        }


        private void LoadResources()
        {
            Text = Properties.Resources.DialogSecurityGroupAssignments_Title;
            simpleButtonOK.Text = Resources.ButtonOK;
            simpleButtonCancel.Text = Resources.ButtonCancel;
        }

        /// <summary>
        /// Rebuilds the tree from scratch and then applies the group's stored assignments.
        /// </summary>
        public void LoadGlobalSecurityItems()
        {
            TreeListNode groupNode = null;
            string groupText = string.Empty;
            List<ItemSecurityType> itemSecList = SecurityTypesAccessor.SecurityTypesGet(Guid.Empty);
            treeList1.Nodes.Clear();
            // A new group node starts whenever GroupText differs from the previous item's. Sorted
            // items A, A, B give two groups; if the order were A, B, A, the second A would form a
            // third group.
            itemSecList.Sort();
            foreach (ItemSecurityType itemSecType in itemSecList)
            {
                if (groupNode == null || groupText != itemSecType.GroupText)
                {
                    groupNode = treeList1.Nodes.Add(new object[] { itemSecType.GroupText });
                    groupText = itemSecType.GroupText;
                }
                TreeListNode node = groupNode.Nodes.Add(new object[] { itemSecType.ResourceText });
                node.Tag = itemSecType;
            }

            // The Settings branch is not in the fetched list. Its two items are tagged with
            // NodeTypeIds.Settings, which is how the Read methods route them to the settings
            // assignment rather than the security one.
            TreeListNode settingsNode = treeList1.Nodes.Add(new object[] { Properties.Resources.Security_Settings });
            TreeListNode personalNode = settingsNode.Nodes.Add(new object[] { Properties.Resources.Security_UserSpecificSettings });
            ItemSecurityType personalSecurityType = new ItemSecurityType();
            personalSecurityType.NodeTypeId = NodeTypeIds.Settings;
            // These idents must equal the strings stored in the group's settings assignments for
            // SetSecurityIdents to tick the nodes.
            personalSecurityType.SecurityIdent = "_EditPer_";            
            personalNode.Tag = personalSecurityType;
            TreeListNode environmentNode = settingsNode.Nodes.Add(new object[] { Properties.Resources.Security_EnvironmentSettings} );
            ItemSecurityType environmentSecurityType = new ItemSecurityType();
            environmentSecurityType.NodeTypeId = NodeTypeIds.Settings;
            environmentSecurityType.SecurityIdent = "_Edit_";
            environmentNode.Tag = environmentSecurityType;
            if (m_GroupId.Equals(SecurityGroup.AdminGroupId))
            {
                treeList1.CheckAll();
            }
            else
            {
                IBaseItem globalSecurityBaseItem = DataAccessor.GlobalSecurityBaseItem;
                IBaseItem globalSettingsBaseItem = DataAccessor.GlobalSettingsBaseItem;
                m_SecurityIdents = DataAccessor.SecurityAssignmentsGroupItemGet(m_GroupId, globalSecurityBaseItem);
                m_SecuritySettingsIdents = DataAccessor.SecurityAssignmentsGroupItemGet(m_GroupId, globalSettingsBaseItem);
                // Merging both stored lists lets a single SetSecurityIdents pass tick both the
                // security items and the Settings items.
                foreach (string s in m_SecuritySettingsIdents)
                {
                    if (!m_SecurityIdents.Contains(s))
                    {
                        m_SecurityIdents.Add(s);
                    }
                }               
                foreach (string s in m_SecurityIdents)
                {
                    if (s.StartsWith("Extended:"))
                    {
                        m_SecurityExtendedIdents.Add(s);
                        m_AssignedExtendedIdents.Add(s);
                    }
                }

                // Removal happens in a separate loop because removing from m_SecurityIdents while
                // enumerating it in the loop above would throw.
                foreach(string s in m_AssignedExtendedIdents)
                {
                    m_SecurityIdents.Remove(s);
                }

                SetSecurityIdents(m_SecurityIdents);
            }
            treeList1.ExpandAll();
        }

        /// <summary>
        /// Rebuilds both assignment sets from the tree's current ticks and writes them through
        /// DataAccessor.SecurityIdentsOfGroupSet.
        /// </summary>
        public void SaveGlobalSecurityItems()
        {
            SecurityGroupAssignments nodeGroupItems = ReadSecurityIdents();
            SecurityGroupAssignments settingsGroupItems = ReadSettingsSecurityIdents();
            if (m_SecurityExtendedIdents.Count > 0)
            {
                // Extended idents are not shown in the tree, so they are added to the security set
                // here so that they are saved along with the ticked items.
                foreach (string s in m_SecurityExtendedIdents)
                {
                    nodeGroupItems.SecurityIdents.Add(s);
                }      
            }

            if (!nodeGroupItems.SecurityIdents.Equals(m_SecurityIdents))
            {               
                DataAccessor.SecurityIdentsOfGroupSet(DataAccessor.GlobalSecurityBaseItem, nodeGroupItems);              
            }
            if (!settingsGroupItems.SecurityIdents.Equals(m_SecuritySettingsIdents))
            {                
                DataAccessor.SecurityIdentsOfGroupSet(DataAccessor.GlobalSettingsBaseItem, settingsGroupItems);
            }            
        }
        /// <summary>
        /// Only second-level nodes are read, so a group node's own tick is never saved; only its
        /// ticked items count. Items not tagged as Settings go into this set, with ItemId
        /// Guid.Empty.
        /// </summary>
        private SecurityGroupAssignments ReadSecurityIdents()
        {
            SecurityGroupAssignments result = new SecurityGroupAssignments();
            result.GroupId = m_GroupId;
            result.ItemId = Guid.Empty;
            result.SecurityIdents = new List<string>();
            foreach (TreeListNode child in treeList1.Nodes)
            {
                foreach(TreeListNode node in child.Nodes)
                {
                    if (node.Checked)
                    {
                        ItemSecurityType securityType = (ItemSecurityType)node.Tag;
                        if (securityType.NodeTypeId != NodeTypeIds.Settings)
                        {
                            result.SecurityIdents.Add(securityType.SecurityIdent);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Counterpart of ReadSecurityIdents that keeps only Settings-tagged items and targets
        /// GlobalIds.ID_FOR_SETTINGS.
        /// </summary>
        private SecurityGroupAssignments ReadSettingsSecurityIdents()
        {
            SecurityGroupAssignments result = new SecurityGroupAssignments();
            result.GroupId = m_GroupId;
            result.ItemId = GlobalIds.ID_FOR_SETTINGS;
            result.SecurityIdents = new List<string>();
            foreach (TreeListNode child in treeList1.Nodes)
            {
                foreach (TreeListNode node in child.Nodes)
                {
                    if (node.Checked)
                    {
                        ItemSecurityType securityType = (ItemSecurityType)node.Tag;
                        if (securityType.NodeTypeId == NodeTypeIds.Settings)
                        {
                            result.SecurityIdents.Add(securityType.SecurityIdent);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Clears every item, then ticks each one whose SecurityIdent is in idents. A null list is
        /// treated as empty, which leaves everything unticked.
        /// </summary>
        private void SetSecurityIdents(List<string> idents)
        {
            if (idents == null )
            {
                idents = new List<string>();
            }
            foreach (TreeListNode child in treeList1.Nodes)
            {
                foreach (TreeListNode node in child.Nodes)
                {
                    node.Checked = false;
                    ItemSecurityType itemSecType = (ItemSecurityType)node.Tag;
                    foreach (string s in idents)
                    {
                        if (itemSecType != null && itemSecType.SecurityIdent == s)
                        {
                            node.CheckState = CheckState.Checked;
                            // Calling the handler directly applies the dependency, child and
                            // parent-state rules that a user click would trigger.
                            TreeList1_AfterCheckNode(null, new NodeEventArgs(node));
                            break;
                        }
                    }
                }
            }
        }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            // Nothing is saved for the admin group, since its tree is always fully ticked and
            // cannot be edited; the designer-set DialogResult OK is still returned on Close.
            if (!m_GroupId.Equals(SecurityGroup.AdminGroupId))
            {
                SaveGlobalSecurityItems();
            }
            Close();
        }        

        private void simpleButtonSpecial_Click(object sender, EventArgs e)
        {
            // The dialog receives the current extended list and replaces it only on OK, so Cancel
            // keeps the earlier edits.
            using (SecurityGroupExtended d = new SecurityGroupExtended())
            {
                d.ExtendedIdents = m_SecurityExtendedIdents;
                if (d.ShowDialog(this) == DialogResult.OK)
                {
                    m_SecurityExtendedIdents = d.ExtendedIdents;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout puts the tree above a bottom row with Extended on the left and OK and Cancel on
        /// the right. AcceptButton and CancelButton bind Enter and Esc to those buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.labelGroupname = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonSpecial = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            this.SuspendLayout();
            // 
            // treeList1
            // 
            this.treeList1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeList1.Appearance.HeaderPanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.treeList1.Appearance.HeaderPanel.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.treeList1.Appearance.HeaderPanel.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.ControlText;
            this.treeList1.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.treeList1.Appearance.HeaderPanel.Options.UseFont = true;
            this.treeList1.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.treeList1.Location = new System.Drawing.Point(14, 66);
            this.treeList1.Name = "treeList1";
            this.treeList1.Size = new System.Drawing.Size(476, 236);
            this.treeList1.TabIndex = 5;
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOK.Location = new System.Drawing.Point(334, 308);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonOK.TabIndex = 6;
            this.simpleButtonOK.Text = "OK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Location = new System.Drawing.Point(415, 308);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonCancel.TabIndex = 7;
            this.simpleButtonCancel.Text = "Cancel";
            // 
            // labelGroupname
            // 
            this.labelGroupname.Appearance.FontSizeDelta = 1;
            this.labelGroupname.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelGroupname.Appearance.Options.UseFont = true;
            this.labelGroupname.Appearance.Options.UseForeColor = true;
            this.labelGroupname.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelGroupname.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelGroupname.IndentBetweenImageAndText = 2;
            this.labelGroupname.Location = new System.Drawing.Point(14, 12);
            this.labelGroupname.Name = "labelGroupname";
            this.labelGroupname.Size = new System.Drawing.Size(476, 48);
            this.labelGroupname.TabIndex = 8;
            this.labelGroupname.Text = "Groupname";
            // 
            // simpleButtonSpecial
            // 
            this.simpleButtonSpecial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonSpecial.Location = new System.Drawing.Point(14, 308);
            this.simpleButtonSpecial.Name = "simpleButtonSpecial";
            this.simpleButtonSpecial.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonSpecial.TabIndex = 9;
            this.simpleButtonSpecial.Text = "Extended...";
            this.simpleButtonSpecial.Click += new System.EventHandler(this.simpleButtonSpecial_Click);
            // 
            // SecurityGlobalAssignments
            // 
            this.AcceptButton = this.simpleButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(502, 339);
            this.Controls.Add(this.simpleButtonSpecial);
            this.Controls.Add(this.labelGroupname);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.treeList1);
            this.HelpButton = true;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SecurityGlobalAssignments";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Security Group Assignments";
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
