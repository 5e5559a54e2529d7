/*
 * Shows, for one custom security group, the item tree and, for the focused item, a checklist of
 * its security idents grouped by group text, ticked where the group holds them. The constructor
 * stores the group id, sets the title, icon and label, builds the item tree, and blocks user check
 * changes in the ident tree. Each change of focus in the item tree calls LoadSecurityItems, which
 * rebuilds the ident tree from the item's node type and then hands the group's idents for that
 * item to SetSecurityIdents to set the checks. The group id field is the state all these steps
 * share.
 */
using CloudAdminResources;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminAPI.Security;
using CloudAdminCommon;
using DevExpress.XtraTreeList.Nodes;

namespace CloudAdminUI.Dialogs
{
    public partial class SecurityGroupItemAssignments : DevExpress.XtraEditors.XtraForm
    {
        
        /// <summary>
        /// The group whose assignments are shown; set once in the constructor and read when
        /// localizing, building the item tree and loading idents.
        /// </summary>
        private Guid m_CustomSecurityGroupId = Guid.Empty;

        public SecurityGroupItemAssignments(Guid customSecurityGroupId)
        {
            // Must run first, since every later step uses the designer-created controls.
            InitializeComponent();
            // Assigned before LocalizeControls and InitTree because both read it; set any later,
            // they would see Guid.Empty.
            m_CustomSecurityGroupId = customSecurityGroupId;
            LocalizeControls();            
            InitTree();
            // Cancelling every check attempt keeps the checkboxes as a display of the assignments
            // set by SetSecurityIdents.
            treeListIdents.BeforeCheckNode += TreeListIdents_BeforeCheckNode;
        }


        private void TreeListIdents_BeforeCheckNode(object sender, DevExpress.XtraTreeList.CheckNodeEventArgs e)
        {
            e.CanCheck = false;
        }

        private void LocalizeControls()
        {
            this.Text = CloudAdminUI.Properties.Resources.SecurityGroupItemAssignments_Title;
            this.simpleButtonClose.Text = CloudAdminResources.Resources.ButtonClose;

            // The admin group gets a separate icon from all other groups.
            if (m_CustomSecurityGroupId.Equals(CloudAdminAPI.Security.SecurityGroup.AdminGroupId))
            {
                this.IconOptions.SvgImage = CloudAdminResources.SvgImages.PeopleBlueRed;
            }
            else
            {
                this.IconOptions.SvgImage = CloudAdminResources.SvgImages.PeopleGrey;
            }
            
            // If the group lookup returns null, the label is still formatted, with an empty name.
            string groupname = String.Empty;
            CloudAdminAPI.Security.SecurityGroup group = CloudAdminCommon.Access.DataAccessor.SecurityGroupGet(this.m_CustomSecurityGroupId);
            if (group != null)
            {
                groupname = group.Groupname;
            }
            this.labelControlGroup.Text = String.Format(CloudAdminUI.Properties.Resources.SecurityGroupItemAssignments_Info, groupname);
        }


        private void InitTree()
        {
            new CloudAdminCommon.Helper.TreeListKeyboardHandler(this.treeListItems).AddArrowKeySupport();
            this.treeListItems.OptionsView.ShowIndicator = false;     
            this.treeListItems.OptionsView.ShowTreeLines = DevExpress.Utils.DefaultBoolean.True;
            this.treeListItems.OptionsView.ShowVertLines = false;
            this.treeListItems.OptionsView.ShowHorzLines = false;
            this.treeListItems.OptionsFind.AllowIncrementalSearch = true;
            // Find panel visibility, expansion, highlighting and filter mode come from the stored
            // config settings rather than fixed values.
            this.treeListItems.OptionsFind.AlwaysVisible = CloudAdminCommon.Access.ConfigDataAccessor.LayoutSettings.FilterInDropDown;
            this.treeListItems.OptionsFind.ExpandNodesOnIncrementalSearch = CloudAdminCommon.Access.ConfigDataAccessor.FilterSettings.ExpandOnIncrementalSearch;
            this.treeListItems.OptionsFind.AllowIncrementalSearch = true;
            this.treeListItems.OptionsFind.ShowFindButton = false;
            this.treeListItems.OptionsFind.HighlightFindResults = CloudAdminCommon.Access.ConfigDataAccessor.FilterSettings.HighlightFindResults;
            // ShowEntireBranch selects the extended find panel mode; otherwise the default filter
            // mode is used.
            this.treeListItems.OptionsFilter.FilterMode = CloudAdminCommon.Access.ConfigDataAccessor.FilterSettings.ShowEntireBranch ? DevExpress.XtraTreeList.FilterMode.ExtendedFindPanel : DevExpress.XtraTreeList.FilterMode.Default;
            this.treeListItems.ViewStyle = DevExpress.XtraTreeList.TreeListViewStyle.TreeView;
            // Focus changes drive the reload of the ident list on the right.
            this.treeListItems.FocusedNodeChanged += TreeList1_FocusedNodeChanged;

            DevExpress.XtraTreeList.Columns.TreeListColumn columnName = this.treeListItems.Columns.Add();
            columnName.Visible = true;
            columnName.Name = "Name";
            // The single column reads the node field "Text" as a string, filtered by its display
            // text and not sortable.
            columnName.FieldName = "Text";
            columnName.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            columnName.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            columnName.OptionsColumn.AllowSort = false;

            // The builder draws node icons from the form's image collection and is told the group
            // id before it creates the root nodes.
            CloudAdminCommon.Helper.TreeListBuilder builder = new CloudAdminCommon.Helper.TreeListBuilder() { SvgImages = this.imageList };
            builder.SetCustomSecurityGroups(m_CustomSecurityGroupId);
            List<CloudAdminAPI.Interfaces.IBaseItem> rootItems = CloudAdminCommon.Access.DataAccessor.GetRootItems(-1);
            builder.CreateRootNodes(rootItems, this.treeListItems, true);

            // Expanded so the whole item hierarchy is visible at once.
            this.treeListItems.ExpandAll();

            this.treeListIdents.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListIdents.OptionsView.ShowColumns = true;
            this.treeListIdents.OptionsView.ShowIndicator = false;     
            this.treeListIdents.OptionsView.ShowTreeLines = DevExpress.Utils.DefaultBoolean.True;
            this.treeListIdents.OptionsView.ShowVertLines = false;
            this.treeListIdents.OptionsView.ShowHorzLines = false;
            // Check boxes on both group and child nodes, so group rows can show the checked,
            // indeterminate or unchecked summary.
            this.treeListIdents.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
            this.treeListIdents.OptionsView.RootCheckBoxStyle = DevExpress.XtraTreeList.NodeCheckBoxStyle.Check;
            this.treeListIdents.ViewStyle = DevExpress.XtraTreeList.TreeListViewStyle.TreeView;
        }

        private void TreeList1_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            this.LoadSecurityItems();
        }



        public void LoadSecurityItems()
        {
            // With no focused node or no Tag, it returns before clearing, so the previous ident
            // list stays on screen.
            if(this.treeListItems.FocusedNode == null || this.treeListItems.FocusedNode.Tag == null) { return; }

            var item = (CloudAdminAPI.Interfaces.IBaseItem)this.treeListItems.FocusedNode.Tag;
            
            this.treeListIdents.Nodes.Clear();

            //Build up list of idents
            DevExpress.XtraTreeList.Nodes.TreeListNode groupNode = null;
            string currentGroupText = String.Empty;
            // The ident choices depend on the item's node type, not on the item itself.
            List<CloudAdminAPI.Security.ItemSecurityType> types = CloudAdminAPI.Access.SecurityTypesAccessor.SecurityTypesGet(item.NodeTypeId);
            // The loop below merges only consecutive types with equal GroupText, so it relies on
            // this sort placing them together.
            types.Sort();
            foreach (CloudAdminAPI.Security.ItemSecurityType type in types)
            {
                //Add groupname
                if (groupNode == null || currentGroupText != type.GroupText)
                {
                    groupNode = this.treeListIdents.Nodes.Add(new object[] {type.GroupText});
                    currentGroupText = type.GroupText;
                }

                var byTypeNode = groupNode.Nodes.Add(new object[] {type.ResourceText});
                // The type is kept in the Tag so SetSecurityIdents can match its SecurityIdent.
                byTypeNode.Tag = type;
            }            
            this.treeListIdents.ExpandAll();

            //Set security idents
            this.SetSecurityIdents(CloudAdminCommon.Access.DataAccessor.GetSecurityIdentsForItem(item, this.m_CustomSecurityGroupId));
        }




        /// <summary>
        /// Clears every child check, parses the idents, checks matching children and derives each
        /// group node's state from its children.
        /// </summary>
        private void SetSecurityIdents(List<string> idents)
        {
            // A null list is treated as empty, so all nodes end unchecked.
            if (idents == null)
            {
                idents = new List<string>();
            }

            //Reset
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode group in this.treeListIdents.Nodes)
            {
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in group.Nodes)
                {
                    node.Checked = false;
                }
            }

            //Add 
            Dictionary<string, string> identlist = new Dictionary<string, string>();
            foreach (string ident in idents)
            {
                // An ident is either a bare key or key:flag, so "X:NoInherit" gives key X and flag
                // NoInherit; idents with more than one colon are skipped. Dictionary.Add throws if
                // the same key appears twice.
                string[] parts = ident.Split(':');
                if (parts.Length == 1)
                {                
                    identlist.Add(parts[0], String.Empty);
                }
                else if (parts.Length == 2)
                {
                    identlist.Add(parts[0], parts[1]);
                }
            }

            //Set selection display
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode group in this.treeListIdents.Nodes)
            {
                bool selected = false;
                bool deselected = false;

                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in group.Nodes)
                {
                    // Children whose Tag is null count as neither selected nor deselected.
                    CloudAdminAPI.Security.ItemSecurityType type = (CloudAdminAPI.Security.ItemSecurityType)node.Tag;
                    if (type != null)
                    {
                        if (identlist.ContainsKey(type.SecurityIdent))
                        {
                            node.CheckState = CheckState.Checked;
                            // NoInherit is true only when the flag text is exactly "NoInherit"; a
                            // bare key gives an empty flag and so false.
                            node.SetValue("NoInherit", identlist[type.SecurityIdent].Equals("NoInherit") ? true : false);
                            selected = true;
                        }
                        else
                        {
                            deselected = true;
                        }
                    }
                }

                // With 2 of 3 children checked, both flags are set and the group is Indeterminate;
                // all checked gives Checked; none checked, or no typed children, stays Unchecked.
                CheckState state = CheckState.Unchecked;
                if (deselected && selected) { state = CheckState.Indeterminate; }
                if (!deselected && selected) { state = CheckState.Checked; }

                group.CheckState = state;
            }        
        }   
    }
}
