/*
 * Shows a modal form for maintaining security groups and their members as a two-level tree,
 * sending each edit straight to DataAccessor. The constructor wires the events, sets texts and
 * images, builds the node context menu, loads the stored groups and focuses the first one. From
 * then on, TreeList1_SelectionChanged decides which actions are enabled. Each add action opens a
 * picker dialog and passes every result to CreateTreeNodeUser, which binds it to the focused
 * group, skips duplicates and stores it. Group names are committed in TreeList1_CellValueChanged,
 * which also finishes a copy when m_CopySecurityGroupId was set just before it runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CloudAdminCommon;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Dialogs.BrowseAD;
using CloudAdminResources;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Menu;
using DevExpress.Utils.Menu;
using CloudAdminUI.Properties;
using CloudAdminAPI.Security;
using CloudAdminAPI;
using CloudAdminAPI.Interfaces;
using CloudAdminUI.Dialogs.EntraID;

namespace CloudAdminUI.Dialogs
{
    /// <summary>
    /// Dialog that lists security groups as top-level nodes with their members as child nodes.
    /// Every change is written to the store at once through DataAccessor, so there is no OK or
    /// Cancel step and Close only saves the tree layout.
    /// </summary>
    public class SecurityGroupsAdministration : DevExpress.XtraEditors.XtraForm
    {
        // this context menu is only for the tree - control access via treelist default
        protected TreeListMenu contextMenu;
        /// <summary>
        /// Context-menu entries built in InitPopupMenu rather than by the designer.
        /// TreeList1_SelectionChanged sets the Enabled flag of each one together with the matching
        /// button or bar item.
        /// </summary>
        private DXSubMenuItem subMenuAdd;
        private DXMenuItem menuItemCopy;
        private DXMenuItem menuItemRemove;
        private DXMenuItem menuItemRename;
        private DXMenuItem menuItemDetails;
        private DXMenuItem menuItemAddGroup;
        private DXMenuItem menuItemAddActiveDirectory;
        private DXMenuItem menuItemAddInternalUser;
        private DXMenuItem menuItemAddLocalUser;
        private DXMenuItem menuItemAddEntraId;
        /// <summary>
        /// Container passed to popupMenu1, barManager1 and svgImageCollection1 in
        /// InitializeComponent, and disposed in Dispose.
        /// </summary>
        private IContainer components;
        private Panel panelButtons;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonAdd;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRemove;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDetails;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCopy;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
        /// <summary>
        /// Drop-down list of dropDownButtonAdd. Its five bar items offer the same add actions as
        /// subMenuAdd in the context menu.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSecurityGroup;
        private DevExpress.XtraBars.BarButtonItem barButtonItemADUser;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLocalUser;
        private DevExpress.XtraBars.BarButtonItem barButtonItemInternalUser;
        /// <summary>
        /// Owns the five bar items. The four dock controls are created with zero width or height,
        /// so no visible bar is docked on the form.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// Holds no data source. Rows are added as object arrays (Name, Description), and each
        /// node's Tag carries its SecurityGroup or SecurityGroupUsers object.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnDescription;
        /// <summary>
        /// Image indexes depend on the order LoadResources adds images here. CreateTreeNodeGroup
        /// and CreateTreeNodeUser pick their icons by those indexes.
        /// </summary>
        private DevExpress.Utils.SvgImageCollection svgImageCollection1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRename;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAssignedItems;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEntraIDUser;
        /// <summary>
        /// Id of the group being copied. It is set only by the copy action and stays non-empty for
        /// exactly one pass through TreeList1_CellValueChanged, which then copies that group's
        /// assignments to the new group.
        /// </summary>
        private Guid m_CopySecurityGroupId = Guid.Empty;

        #region Init
        /// <summary>
        /// Order matters here: controls first, then handlers, then texts and images, then the tree
        /// options, then the menu, then data. The close handler and bar-item handlers are attached
        /// afterwards.
        /// </summary>
        public SecurityGroupsAdministration()
        {
            InitializeComponent();

            // These tree handlers are attached before any node exists. Setting FocusedNode further
            // down therefore already passes through TreeList1_BeforeFocusNode.
            this.treeList1.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.TreeList1_BeforeFocusNode);
            this.treeList1.SelectionChanged += new EventHandler(this.TreeList1_SelectionChanged);
            this.treeList1.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.TreeList1_CellValueChanged);
            this.treeList1.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(this.TreeList1_PopupMenuShowing);
            this.treeList1.KeyDown += new KeyEventHandler(TreeList1_KeyDown);
            // HelpButtonClicked comes from the title-bar help button, which the designer enables
            // through HelpButton. HelpRequested comes from F1. Both open the same topic.
            this.HelpButtonClicked += new CancelEventHandler(DialogSecurityGroups_HelpButtonClicked);
            this.HelpRequested += new HelpEventHandler(DialogSecurityGroups_HelpRequested);

            // Fills svgImageCollection1 before LoadData adds nodes that refer to its indexes.
            LoadResources();

            InitTreeList();
            // Must run before LoadData, because LoadData calls TreeList1_SelectionChanged, which
            // sets Enabled on the menu items created here.
            InitPopupMenu();
            LoadData();

            // Starts with nothing selected so the button states set by LoadData apply until the
            // user picks a node.
            this.treeList1.Selection.Clear();
            // Focuses the first group, so at least one group must exist in the store; with an
            // empty list Nodes[0] throws.
            this.treeList1.FocusedNode = this.treeList1.Nodes[0];

            // Attached after loading, so the layout is saved on every later close path, including
            // Escape through CancelButton.
            FormClosing += new FormClosingEventHandler(SecurityGroupsAdministration_FormClosing);

            // Each context-menu Add entry forwards to one of these five handlers, so both menus
            // share one code path per member type.
            barButtonItemSecurityGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemSecurityGroup_ItemClick);
            barButtonItemADUser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemADUser_ItemClick);
            barButtonItemInternalUser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemInternalUser_ItemClick);
            barButtonItemLocalUser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemLocalUser_ItemClick);
            barButtonItemEntraIDUser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemEntraIDUser_ItemClick);
        }

        /// <summary>
        /// Delete and F2 go through the same Enabled flags as the buttons, so the keyboard obeys
        /// the built-in and multi-select rules set in TreeList1_SelectionChanged.
        /// </summary>
        void TreeList1_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete and F2 route to the button handlers with null arguments. None of those
            // handlers read sender or e.
            if (e.KeyCode == Keys.Delete)
            {
                // A disabled Remove makes Delete do nothing, for example on a built-in group or on
                // several selected groups.
                if (this.simpleButtonRemove.Enabled == true)
                    this.simpleButtonRemove_Click(null, null);
            }
            else if (e.KeyCode == Keys.F2)
            {
                // F2 leads to ShowEditor on the focused cell, which does nothing visible while the
                // tree is not editable.
                if (this.simpleButtonRename.Enabled == true)
                    this.simpleButtonRename_Click(null, null);
            }
        }

        /// <summary>
        /// Builds the node context menu as a DXMenu separate from popupMenu1. The Add submenu lists
        /// the same five entries, in the same order and with the separator in the same place, as
        /// the drop-down of dropDownButtonAdd.
        /// </summary>
        private void InitPopupMenu()
        {
            this.subMenuAdd = new DevExpress.Utils.Menu.DXSubMenuItem(CloudAdminResources.Resources.ButtonAddWithDots);
            this.menuItemRemove = new DevExpress.Utils.Menu.DXMenuItem(CloudAdminResources.Resources.ButtonRemove, new System.EventHandler(this.MenuItemRemove_Click));
            // BeginGroup draws a separator above the entry. The Delete and F2 keys themselves are
            // handled in TreeList1_KeyDown.
            this.menuItemRemove.BeginGroup = true;
            this.menuItemRemove.Shortcut = Shortcut.Del;
            this.menuItemCopy = new DevExpress.Utils.Menu.DXMenuItem(Properties.Resources.DialogSecurityGroups_ButtonCopy, new System.EventHandler(this.MenuItemCopy_Click));
            this.menuItemRename = new DevExpress.Utils.Menu.DXMenuItem(Properties.Resources.DialogSecurityGroups_ButtonRename, new System.EventHandler(this.MenuItemRename_Click));
            this.menuItemRename.Shortcut = Shortcut.F2;
            this.menuItemDetails = new DevExpress.Utils.Menu.DXMenuItem(Properties.Resources.DialogSecurityGroups_ButtonDetails, new System.EventHandler(this.MenuItemDetails_Click));
            this.menuItemDetails.BeginGroup = true;
            this.menuItemAddGroup = new DevExpress.Utils.Menu.DXMenuItem(Properties.Resources.DialogSecurityGroups_ButtonAddSecurityGroup, new System.EventHandler(this.MenuItemAddGroup_Click));
            this.menuItemAddActiveDirectory = new DevExpress.Utils.Menu.DXMenuItem(Properties.Resources.DialogSecurityGroups_ButtonAddADUser, new System.EventHandler(this.MenuItemAddActiveDirectory_Click));
            this.menuItemAddActiveDirectory.BeginGroup = true;
            this.menuItemAddInternalUser = new DevExpress.Utils.Menu.DXMenuItem(Properties.Resources.DialogSecurityGroups_ButtonAddInternalUsername, new System.EventHandler(this.MenuItemAddInternalUser_Click));
            this.menuItemAddLocalUser = new DevExpress.Utils.Menu.DXMenuItem(Properties.Resources.DialogSecurityGroups_ButtonAddLocalAccount, new System.EventHandler(this.MenuItemAddLocalUser_Click));
            this.menuItemAddEntraId = new DevExpress.Utils.Menu.DXMenuItem(Properties.Resources.DialogSecurityGroups_ButtonAddEntraId, new System.EventHandler(this.MenuItemAddEntraId_Click));
            // Group first, then the directory, cloud, internal and local account entries, matching
            // the order of the popupMenu1 links.
            this.subMenuAdd.Items.Add(this.menuItemAddGroup);
            this.subMenuAdd.Items.Add(this.menuItemAddActiveDirectory);
            this.subMenuAdd.Items.Add(this.menuItemAddEntraId);
            this.subMenuAdd.Items.Add(this.menuItemAddInternalUser);
            this.subMenuAdd.Items.Add(this.menuItemAddLocalUser);
            // init context menu
            this.contextMenu = new TreeListMenu(this.treeList1);
            // Top-level order is Add, Remove, Copy, Rename, then Details below a separator.
            this.contextMenu.Items.Add(this.subMenuAdd);
            this.contextMenu.Items.Add(this.menuItemRemove);
            this.contextMenu.Items.Add(this.menuItemCopy);
            this.contextMenu.Items.Add(this.menuItemRename);
            this.contextMenu.Items.Add(this.menuItemDetails);
        }

        /// <summary>
        /// The designer sets SelectNodesOnRightClick, so a right click selects the node first. The
        /// Enabled flags set by TreeList1_SelectionChanged then already match the clicked node when
        /// this menu opens.
        /// </summary>
        private void TreeList1_PopupMenuShowing(object sender, DevExpress.XtraTreeList.PopupMenuShowingEventArgs e)
        {
            // Only the node menu is replaced. Column, footer and empty-area menus keep the tree
            // list defaults.
            if (e.MenuType == DevExpress.XtraTreeList.Menu.TreeListMenuType.Node)
            {
                // The same TreeListMenu instance is handed out on every node right click, so its
                // items keep the Enabled state last set on them.
                e.Menu = this.contextMenu;
            }
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with resource strings and fills the image list
        /// the node icons index into.
        /// </summary>
        private void LoadResources()
        {
            this.Text = Properties.Resources.DialogSecurityGroups_Title;
            this.IconOptions.SvgImage = CloudAdminResources.SvgImages.PeopleBlueRed;
            this.treeListColumnName.Caption = Properties.Resources.DialogSecurityGroups_ColumnName;
            this.treeListColumnDescription.Caption = Properties.Resources.DialogSecurityGroups_ColumnDescription;

            // Clearing first fixes the indexes: 0 for a built-in group, 1 for another group, 2 for
            // a directory account, 3 for a local account, 4 for an internal name, 5 for a cloud
            // user and 6 for a cloud group. For example, CreateTreeNodeUser gives a LocalAccount
            // member index 3, the fourth image added here.
            this.svgImageCollection1.Clear();
            this.svgImageCollection1.Add(CloudAdminResources.SvgImages.PeopleBlueRed);
            this.svgImageCollection1.Add(CloudAdminResources.SvgImages.PeopleGrey);
            this.svgImageCollection1.Add(CloudAdminResources.SvgImages.PersonBlue);
            this.svgImageCollection1.Add(CloudAdminResources.SvgImages.PersonGreen);
            this.svgImageCollection1.Add(CloudAdminResources.SvgImages.PersonGrey);
            this.svgImageCollection1.Add(CloudAdminResources.SvgImages.PersonRed);
            this.svgImageCollection1.Add(CloudAdminResources.SvgImages.PersonsRed);


            // The Add text is shared with subMenuAdd, so the button and the context submenu carry
            // the same label.
            this.simpleButtonClose.Text = CloudAdminResources.Resources.ButtonClose;
            this.dropDownButtonAdd.Text = CloudAdminResources.Resources.ButtonAddWithDots;
            this.simpleButtonRemove.Text = CloudAdminResources.Resources.ButtonRemove;
            this.simpleButtonDetails.Text = Properties.Resources.DialogSecurityGroups_ButtonDetails;
            this.simpleButtonAssignedItems.Text = Properties.Resources.DialogSecurityGroups_ButtonItems;
            this.simpleButtonCopy.Text = Properties.Resources.DialogSecurityGroups_ButtonCopy;
            this.simpleButtonRename.Text = Properties.Resources.DialogSecurityGroups_ButtonRename;
            this.barButtonItemSecurityGroup.Caption = Properties.Resources.DialogSecurityGroups_ButtonAddSecurityGroup;
            this.barButtonItemLocalUser.Caption = Properties.Resources.DialogSecurityGroups_ButtonAddLocalAccount;
            this.barButtonItemInternalUser.Caption = Properties.Resources.DialogSecurityGroups_ButtonAddInternalUsername;
            this.barButtonItemADUser.Caption = Properties.Resources.DialogSecurityGroups_ButtonAddADUser;
            this.barButtonItemEntraIDUser.Caption = Properties.Resources.DialogSecurityGroups_ButtonAddEntraId;
        }
        #endregion Init

        #region TreeControl
        /// <summary>
        /// Runs before any focus change, including clicks with Shift or Ctrl held, and can veto it
        /// through CanFocus.
        /// </summary>
        private void TreeList1_BeforeFocusNode(object sender, DevExpress.XtraTreeList.BeforeFocusNodeEventArgs e)
        {
            // Shift or Ctrl selection may only extend over siblings of the first selected node. So
            // a multi-selection is always either several groups or several users of one group,
            // which the remove logic relies on when it reads only Selection[0].ParentNode.
            if (Control.ModifierKeys == Keys.Shift || Control.ModifierKeys == Keys.Control)
            {
                // Example: Selection[0] is a member of group A and the user Ctrl-clicks a member
                // of group B. The parents differ, so focus is refused. Two groups both have a null
                // ParentNode, so they compare equal and may be selected together.
                if (this.treeList1.Selection.Count > 0 && this.treeList1.Selection[0].ParentNode != e.Node.ParentNode)
                {
                    // Refusing focus leaves focus and selection as they were, so the stray node is
                    // never added.
                    e.CanFocus = false;
                }
            }
        }

        /// <summary>
        /// Handles edits of both columns of a group row. simpleButtonCopy_Click also calls it
        /// directly to save a new copy.
        /// </summary>
        private void TreeList1_CellValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
        {
            // only user changes and paste operations
            if (e.ChangedByUser || m_CopySecurityGroupId.Equals(Guid.Empty) == false)
            {
                // Only group rows reach this point, because the tree is editable only while a
                // group is selected.
                if (e.Column == this.treeListColumnName)
                {
                    // empty name = remove item
                    if (string.IsNullOrEmpty(e.Value as string))
                    {
                        // An emptied name drops the node only when the node's stored Name is also
                        // empty. Otherwise the group keeps its saved name and nothing is written.
                        if (string.IsNullOrEmpty(e.Node.GetValue("Name") as string))
                        {
                            // new items
                            this.treeList1.DeleteNode(e.Node);
                        }
                        return;
                    }

                    // Node tags are SecurityGroup for top-level nodes only, and editing is
                    // switched off for every other selection, so the cast holds here.
                    SecurityGroup securityGroup = (SecurityGroup)e.Node.Tag;
                    // Kept so the SecurityGroup object in the Tag can be put back when the new
                    // name clashes.
                    string previousGroupname = securityGroup.Groupname;
                    // The Tag object is changed before the check, so the loop below compares the
                    // new name against the stored groups.
                    securityGroup.Groupname = (string)e.Value;

                    // check existing groups = groupname must be unique
                    foreach (SecurityGroup sg in DataAccessor.SecurityGroupGetAll())
                    {
                        // Names are compared with ==, so the check is case-sensitive and exact. It
                        // runs against the stored groups and skips the group itself by GroupId, so
                        // saving an unchanged name is not a conflict. A duplicate name is never
                        // saved.
                        if (sg.GroupId != securityGroup.GroupId && sg.Groupname == securityGroup.Groupname)
                        {
                            // Shown with this form as owner, so the warning stays modal to the
                            // dialog.
                            XtraMessageBox.Show(this, Properties.Resources.DialogSecurityGroups_GroupNameAlreadyExists, CloudAdminResources.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            securityGroup.Groupname = previousGroupname;
                            // Clears the copy marker here as well, so a rejected copy name leaves
                            // no pending copy behind.
                            m_CopySecurityGroupId = Guid.Empty;
                            return;
                        }
                    }

                    // always create new id
                    if (securityGroup.GroupId == Guid.Empty)
                    {
                        // Existing groups keep their id. A new or copied group gets its id here,
                        // before the save, so the assignments copied below point to the id that
                        // was just stored.
                        securityGroup.GroupId = Guid.NewGuid();
                    }

                    //	save	
                    DataAccessor.SecurityGroupSet(securityGroup);

                    // on copy also copy assignments
                    if (!m_CopySecurityGroupId.Equals(Guid.Empty))
                    {
                        // set assignments
                        SecurityGroupAssignments globalSecurityGroupAssignments = new SecurityGroupAssignments();
                        // Example: copying group S into the new group N reads S's idents for the
                        // global base item and writes them back under N's new GroupId.
                        globalSecurityGroupAssignments.GroupId = securityGroup.GroupId;
                        globalSecurityGroupAssignments.SecurityIdents = DataAccessor.SecurityAssignmentsGroupItemGet(m_CopySecurityGroupId, DataAccessor.GlobalSecurityBaseItem);
                        globalSecurityGroupAssignments.ItemId = Guid.Empty;
                        DataAccessor.SecurityIdentsOfGroupSet(DataAccessor.GlobalSecurityBaseItem, globalSecurityGroupAssignments);

                        SecurityGroupAssignments globalSettingsSecurityGroupAssignments = new SecurityGroupAssignments();
                        globalSettingsSecurityGroupAssignments.GroupId = securityGroup.GroupId;
                        globalSettingsSecurityGroupAssignments.SecurityIdents = DataAccessor.SecurityAssignmentsGroupItemGet(m_CopySecurityGroupId, DataAccessor.GlobalSettingsBaseItem);
                        globalSettingsSecurityGroupAssignments.ItemId = ConfigDataAccessor.SettingsId;
                        DataAccessor.SecurityIdentsOfGroupSet(DataAccessor.GlobalSettingsBaseItem, globalSettingsSecurityGroupAssignments);
                    }
                }
                else if (e.Column == this.treeListColumnDescription)
                {
                    // Description edits have no uniqueness or emptiness check. An empty
                    // description is saved as entered.
                    SecurityGroup securityGroup = (SecurityGroup)e.Node.Tag;
                    securityGroup.Description = (string)e.Value;

                    //	save	
                    DataAccessor.SecurityGroupSet(securityGroup);
                }
            }

            // Cleared after every change, whether or not it was saved, so a later ordinary edit
            // never copies assignments.
            m_CopySecurityGroupId = Guid.Empty;
        }

        /// <summary>
        /// Sets the enabled state of every button and menu entry from the selection. One group
        /// enables everything. Several groups enable nothing. Users of one group enable only
        /// Remove. Anything else disables all of them.
        /// </summary>
        private void TreeList1_SelectionChanged(object sender, EventArgs e)
        {
            // Stays false for several selected groups and for any tag that is neither a group nor
            // a member. The block below then disables everything.
            bool validSelection = false;
            if (this.treeList1.Selection != null && this.treeList1.Selection.Count > 0)
            {
                // Only Selection[0] is inspected. TreeList1_BeforeFocusNode keeps every selected
                // node under the same parent, so the first node tells the kind of the whole
                // selection.
                if (this.treeList1.Selection[0].Tag is SecurityGroup)
                {
                    // not on multiselect
                    if (this.treeList1.Selection.Count > 1)
                        validSelection = false;
                    else
                    {
                        // One group: every add entry, Rename, Remove, Details, Items and Copy are
                        // enabled. The built-in check further down may disable Remove and Rename
                        // again.
                        barButtonItemADUser.Enabled = true;
                        this.menuItemAddActiveDirectory.Enabled = true;
                        barButtonItemLocalUser.Enabled = true;
                        this.menuItemAddLocalUser.Enabled = true;
                        barButtonItemInternalUser.Enabled = true;
                        this.menuItemAddInternalUser.Enabled = true;
                        barButtonItemEntraIDUser.Enabled = true;
                        this.menuItemAddEntraId.Enabled = true;
                        simpleButtonRename.Enabled = true;
                        this.menuItemRename.Enabled = true;
                        this.menuItemRemove.Enabled = true;
                        this.simpleButtonRemove.Enabled = true;
                        this.menuItemDetails.Enabled = true;
                        this.simpleButtonDetails.Enabled = true;
                        this.simpleButtonAssignedItems.Enabled = true;
                        this.simpleButtonCopy.Enabled = true;
                        this.menuItemCopy.Enabled = true;
                        validSelection = true;
                    }
                }
                else if (this.treeList1.Selection[0].Tag is SecurityGroupUsers)
                {
                    // Members: no additions, renaming, copying or details are possible, only
                    // removal, which works on every selected member of the one group.
                    barButtonItemADUser.Enabled = false;
                    this.menuItemAddActiveDirectory.Enabled = false;
                    barButtonItemLocalUser.Enabled = false;
                    this.menuItemAddLocalUser.Enabled = false;
                    barButtonItemInternalUser.Enabled = false;
                    this.menuItemAddInternalUser.Enabled = false;
                    barButtonItemEntraIDUser.Enabled = false;
                    this.menuItemAddEntraId.Enabled = false;
                    this.simpleButtonRemove.Enabled = true;
                    this.menuItemRemove.Enabled = true;
                    this.simpleButtonDetails.Enabled = false;
                    simpleButtonRename.Enabled = false;
                    this.menuItemRename.Enabled = false;
                    this.menuItemDetails.Enabled = false;
                    this.simpleButtonAssignedItems.Enabled = false;
                    this.simpleButtonCopy.Enabled = false;
                    this.menuItemCopy.Enabled = false;

                    validSelection = true;
                }
            }

            // Used both for an empty selection and for several selected groups. dropDownButtonAdd
            // is not touched, and the Add Group entries stay enabled, so a new group can always be
            // created.
            if (!validSelection)
            {
                this.simpleButtonDetails.Enabled = false;
                this.simpleButtonAssignedItems.Enabled = false;
                this.simpleButtonRemove.Enabled = false;
                this.menuItemRemove.Enabled = false;
                this.menuItemDetails.Enabled = false;
                barButtonItemADUser.Enabled = false;
                this.menuItemAddActiveDirectory.Enabled = false;
                barButtonItemLocalUser.Enabled = false;
                this.menuItemAddLocalUser.Enabled = false;
                barButtonItemInternalUser.Enabled = false;
                this.menuItemAddInternalUser.Enabled = false;
                barButtonItemEntraIDUser.Enabled = false;
                this.menuItemAddEntraId.Enabled = false;
                this.simpleButtonCopy.Enabled = false;
                this.menuItemCopy.Enabled = false;
                this.simpleButtonRename.Enabled = false;
                this.menuItemRename.Enabled = false;
            }

            // Runs after the general block and overrides it. A built-in group cannot be renamed,
            // edited or removed, but members can still be added and its details viewed.
            if (this.treeList1.Selection != null && this.treeList1.Selection.Count > 0 && this.treeList1.Selection[0].Tag is SecurityGroup)
            {
                // only one selcection on builtin group is possible
                bool builtInGroup = ((SecurityGroup)this.treeList1.Selection[0].Tag).BuiltInGroup;
                // Only reached with one group selected. When several groups are selected, Remove
                // and Rename were already disabled above, and this block changes only Editable.
                if (builtInGroup)
                {
                    // Turning off editing also blocks the Description cell of a built-in group.
                    this.treeList1.OptionsBehavior.Editable = false;
                    this.simpleButtonRemove.Enabled = false;
                    simpleButtonRename.Enabled = false;
                    this.menuItemRemove.Enabled = false;
                    this.menuItemRename.Enabled = false;
                }
                else
                {
                    // A non-built-in group becomes editable in both columns. EditorShowMode is
                    // Click in the designer, so a click on the focused cell opens the editor.
                    this.treeList1.OptionsBehavior.Editable = true;
                    this.simpleButtonRemove.Enabled = true;
                    simpleButtonRename.Enabled = true;
                    this.menuItemRemove.Enabled = true;
                    this.menuItemRename.Enabled = true;
                }
            }
            else
            {
                // Cells are editable only while a group is selected, so member names are never
                // edited in place.
                this.treeList1.OptionsBehavior.Editable = false;
            }
        }
        #endregion TreeControl

        #region TreeList
        /// <summary>
        /// Sets display and search options in code, then applies any stored layout over them.
        /// </summary>
        private void InitTreeList()
        {
            this.treeList1.OptionsView.ShowIndicator = false;
            this.treeList1.OptionsView.ShowTreeLines = DevExpress.Utils.DefaultBoolean.True;
            this.treeList1.OptionsView.ShowVertLines = false;
            this.treeList1.OptionsView.ShowHorzLines = false;
            this.treeList1.OptionsFind.AllowIncrementalSearch = true;
            this.treeList1.ViewStyle = DevExpress.XtraTreeList.TreeListViewStyle.TreeView;
            // Restores the stored column layout; SecurityGroupsAdministration_FormClosing saves it
            // under the same id.
            LayoutSaveHelper.RestoreTreeListLayout(treeList1, LayoutSaveHelper.LayoutControlIds.SecurityGroups);
        }

        /// <summary>
        /// Saves the column layout under the SecurityGroups id that InitTreeList reads when the
        /// form is next opened.
        /// </summary>
        private void SecurityGroupsAdministration_FormClosing(object sender, FormClosingEventArgs e)
        {
            LayoutSaveHelper.SaveTreeListLayout(this.treeList1, LayoutSaveHelper.LayoutControlIds.SecurityGroups);
        }
        #endregion TreeList

        #region Help
        /// <summary>
        /// F1 forwards with null arguments. The null check in the called method then skips setting
        /// Cancel.
        /// </summary>
        void DialogSecurityGroups_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            DialogSecurityGroups_HelpButtonClicked(null, null);
        }

        void DialogSecurityGroups_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Opens the help topic for security groups. The form stays open while the topic is
            // shown.
            HelpFileCaller.OpenHelpTopic(CloudAdminCommon.Helper.HelpTopicIds.HTMLHelp_SecurityGroups);

            // e is null when this is called from HelpRequested. Cancelling the help-button event
            // keeps the form from entering what's-this mode after the topic opens.
            if (e != null)
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region LoadData
        /// <summary>
        /// Builds the whole tree once, in the order given by SecurityGroup's own comparison used by
        /// List.Sort.
        /// </summary>
        private void LoadData()
        {
            // Groups are sorted once at load. Groups added or copied later are appended at the end
            // until the dialog is reopened.
            List<SecurityGroup> listGroups = DataAccessor.SecurityGroupGetAll();
            // always sort group names
            listGroups.Sort();

            // Each group node receives its member nodes straight away inside CreateTreeNodeGroup.
            foreach (SecurityGroup group in listGroups)
            {
                CreateTreeNodeGroup(group);
            }

            // Called with null arguments only to set the initial enabled state of buttons and menu
            // entries.
            this.TreeList1_SelectionChanged(null, null);
        }

        /// <summary>
        /// Adds a top-level node for the group and its stored members, and returns the node. The
        /// add and copy actions focus that returned node.
        /// </summary>
        private TreeListNode CreateTreeNodeGroup(SecurityGroup group)
        {
            // The array order must match the column order, Name then Description. GetValue("Name")
            // and GetValue("Description") read these values back later.
            TreeListNode groupNode = this.treeList1.Nodes.Add(new object[] { group.Groupname, group.Description });
            if (group.BuiltInGroup == true)
                groupNode.ImageIndex = 0;
            else
                groupNode.ImageIndex = 1;
            // Using the same index for the selected image keeps the icon unchanged while the node
            // is selected.
            groupNode.SelectImageIndex = groupNode.ImageIndex;
            groupNode.Tag = group;

            // A group without members may carry a null list, so it gets no child nodes.
            if (group.GroupUsers != null)
            {
                foreach (SecurityGroupUsers user in group.GroupUsers)
                {
                    // Members loaded from the store are only shown, not written back.
                    CreateTreeNodeUser(groupNode, user, false);
                }
            }

            return groupNode;
        }

        /// <summary>
        /// Adds a member node under a group and, when addToDatabase is true, stores it. Returns
        /// false without a node or a store write when an equal member already sits under that
        /// group.
        /// </summary>
        private bool CreateTreeNodeUser(TreeListNode parentNode, SecurityGroupUsers user, bool addToDatabase)
        {
            // The member is bound to the parent group's id before the duplicate check and the
            // save, so callers need not set GroupId.
            user.GroupId = ((SecurityGroup)parentNode.Tag).GroupId;

            // Only this group's children are checked, so the same account may belong to several
            // groups. Equality follows SecurityGroupUsers.Equals, and that comparison now includes
            // the GroupId just set.
            foreach (TreeListNode node in parentNode.Nodes)
            {
                // The cast holds because CreateTreeNodeUser is the only place in this file that
                // adds child nodes, and each one is tagged with a SecurityGroupUsers.
                if (((SecurityGroupUsers)node.Tag).Equals(user))
                {
                    // Every caller in this file ignores the result, so a duplicate pick is dropped
                    // without a message and nothing is stored.
                    return false;
                }
            }

            // Shown as Domain\Username when a domain is set, for example "CORP" and "jdoe" give
            // "CORP\jdoe", and as the bare name otherwise.
            TreeListNode userNode = parentNode.Nodes.Add(new object[] { string.IsNullOrEmpty(user.Domain) ? user.Username : user.Domain + "\\" + user.Username });
            // Indexes follow the order LoadResources gives the images. For example, an
            // EntraIdGroup member gets index 6, the seventh image added there.
            if (user.UserType == SecurityGroupUserTypes.ActiveDirectory)
                userNode.ImageIndex = 2;
            else if (user.UserType == SecurityGroupUserTypes.LocalAccount)
                userNode.ImageIndex = 3;
            else if (user.UserType == SecurityGroupUserTypes.InternalUsername)
                userNode.ImageIndex = 4;
            else if (user.UserType == SecurityGroupUserTypes.EntraIdUser)
                userNode.ImageIndex = 5;
            else if (user.UserType == SecurityGroupUserTypes.EntraIdGroup)
                userNode.ImageIndex = 6;
            // A member type not listed above keeps the node's default image index.
            userNode.SelectImageIndex = userNode.ImageIndex;
            userNode.Tag = user;
            // Expands the group so a newly added member is visible at once.
            userNode.ParentNode.Expand(false);

            // False only while LoadData builds the tree from the store, so loading never writes
            // back.
            if (addToDatabase)
            {
                DataAccessor.SecurityGroupUsersAdd(user);
            }

            // True means a node was added and, for interactive adds, the member was handed to the
            // store.
            return true;
        }
        #endregion LoadData

        #region Bar/Menu Events
        /// <summary>
        /// Adds cloud directory users and groups picked in DialogEntraIDSelectUsers to the focused
        /// group. It is enabled only while one group is selected.
        /// </summary>
        private void BarButtonItemEntraIDUser_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Read again on each click, so settings changed elsewhere take effect without
            // reopening this dialog.
            CloudAdminCommon.DataObjects.EntraIdSettings entraIdSettings = ConfigDataAccessor.EntraIdSettings;
            // Cloud lookups need the client id and tenant id of the app registration. Without
            // either one the dialog is not opened.
            if (entraIdSettings == null || entraIdSettings.AppSettings == null || string.IsNullOrEmpty(entraIdSettings.AppSettings.ClientId) || string.IsNullOrEmpty(entraIdSettings.AppSettings.TenantId))
            {
                XtraMessageBox.Show(this, Properties.Resources.EntraIdSettings_NotSet, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The picker is disposed when the block ends, after its SelectedEntries have been
            // read.
            using (DialogEntraIDSelectUsers dlg = new DialogEntraIDSelectUsers())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The focused node is the target group. The add entries are enabled only while
                    // exactly one group is selected, so it is a group node.
                    TreeListNode groupNode = this.treeList1.FocusedNode;

                    // SelectedEntries holds untyped objects, so each entry is sorted by its
                    // runtime type.
                    foreach (object entry in dlg.SelectedEntries)
                    {
                        if (entry is Microsoft.Graph.Models.User)
                        {
                            SecurityGroupUsers securityGroupUser = new SecurityGroupUsers();
                            securityGroupUser.UserType = SecurityGroupUserTypes.EntraIdUser;
                            // Cloud users are stored by user principal name, with the directory
                            // object id in SID. Cloud groups use the display name and object id.
                            // Other entry types are skipped.
                            securityGroupUser.Username = ((Microsoft.Graph.Models.User)entry).UserPrincipalName;
                            securityGroupUser.SID = ((Microsoft.Graph.Models.User)entry).Id;

                            // Entries that are already members of this group are skipped inside
                            // CreateTreeNodeUser.
                            CreateTreeNodeUser(groupNode, securityGroupUser, true);
                        }
                        else if (entry is Microsoft.Graph.Models.Group)
                        {
                            SecurityGroupUsers securityGroupUser = new SecurityGroupUsers();
                            securityGroupUser.UserType = SecurityGroupUserTypes.EntraIdGroup;
                            securityGroupUser.Username = ((Microsoft.Graph.Models.Group)entry).DisplayName;
                            securityGroupUser.SID = ((Microsoft.Graph.Models.Group)entry).Id;

                            CreateTreeNodeUser(groupNode, securityGroupUser, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The same dialog class serves local and internal accounts. This handler passes true and
        /// reads AccountInfo, while the internal-user handler passes false and reads only Username.
        /// </summary>
        private void BarButtonItemLocalUser_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (DialogLocalAccountInfo dialogLocalAccountInfo = new DialogLocalAccountInfo(true))
            {
                if (dialogLocalAccountInfo.ShowDialog(this) == DialogResult.OK)
                {
                    // The display name, domain and SID all come from this one object. The node
                    // later shows Domain\DisplayName when a domain is set.
                    AccountInfo newItem = dialogLocalAccountInfo.AccountInfo;

                    // A null AccountInfo after OK means the entered account could not be parsed,
                    // and nothing is added.
                    if (newItem == null)
                    {
                        XtraMessageBox.Show(this, Properties.Resources.DialogAuthorization_LocalAccountInfo_WrongFormat, CloudAdminResources.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        SecurityGroupUsers securityGroupUser = new SecurityGroupUsers();
                        securityGroupUser.UserType = SecurityGroupUserTypes.LocalAccount;
                        securityGroupUser.Username = newItem.DisplayName;
                        securityGroupUser.Domain = newItem.Domain;
                        securityGroupUser.SID = newItem.Sid;

                        // FocusedNode is the target group, because this action is enabled only
                        // while exactly one group is selected.
                        CreateTreeNodeUser(this.treeList1.FocusedNode, securityGroupUser, true);
                    }

                    // cancel eventually present edit mode
                    treeList1.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Adds a plain name with no domain or SID, so the node shows the bare name and gets image
        /// index 4.
        /// </summary>
        private void BarButtonItemInternalUser_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (DialogLocalAccountInfo dialogLocalAccountInfo = new DialogLocalAccountInfo(false))
            {
                if (dialogLocalAccountInfo.ShowDialog(this) == DialogResult.OK)
                {
                    SecurityGroupUsers securityGroupUser = new SecurityGroupUsers();
                    securityGroupUser.UserType = SecurityGroupUserTypes.InternalUsername;
                    // The name is taken from the dialog as entered. No check is done here, apart
                    // from the duplicate test in CreateTreeNodeUser.
                    securityGroupUser.Username = dialogLocalAccountInfo.Username;

                    CreateTreeNodeUser(this.treeList1.FocusedNode, securityGroupUser, true);

                    // cancel eventually present edit mode
                    treeList1.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Adds the directory users and groups picked in DialogUsersAndGroups to the focused group,
        /// each as an ActiveDirectory member.
        /// </summary>
        private void BarButtonItemADUser_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The wait cursor covers the directory browser's startup. The finally block restores
            // it even if the browser throws.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Browses the domain and lists both users and groups. The second argument is
                // passed through as it stands.
                using (DialogUsersAndGroups dialogADBrowse = new DialogUsersAndGroups(ADBrowseType.Domain, true, SecurityObjectDisplayType.UsersAndGroups))
                {
                    if (dialogADBrowse.ShowDialog(this) == DialogResult.OK)
                    {
                        // With an OK but no picked items, nothing is added and the selection is
                        // left as it was.
                        if (dialogADBrowse.ListViewSelectedItems.Items.Count > 0)
                        {
                            // Read once before the loop, so every picked item goes under the same
                            // group node.
                            TreeListNode groupNode = this.treeList1.FocusedNode;

                            foreach (SecurityListViewItem item in dialogADBrowse.ListViewSelectedItems.Items)
                            {
                                SecurityGroupUsers securityGroupUser = new SecurityGroupUsers();
                                securityGroupUser.UserType = SecurityGroupUserTypes.ActiveDirectory;
                                // The name, domain and SID come from each list entry, so the node
                                // shows Domain\Name when a domain is present.
                                securityGroupUser.Username = item.DisplayName;
                                securityGroupUser.Domain = item.Domain;
                                securityGroupUser.SID = item.Sid;

                                CreateTreeNodeUser(groupNode, securityGroupUser, true);
                            }

                            // cancel eventually present edit mode
                            treeList1.ClearSelection();
                        }
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Creates an unsaved group row and opens its name editor. Storing happens later, in
        /// TreeList1_CellValueChanged.
        /// </summary>
        private void BarButtonItemSecurityGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SecurityGroup newItem = new SecurityGroup();
            // A new group has no id and is not stored yet. It is saved, and given an id, only when
            // the user commits a name in the editor opened below, which runs the uniqueness check.
            newItem.GroupId = Guid.Empty;
            // The default name comes from resources. Committing it while another stored group
            // already has that name brings up the duplicate warning.
            newItem.Groupname = Properties.Resources.DialogSecurityGroups_NewGroupName;
            newItem.Description = string.Empty;


            // The node is added at the end of the tree, after the sorted groups loaded earlier.
            TreeListNode newNode = CreateTreeNodeGroup(newItem);
            this.treeList1.Selection.Clear();
            this.treeList1.Selection.Add(newNode);
            this.treeList1.FocusedNode = newNode;
            this.treeList1.FocusedColumn = treeListColumnName;
            // ShowEditor works on the focused node and column, so selection, focus and column must
            // be set before this call.
            this.treeList1.ShowEditor();
        }

        /// <summary>
        /// Reads Selection[0] without a count check. It is reached only while Remove is enabled,
        /// which needs a non-empty selection.
        /// </summary>
        private void simpleButtonRemove_Click(object sender, EventArgs e)
        {
            // A group is removed only when it is the single selected node, because several
            // selected groups keep Remove disabled.
            if (this.treeList1.Selection[0].Tag is SecurityGroup)
            {
                SecurityGroup group = (SecurityGroup)this.treeList1.Selection[0].Tag;

                // The group is removed from the store first and its node only after, so the tree
                // never shows a group as removed while it is still stored.
                if (XtraMessageBox.Show(this, string.Format(Properties.Resources.DialogSecurityGroups_DeleteGroup, group.Groupname), "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // Removes the group by id. What happens to its members and assignments in the
                    // store is up to DataAccessor.
                    DataAccessor.SecurityGroupRemove(group.GroupId);
                    // Removing the node also removes its member nodes from the tree.
                    this.treeList1.Selection[0].Remove();
                }
            }
            else if (this.treeList1.Selection[0].Tag is SecurityGroupUsers)
            {
                // check builtin group restrictions

                if (((SecurityGroup)this.treeList1.Selection[0].ParentNode.Tag).BuiltInGroup == true &&
                    this.treeList1.Selection[0].ParentNode.Nodes.Count == this.treeList1.Selection.Count)
                {
                    XtraMessageBox.Show(this, Properties.Resources.DialogSecurityGroups_DeleteLastGroupUser, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // One confirmation covers every selected member of the group.
                if (XtraMessageBox.Show(this, Properties.Resources.DialogSecurityGroups_DeleteGroupUser, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // we remove items and cannot iterate over the changing selection
                    List<TreeListNode> removedNodes = new List<TreeListNode>();
                    // A member that fails to be removed from the store is skipped and keeps its
                    // node, so the tree still matches the store.
                    foreach (TreeListNode item in this.treeList1.Selection)
                    {
                        // Every selected node is a member here, because multi-selection stays
                        // among siblings of a member node.
                        SecurityGroupUsers securityGroupUsers = (SecurityGroupUsers)item.Tag;
                        try
                        {
                            DataAccessor.SecurityGroupUsersRemove(securityGroupUsers);
                            removedNodes.Add(item);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // don't remove in the loop - invalidates the selection
                    foreach (TreeListNode item in removedNodes)
                    {
                        item.Remove();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the global assignments of the selected group, identified by its id and shown with
        /// its name. The dialog is shown without an owner.
        /// </summary>
        private void simpleButtonDetails_Click(object sender, EventArgs e)
        {
            if (this.treeList1.Selection[0].Tag is SecurityGroup)
            {
                SecurityGroup securityGroup = (SecurityGroup)this.treeList1.Selection[0].Tag;

                using (SecurityGlobalAssignments detailsDialog = new SecurityGlobalAssignments(securityGroup.GroupId, securityGroup.Groupname))
                {
                    detailsDialog.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Creates an unsaved copy of the focused group, then saves it through
        /// TreeList1_CellValueChanged with m_CopySecurityGroupId set, so the source's global
        /// assignments come along.
        /// </summary>
        private void simpleButtonCopy_Click(object sender, EventArgs e)
        {
            SecurityGroup newItem = new SecurityGroup();
            newItem.GroupId = Guid.Empty;
            // The copy is named after the focused node with "(Copy)" appended and no space, so
            // "Admins" becomes "Admins(Copy)". Copying the same group twice hits the uniqueness
            // check.
            newItem.Groupname = (string)this.treeList1.FocusedNode.GetValue("Name") + "(Copy)";
            // The description is read from the focused node's cell and copied unchanged.
            newItem.Description = (string)this.treeList1.FocusedNode.GetValue("Description");

            // Copy is enabled only for a single selected group, so this test normally holds and
            // the copy marker gets set.
            if (this.treeList1.Selection[0].Tag is SecurityGroup)
            {
                SecurityGroup securityGroup = (SecurityGroup)this.treeList1.Selection[0].Tag;
                // Must be set before the call below, because TreeList1_CellValueChanged reads it
                // to decide whether to copy assignments.
                m_CopySecurityGroupId = securityGroup.GroupId;
            }

            // The copy node has no members, because the new SecurityGroup gets none assigned here.
            TreeListNode newNode = CreateTreeNodeGroup(newItem);
            // The new node must be focused before the call below, which reads FocusedNode as the
            // node that changed.
            this.treeList1.FocusedNode = newNode;
            // Raising the change by hand saves the copy right away, under the generated name, with
            // its new id and copied assignments.
            TreeList1_CellValueChanged(null, new DevExpress.XtraTreeList.CellValueChangedEventArgs(treeListColumnName, this.treeList1.FocusedNode, newItem.Groupname, true));
            // Leaves the editor open on the saved copy so it can be renamed at once.
            this.treeList1.ShowEditor();
        }

        /// <summary>
        /// The designer also sets this button as CancelButton with a Cancel result, so Escape
        /// closes the form the same way.
        /// </summary>
        private void simpleButtonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The context-menu handlers below pass null arguments to the button or bar-item handlers,
        /// none of which read sender or e.
        /// </summary>
        private void MenuItemAddGroup_Click(object sender, EventArgs e)
        {
            this.BarButtonItemSecurityGroup_ItemClick(null, null);
        }

        private void MenuItemAddActiveDirectory_Click(object sender, EventArgs e)
        {
            this.BarButtonItemADUser_ItemClick(null, null);
        }

        private void MenuItemAddLocalUser_Click(object sender, EventArgs e)
        {
            this.BarButtonItemLocalUser_ItemClick(null, null);
        }

        private void MenuItemAddEntraId_Click(object sender, EventArgs e)
        {
            this.BarButtonItemEntraIDUser_ItemClick(null, null);
        }

        private void MenuItemAddInternalUser_Click(object sender, EventArgs e)
        {
            this.BarButtonItemInternalUser_ItemClick(null, null);
        }

        /// <summary>
        /// Opens the item-level assignments of the selected group, with this form as owner.
        /// </summary>
        private void simpleButtonAssignedItems_Click(object sender, EventArgs e)
        {
            if (this.treeList1.Selection[0].Tag is SecurityGroup)
            {
                SecurityGroup securityGroup = (SecurityGroup)this.treeList1.Selection[0].Tag;

                using (SecurityGroupItemAssignments assignmentsDialog = new SecurityGroupItemAssignments(securityGroup.GroupId))
                {
                    assignmentsDialog.ShowDialog(this);
                }
            }
        }

        private void MenuItemDetails_Click(object sender, EventArgs e)
        {
            this.simpleButtonDetails_Click(null, null);
        }

        private void MenuItemRename_Click(object sender, EventArgs e)
        {
            this.simpleButtonRename_Click(null, null);
        }

        private void MenuItemCopy_Click(object sender, EventArgs e)
        {
            this.simpleButtonCopy_Click(null, null);
        }

        private void MenuItemRemove_Click(object sender, EventArgs e)
        {
            this.simpleButtonRemove_Click(null, null);
        }

        /// <summary>
        /// Shared by the button, the context menu and F2, each of which calls it only while Rename
        /// is enabled.
        /// </summary>
        private void simpleButtonRename_Click(object sender, EventArgs e)
        {
            // Edits the focused cell. Cells are editable only while one non-built-in group is
            // selected.
            this.treeList1.ShowEditor();
        }

        /// <summary>
        /// Opens popupMenu1 on a click on the main part of the button too, not only on its arrow.
        /// </summary>
        private void dropDownButtonAdd_Click(object sender, EventArgs e)
        {
            this.dropDownButtonAdd.ShowDropDown();
        }
        #endregion Bar/Menu Events

        #region Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the popup menu, bar manager and image collection
            // added to it. The context menu and tree are not registered in it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Texts set here are replaced in LoadResources. Button clicks are hooked
        /// here, while tree and bar-item events are hooked in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.simpleButtonAssignedItems = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRename = new DevExpress.XtraEditors.SimpleButton();
            this.dropDownButtonAdd = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemSecurityGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemADUser = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemInternalUser = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLocalUser = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEntraIDUser = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.simpleButtonRemove = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDetails = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCopy = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.svgImageCollection1 = new DevExpress.Utils.SvgImageCollection(this.components);
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.simpleButtonAssignedItems);
            this.panelButtons.Controls.Add(this.simpleButtonRename);
            this.panelButtons.Controls.Add(this.dropDownButtonAdd);
            this.panelButtons.Controls.Add(this.simpleButtonRemove);
            this.panelButtons.Controls.Add(this.simpleButtonDetails);
            this.panelButtons.Controls.Add(this.simpleButtonCopy);
            this.panelButtons.Controls.Add(this.simpleButtonClose);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(10, 376);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(694, 35);
            this.panelButtons.TabIndex = 1;
            // 
            // simpleButtonAssignedItems
            // 
            this.simpleButtonAssignedItems.Location = new System.Drawing.Point(278, 9);
            this.simpleButtonAssignedItems.Name = "simpleButtonAssignedItems";
            this.simpleButtonAssignedItems.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonAssignedItems.TabIndex = 6;
            this.simpleButtonAssignedItems.Text = "Items";
            this.simpleButtonAssignedItems.Click += new System.EventHandler(this.simpleButtonAssignedItems_Click);
            // 
            // simpleButtonRename
            // 
            this.simpleButtonRename.Location = new System.Drawing.Point(440, 9);
            this.simpleButtonRename.Name = "simpleButtonRename";
            this.simpleButtonRename.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonRename.TabIndex = 5;
            this.simpleButtonRename.Text = "Rename";
            this.simpleButtonRename.Click += new System.EventHandler(this.simpleButtonRename_Click);
            // 
            // dropDownButtonAdd
            // 
            this.dropDownButtonAdd.DropDownControl = this.popupMenu1;
            this.dropDownButtonAdd.Location = new System.Drawing.Point(0, 9);
            this.dropDownButtonAdd.Name = "dropDownButtonAdd";
            this.dropDownButtonAdd.Size = new System.Drawing.Size(110, 23);
            this.dropDownButtonAdd.TabIndex = 0;
            this.dropDownButtonAdd.Text = "Add";
            this.dropDownButtonAdd.Click += new System.EventHandler(this.dropDownButtonAdd_Click);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSecurityGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemADUser, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEntraIDUser),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemInternalUser),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLocalUser)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // barButtonItemSecurityGroup
            // 
            this.barButtonItemSecurityGroup.Caption = "Security Group";
            this.barButtonItemSecurityGroup.Id = 0;
            this.barButtonItemSecurityGroup.Name = "barButtonItemSecurityGroup";
            // 
            // barButtonItemADUser
            // 
            this.barButtonItemADUser.Caption = "AD User";
            this.barButtonItemADUser.Id = 1;
            this.barButtonItemADUser.Name = "barButtonItemADUser";
            // 
            // barButtonItemInternalUser
            // 
            this.barButtonItemInternalUser.Caption = "Internal User";
            this.barButtonItemInternalUser.Id = 3;
            this.barButtonItemInternalUser.Name = "barButtonItemInternalUser";
            // 
            // barButtonItemLocalUser
            // 
            this.barButtonItemLocalUser.Caption = "Local User";
            this.barButtonItemLocalUser.Id = 2;
            this.barButtonItemLocalUser.Name = "barButtonItemLocalUser";
            // 
            // barButtonItemEntraIDUser
            // 
            this.barButtonItemEntraIDUser.Caption = "EntraID User";
            this.barButtonItemEntraIDUser.Id = 4;
            this.barButtonItemEntraIDUser.Name = "barButtonItemEntraIDUser";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemSecurityGroup,
            this.barButtonItemADUser,
            this.barButtonItemLocalUser,
            this.barButtonItemInternalUser,
            this.barButtonItemEntraIDUser});
            this.barManager1.MaxItemId = 5;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(10, 10);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(694, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(10, 411);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(694, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(10, 10);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 401);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(704, 10);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 401);
            // 
            // simpleButtonRemove
            // 
            this.simpleButtonRemove.Location = new System.Drawing.Point(116, 9);
            this.simpleButtonRemove.Name = "simpleButtonRemove";
            this.simpleButtonRemove.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonRemove.TabIndex = 1;
            this.simpleButtonRemove.Text = "Remove";
            this.simpleButtonRemove.Click += new System.EventHandler(this.simpleButtonRemove_Click);
            // 
            // simpleButtonDetails
            // 
            this.simpleButtonDetails.Location = new System.Drawing.Point(197, 9);
            this.simpleButtonDetails.Name = "simpleButtonDetails";
            this.simpleButtonDetails.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonDetails.TabIndex = 2;
            this.simpleButtonDetails.Text = "Details";
            this.simpleButtonDetails.Click += new System.EventHandler(this.simpleButtonDetails_Click);
            // 
            // simpleButtonCopy
            // 
            this.simpleButtonCopy.Location = new System.Drawing.Point(359, 9);
            this.simpleButtonCopy.Name = "simpleButtonCopy";
            this.simpleButtonCopy.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonCopy.TabIndex = 3;
            this.simpleButtonCopy.Text = "Copy";
            this.simpleButtonCopy.Click += new System.EventHandler(this.simpleButtonCopy_Click);
            // 
            // simpleButtonClose
            // 
            this.simpleButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonClose.Location = new System.Drawing.Point(616, 9);
            this.simpleButtonClose.Name = "simpleButtonClose";
            this.simpleButtonClose.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonClose.TabIndex = 4;
            this.simpleButtonClose.Text = "Close";
            this.simpleButtonClose.Click += new System.EventHandler(this.simpleButtonClose_Click);
            // 
            // treeList1
            // 
            this.treeList1.Appearance.HeaderPanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.treeList1.Appearance.HeaderPanel.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.treeList1.Appearance.HeaderPanel.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.ControlText;
            this.treeList1.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.treeList1.Appearance.HeaderPanel.Options.UseFont = true;
            this.treeList1.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnName,
            this.treeListColumnDescription});
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Location = new System.Drawing.Point(10, 10);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.Click;
            this.treeList1.OptionsBehavior.PopulateServiceColumns = true;
            this.treeList1.OptionsEditForm.ShowOnEnterKey = DevExpress.Utils.DefaultBoolean.True;
            this.treeList1.OptionsEditForm.ShowOnF2Key = DevExpress.Utils.DefaultBoolean.True;
            this.treeList1.OptionsFind.ShowFindButton = false;
            this.treeList1.OptionsMenu.EnableFooterMenu = false;
            this.treeList1.OptionsMenu.ShowAddNodeItems = DevExpress.Utils.DefaultBoolean.False;
            this.treeList1.OptionsMenu.ShowExpandCollapseItems = false;
            this.treeList1.OptionsNavigation.AutoFocusNewNode = true;
            this.treeList1.OptionsSelection.MultiSelect = true;
            this.treeList1.OptionsSelection.SelectNodesOnRightClick = true;
            this.treeList1.SelectImageList = this.svgImageCollection1;
            this.treeList1.Size = new System.Drawing.Size(694, 366);
            this.treeList1.TabIndex = 0;
            this.treeList1.ViewStyle = DevExpress.XtraTreeList.TreeListViewStyle.TreeView;
            // 
            // treeListColumnName
            // 
            this.treeListColumnName.Caption = "Name";
            this.treeListColumnName.FieldName = "Name";
            this.treeListColumnName.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.treeListColumnName.Name = "treeListColumnName";
            this.treeListColumnName.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.treeListColumnName.Visible = true;
            this.treeListColumnName.VisibleIndex = 0;
            // 
            // treeListColumnDescription
            // 
            this.treeListColumnDescription.Caption = "Description";
            this.treeListColumnDescription.FieldName = "Description";
            this.treeListColumnDescription.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.treeListColumnDescription.Name = "treeListColumnDescription";
            this.treeListColumnDescription.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.treeListColumnDescription.Visible = true;
            this.treeListColumnDescription.VisibleIndex = 1;
            // 
            // SecurityGroupsAdministration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonClose;
            this.ClientSize = new System.Drawing.Size(714, 421);
            this.Controls.Add(this.treeList1);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.DoubleBuffered = true;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SecurityGroupsAdministration";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DialogSecurityGroups";
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
