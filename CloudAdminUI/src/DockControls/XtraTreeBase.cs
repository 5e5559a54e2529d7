/*
 * Hosts a DevExpress TreeList in which each node's Tag is an IBaseItem, and turns tree gestures
 * into saved data changes: inline edits, copy, cut and paste through the clipboard, drag and drop,
 * reordering, alphabetical sorting and background deletion, all written through DataAccessor. A
 * derived control calls InitializeControls and then LocalizeControls, and loads nodes with
 * RefreshData through the TreeListBuilder. TreeList_SelectionChanged recomputes the shared
 * m_MenuStates on each selection change, and SetMenuStates, the key handler and outside callers
 * read it. Before most actions, linked nodes are resolved to their targets through m_LinkedItems
 * or through the Guid held in ExternalId.
 */
using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Helper;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;
using static CloudAdminCommon.DataObjects.ConnectionSettings;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminCommon.Security;
using CloudAdminResources;
using CloudAdminUI.Dialogs;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.DragDrop;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using UnboundColumnType = DevExpress.XtraTreeList.Data.UnboundColumnType;
using PopupMenuShowingEventArgs = DevExpress.XtraTreeList.PopupMenuShowingEventArgs;
using LayoutSettings = CloudAdminCommon.DataObjects.LayoutSettings;

namespace CloudAdminUI.DockControls
{
	/// <summary>
	/// The constructor is protected, so this control is used through derived controls. RootType,
	/// ShowExtendedView and LoadAndShowOnlyBaseFields are read during InitializeControls,
	/// LocalizeControls and RefreshData, so they must hold their final values before those calls.
	/// </summary>
	public class XtraTreeBase : XtraUserControl, IXtraTreeBaseControl, CloudAdminCommon.Helper.IDockControlContextMenu
	{
		/// <summary>
		/// Read from the favorites settings in the constructor. Together with m_FolderLinkColor it
		/// decides in InitTreeView whether the NodeCellStyle handler is hooked at all.
		/// </summary>
		public bool m_FolderLinkItalic;

		/// <summary>
		/// HTML color string that ColorTranslator.FromHtml parses for FolderLink rows. A non-empty
		/// value alone is enough to hook the cell-style handler.
		/// </summary>
		public string m_FolderLinkColor = string.Empty;

		/// <summary>
		/// Passed unchanged to DataAccessor.LoadAllData in RefreshData.
		/// </summary>
		public int RootType;

		/// <summary>
		/// The columns are created in InitTreeView. Only columnName and columnDesc exist when
		/// LoadAndShowOnlyBaseFields is set; the others stay null. columnState exists only in the
		/// CenterManagement environment.
		/// </summary>
		private TreeListColumn columnName;

		private TreeListColumn columnDesc;

		private TreeListColumn columnType;

		private TreeListColumn columnDest;

		private TreeListColumn columnProt;

		private TreeListColumn columnIp;

		private TreeListColumn columnCustom1;

		private TreeListColumn columnCustom2;

		private TreeListColumn columnCustom3;

		private TreeListColumn columnTags;

		private TreeListColumn columnState;

		/// <summary>
		/// Id of the first item created by the current paste. MenuItemPaste_Click clears it before
		/// calling CopyNodesToItem and focuses that node afterwards; moves never set it.
		/// </summary>
		private Guid firstPastedGuid = Guid.Empty;

		/// <summary>
		/// Enable, visibility and caption flags for the node commands. TreeList_SelectionChanged
		/// rebuilds them; SetMenuStates, TreeList_KeyDown and users of the MenuStates property read
		/// them.
		/// </summary>
		private TreeListNodeMenuState m_MenuStates = new TreeListNodeMenuState();

		/// <summary>
		/// Progress dialog of a running delete. It is created only when null, and it is closed and
		/// set back to null when the worker completes.
		/// </summary>
		private CloudAdminCommon.Dialogs.DialogProgress progressWindow;

		/// <summary>
		/// True from the start of a delete until its completion handler ends. While it is set,
		/// TreeList_SelectionChanged returns at once and IsDeleteAllowed returns false.
		/// </summary>
		private bool m_DoNotCheckTreeSelectionChanged;

		/// <summary>
		/// Tooltip mode loaded by LoadSettings. CreateNodeTooltip picks its lines from this value.
		/// </summary>
		private HoverConnectionTooltip m_HoverType;

		/// <summary>
		/// Replaced by a new TreeListMenu on every node popup in TreeList_PopupMenuShowing.
		/// </summary>
		protected TreeListMenu contextMenu;

		/// <summary>
		/// Builds and refreshes nodes from items. It also holds m_LinkedItems, the map from a
		/// node's item id to the id of the item loaded in its place.
		/// </summary>
		protected TreeListBuilder m_TreeBuilder = new TreeListBuilder();

		private IList<TreeListNode> m_DragNodes;

		/// <summary>
		/// The standard node menu items are created once in LoadStandardContextMenus and added to a
		/// fresh TreeListMenu on each popup. SetMenuStates sets their enabled state first.
		/// </summary>
		private DXMenuItem menuItemCopy;

		private DXMenuItem menuItemPaste;

		private DXMenuItem menuItemCut;

		private DXMenuItem menuItemRename;

		private DXMenuItem menuItemDelete;

		private DXMenuItem menuItemMoveUp;

		private DXMenuItem menuItemMoveDown;

		private DXMenuItem menuItemProperties;

		private DXMenuItem menuItemMultiEditChilds;

		/// <summary>
		/// Its child items are rebuilt from m_MenuStates.PossibleNewTypes on each popup. Each
		/// child's Tag holds the INodeType that MenuItem_Click reads.
		/// </summary>
		private DXSubMenuItem menuItemNew;

		private DXSubMenuItem menuItemExpandCollapse;

		private DXMenuItem menuItemExpandSelected;

		private DXMenuItem menuItemExpandAll;

		private DXMenuItem menuItemCollapseSelected;

		private DXMenuItem menuItemCollapseAll;

		private DXMenuCheckItem menuItemSortAlpha;

		/// <summary>
		/// Controls the visibility of the description and extended columns and of the vertical and
		/// horizontal grid lines.
		/// </summary>
		protected bool ShowExtendedView;

		/// <summary>
		/// When true, InitTreeView creates only the name and description columns.
		/// </summary>
		protected bool LoadAndShowOnlyBaseFields;

		/// <summary>
		/// Nearest DockPanel ancestor, found by InitializeControls. It stays null when there is
		/// none, and TreeList_MouseDown then does nothing.
		/// </summary>
		private DockPanel m_DockPanel;

		private IContainer components;

		private TreeList treeList;

		protected SvgImageCollection imageList;

		private ToolTipController toolTipController1;

		private DefaultToolTipController defaultToolTipController1;

		private PanelControl panelWorkingProfile;

		private LabelControl labelWorkingProfile;

		/// <summary>
		/// The designer keeps this hidden. TreeList_DoubleClick appends a line to it for each
		/// double click.
		/// </summary>
		protected MemoEdit memoEdit1;

		private XtraScrollableControl xtraScrollableControl1;

		private RepositoryItemComboBox repositoryItemComboBoxProtocol;

		private RepositoryItemTextEdit repositoryItemTextEditIP;

		private RepositoryItemTextEdit repositoryItemTextEditMAC;

		private RepositoryItemComboBox repositoryItemComboBox1;

		public TreeListNodeMenuState MenuStates
		{
			get
			{
				return m_MenuStates;
			}
		}

		public TreeList TreeList
		{
			get
			{
				return treeList;
			}
		}

		public TreeListBuilder TreeListBuilder
		{
			get
			{
				return m_TreeBuilder;
			}
		}

		/// <summary>
		/// Only the designer controls exist after this constructor. The columns, handlers and menus
		/// come from InitializeControls, which the derived control has to call.
		/// </summary>
		protected XtraTreeBase()
		{
			InitializeComponent(); 
			// The folder-link style is read here, before InitTreeView checks it.
			m_FolderLinkItalic = ConfigDataAccessor.FavoritesSettings.ItalicFont;
			m_FolderLinkColor = ConfigDataAccessor.FavoritesSettings.CustomColor;
			GotFocus += XtraTreeBase_GotFocus;
		}

		private void FindButton_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// If the find panel is already open when the control gets focus, ShowFindPanel is called
		/// on it again.
		/// </summary>
		private void XtraTreeBase_GotFocus(object sender, EventArgs e)
		{
			if (treeList.IsFindPanelVisible)
			{
				treeList.ShowFindPanel();
			}
		}

		/// <summary>
		/// The order matters. InitTreeView creates the columns and hooks the handlers, LoadSettings
		/// reads the tooltip mode, and LoadStandardContextMenus creates the items that
		/// SetMenuStates and the popup use later.
		/// </summary>
		protected void InitializeControls()
		{
			InitTreeView();
			LoadSettings();
			LoadStandardContextMenus();
			// Walks up the Parent chain from this control and keeps the first DockPanel it meets.
			for (Control control = this; control != null; control = control.Parent)
			{
				DockPanel dockPanel = control as DockPanel;
				if (dockPanel != null)
				{
					m_DockPanel = dockPanel;
					break;
				}
			}
		}

		/// <summary>
		/// Sets the column captions and all TreeList options. It dereferences the columns made by
		/// InitTreeView, so InitializeControls must run first.
		/// </summary>
		protected void LocalizeControls()
		{
			columnName.Caption = "Name";
			columnDesc.Caption = CloudAdminUI.Properties.Resources.Find_Attribute_Description;
			columnType.Caption = CloudAdminUI.Properties.Resources.Find_Attribute_Type;
			columnDest.Caption = CloudAdminUI.Properties.Resources.Find_Attribute_Destination;
			columnProt.Caption = CloudAdminUI.Properties.Resources.Find_Attribute_Protocol;
			columnIp.Caption = CloudAdminUI.Properties.Resources.Find_Attribute_IpAddress;
			columnTags.Caption = CloudAdminUI.Properties.Resources.Find_Attribute_Tags;
			// columnState is created only in the CenterManagement environment, so it can be null
			// here.
			if (columnState != null)
			{
				columnState.Caption = "Connect State";
			}
			columnCustom1.Caption = CloudAdminCommon.Access.ConfigDataAccessor.CustomFieldsSettings.Custom1Text;
			columnCustom2.Caption = CloudAdminCommon.Access.ConfigDataAccessor.CustomFieldsSettings.Custom2Text;
			columnCustom3.Caption = CloudAdminCommon.Access.ConfigDataAccessor.CustomFieldsSettings.Custom3Text;
			treeList.OptionsBehavior.Editable = false;
			treeList.OptionsBehavior.PopulateServiceColumns = true;
			treeList.OptionsDragAndDrop.CanCloneNodesOnDrop = true;
			treeList.OptionsDragAndDrop.DragNodesMode = DragNodesMode.Multiple;
			treeList.OptionsDragAndDrop.DropNodesMode = DropNodesMode.Advanced;
			treeList.OptionsEditForm.ShowOnF2Key = DefaultBoolean.True;
			treeList.OptionsFilter.ExpandNodesOnFiltering = ConfigDataAccessor.FilterSettings.ExpandOnFiltering;
			treeList.OptionsFind.ExpandNodesOnIncrementalSearch = ConfigDataAccessor.FilterSettings.ExpandOnIncrementalSearch;
			treeList.OptionsFind.AlwaysVisible = ConfigDataAccessor.FilterSettings.AlwaysShowFindPanel;
			treeList.OptionsFind.AllowIncrementalSearch = true;
			treeList.OptionsFind.ShowFindButton = false;
			treeList.OptionsFind.HighlightFindResults = ConfigDataAccessor.FilterSettings.HighlightFindResults;
			// Starts from the saved ShowEntireBranch setting;
			// MenuItemShowEntireBranch_CheckedChanged switches it at run time.
			treeList.OptionsFilter.FilterMode = (ConfigDataAccessor.FilterSettings.ShowEntireBranch ? FilterMode.EntireBranch : FilterMode.Default);
			treeList.OptionsMenu.EnableColumnMenu = true;
			treeList.OptionsMenu.EnableFooterMenu = false;
			treeList.OptionsMenu.ShowAddNodeItems = DefaultBoolean.False;
			treeList.OptionsMenu.ShowExpandCollapseItems = false;
			treeList.OptionsNavigation.AutoMoveRowFocus = true;
			treeList.OptionsSelection.MultiSelect = true;
			treeList.OptionsSelection.MultiSelectMode = TreeListMultiSelectMode.CellSelect;
			// TreeList_SelectionChanged turns this off while two or more nodes are selected.
			treeList.OptionsSelection.SelectNodesOnRightClick = true;
			treeList.OptionsView.ShowColumns = true;
			treeList.OptionsView.ShowIndicator = false;
			treeList.OptionsView.ShowTreeLines = DefaultBoolean.True;
			treeList.OptionsView.ShowVertLines = ShowExtendedView;
			treeList.OptionsView.ShowHorzLines = ShowExtendedView;
			// This replaces the ShowTreeLines value set above with the layout setting.
			treeList.OptionsView.ShowTreeLines = (ConfigDataAccessor.LayoutSettings.ShowTreeLines ? DefaultBoolean.True : DefaultBoolean.False);
			// This reads the layout setting, not the LoadAndShowOnlyBaseFields field. In this mode
			// the multi-column TreeList style is used without auto width, and BestFitColumns runs
			// again after every collapse, expand and column filter change, so the widths follow
			// the visible nodes.
			if (ConfigDataAccessor.LayoutSettings.LoadAndShowOnlyBaseFields)
			{
				treeList.TreeViewColumn = null;
				treeList.ViewStyle = TreeListViewStyle.TreeList;
				treeList.OptionsView.AutoWidth = false;
				treeList.OptionsView.BestFitNodes = TreeListBestFitNodes.Visible;
				treeList.BestFitColumns();
				treeList.AfterCollapse += TreeList_BestFitColumns;
				treeList.AfterExpand += TreeList_BestFitColumns;
				treeList.ColumnFilterChanged += TreeList_BestFitColumns;
			}
			else
			{
				treeList.TreeViewColumn = null;
				treeList.ViewStyle = TreeListViewStyle.TreeView;
			}
			treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
			LayoutSettings layoutSettings = CloudAdminCommon.Access.ConfigDataAccessor.LayoutSettings;
			// A custom navigation font replaces the row font. Otherwise the row font is reset to
			// null, so any custom font set earlier is dropped.
			if (layoutSettings.UseCustomFontForTree)
			{
				treeList.Appearance.Row.Font = new Font(layoutSettings.NavigationFontName, layoutSettings.NavigationFontSize, layoutSettings.NavigationFontStyle);
				return;
			}
			treeList.Appearance.Row.Font = null;
		}

		/// <summary>
		/// Shared handler for AfterCollapse, AfterExpand and ColumnFilterChanged in base-fields
		/// mode.
		/// </summary>
		private void TreeList_BestFitColumns(object sender, EventArgs e)
		{
			treeList.BestFitColumns();
		}

		/// <summary>
		/// Creates unbound string columns that filter by display text and have sorting turned off;
		/// item order comes from each item's Sort flag and stored Sequence. Then it hooks the tree
		/// and tooltip handlers.
		/// </summary>
		protected void InitTreeView()
		{
			new TreeListKeyboardHandler(treeList).AddArrowKeySupport();
			// The image size is square, and both sides come from the profile's ImageSize.
			imageList.ImageSize = new Size(ProfileAccessor.Profile.ImageSize, ProfileAccessor.Profile.ImageSize);
			columnName = treeList.Columns.Add();
			columnName.Visible = true;
			columnName.Name = "Text";
			columnName.FieldName = "Text";
			columnName.UnboundType = UnboundColumnType.String;
			columnName.FilterMode = ColumnFilterMode.DisplayText;
			columnName.OptionsColumn.AllowSort = false;
			columnDesc = TreeList.Columns.Add();
			columnDesc.Visible = ShowExtendedView;
			columnDesc.Name = "Description";
			columnDesc.FieldName = "Description";
			columnDesc.UnboundType = UnboundColumnType.String;
			columnDesc.FilterMode = ColumnFilterMode.DisplayText;
			columnDesc.OptionsColumn.AllowSort = false;
			// The extended columns exist only when LoadAndShowOnlyBaseFields is false; otherwise
			// the other members see them as null.
			if (!LoadAndShowOnlyBaseFields)
			{
				columnType = TreeList.Columns.Add();
				columnType.Visible = ShowExtendedView;
				columnType.Name = "Type";
				columnType.FieldName = "Type";
				columnType.UnboundType = UnboundColumnType.String;
				columnType.FilterMode = ColumnFilterMode.DisplayText;
				columnType.OptionsColumn.AllowSort = false;
				columnDest = TreeList.Columns.Add();
				columnDest.Visible = ShowExtendedView;
				columnDest.Name = "Destination";
				columnDest.FieldName = "Destination";
				columnDest.UnboundType = UnboundColumnType.String;
				columnDest.FilterMode = ColumnFilterMode.DisplayText;
				columnDest.OptionsColumn.AllowSort = false;
				columnProt = TreeList.Columns.Add();
				columnProt.Visible = ShowExtendedView;
				columnProt.Name = "Protocol";
				columnProt.FieldName = "Protocol";
				columnProt.UnboundType = UnboundColumnType.String;
				columnProt.FilterMode = ColumnFilterMode.DisplayText;
				columnProt.OptionsColumn.AllowSort = false;
				// The protocol column edits through a combo box filled by ProtocolsHelper.
				// TreeList_ValidatingEditor converts the chosen text back into a
				// ConnectionProtocols value.
				ProtocolsHelper.SetProtocolsComboBoxItems(repositoryItemComboBoxProtocol, false);
				columnProt.ColumnEdit = repositoryItemComboBoxProtocol;
				columnIp = TreeList.Columns.Add();
				columnIp.Visible = ShowExtendedView;
				columnIp.Name = "Ip";
				columnIp.FieldName = "Ip";
				columnIp.UnboundType = UnboundColumnType.String;
				columnIp.FilterMode = ColumnFilterMode.DisplayText;
				columnIp.OptionsColumn.AllowSort = false;
				columnIp.ColumnEdit = repositoryItemTextEditIP;
				columnTags = TreeList.Columns.Add();
				columnTags.Visible = ShowExtendedView;
				columnTags.Name = "Tags";
				columnTags.FieldName = "Tags";
				columnTags.UnboundType = UnboundColumnType.String;
				columnTags.FilterMode = ColumnFilterMode.DisplayText;
				columnTags.OptionsColumn.AllowSort = false;
				// The three custom columns start hidden. LocalizeControls takes their captions
				// from the custom fields settings.
				columnCustom1 = TreeList.Columns.Add();
				columnCustom1.Visible = false;
				columnCustom1.Name = "Custom1";
				columnCustom1.FieldName = "Custom1";
				columnCustom1.UnboundType = UnboundColumnType.String;
				columnCustom1.FilterMode = ColumnFilterMode.DisplayText;
				columnCustom1.OptionsColumn.AllowSort = false;
				columnCustom2 = TreeList.Columns.Add();
				columnCustom2.Visible = false;
				columnCustom2.Name = "Custom2";
				columnCustom2.FieldName = "Custom2";
				columnCustom2.UnboundType = UnboundColumnType.String;
				columnCustom2.FilterMode = ColumnFilterMode.DisplayText;
				columnCustom2.OptionsColumn.AllowSort = false;
				columnCustom3 = TreeList.Columns.Add();
				columnCustom3.Visible = false;
				columnCustom3.Name = "Custom3";
				columnCustom3.FieldName = "Custom3";
				columnCustom3.UnboundType = UnboundColumnType.String;
				columnCustom3.FilterMode = ColumnFilterMode.DisplayText;
				columnCustom3.OptionsColumn.AllowSort = false;
				// The State column is added only in the CenterManagement environment. Its tooltip
				// comes from CreateItemStateTooltip.
				if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.CenterManagement)
				{
					columnState = TreeList.Columns.Add();
					columnState.Visible = false;
					columnState.Name = "State";
					columnState.FieldName = "State";
					columnState.UnboundType = UnboundColumnType.String;
					columnState.FilterMode = ColumnFilterMode.DisplayText;
					columnState.OptionsColumn.AllowSort = false;
				}
			}
			// These handlers carry all the behavior: editing, selection state, drag and drop,
			// shortcuts and find-panel handling.
			treeList.DoubleClick += TreeList_DoubleClick;
			treeList.PopupMenuShowing += TreeList_PopupMenuShowing;
			treeList.BeforeDragNode += TreeList_BeforeDragNode;
            treeList.BeforeFocusNode += new BeforeFocusNodeEventHandler(TreeList_BeforeFocusNode);
            treeList.DragDrop += new DragEventHandler(TreeList_DragDrop);
			treeList.AfterDropNode += TreeList_AfterDropNode;
			treeList.DragOver += new DragEventHandler(TreeList_DragOver);
			treeList.DragLeave += TreeList_DragLeave;
			treeList.FocusedNodeChanged += TreeList_FocusedNodeChanged;
			treeList.SelectionChanged += TreeList_SelectionChanged;
			treeList.ValidatingEditor += TreeList_ValidatingEditor;
			treeList.KeyDown += new KeyEventHandler(TreeList_KeyDown);
			treeList.ColumnFilterChanged += TreeList_ColumnFilterChanged;
			treeList.ParseFindPanelText += TreeList_ParseFindPanelText;
			// Edit_KeyDown is attached to each shown text editor, but only when
			// DoNotLeaveTreeEditModeCursors is set.
			if (ConfigDataAccessor.ApplicationSettings.DoNotLeaveTreeEditModeCursors)
			{
				treeList.ShownEditor += TreeList_ShownEditor;
			}
			treeList.MouseDown += TreeList_MouseDown;
			toolTipController1.GetActiveObjectInfo += ToolTipController1_GetActiveObjectInfo;
			treeList.ShowingEditor += TreeList_ShowingEditor;
			// NodeCellStyle is hooked only when an italic font or a custom color is configured.
			// Otherwise FolderLink rows keep the default look.
			if (m_FolderLinkItalic || !m_FolderLinkColor.Equals(string.Empty))
			{
				treeList.NodeCellStyle += TreeList_NodeCellStyle;
			}
		}

		/// <summary>
		/// Attaches Edit_KeyDown to the active editor each time one is shown. Editors that are not
		/// TextEdit are left alone.
		/// </summary>
		private void TreeList_ShownEditor(object sender, EventArgs e)
		{
			TextEdit textEdit = (sender as TreeList).ActiveEditor as TextEdit;
			if (textEdit != null)
			{
				textEdit.KeyDown += Edit_KeyDown;
			}
		}

		/// <summary>
		/// Suppresses Left when the caret is at position 0 with nothing selected, and Right when
		/// SelectionStart equals the text length, so these keys go no further at the edges of the
		/// text. Example: with text "abc" and the caret at 3, Right is suppressed; with the caret
		/// at 2, Right moves normally.
		/// </summary>
		private void Edit_KeyDown(object sender, KeyEventArgs e)
		{
			TextEdit textEdit = sender as TextEdit;
			if (textEdit == null)
			{
				return;
			}
			if (e.KeyCode == Keys.Left)
			{
				if (textEdit.SelectionStart == 0 && textEdit.SelectionLength == 0)
				{
					e.SuppressKeyPress = true;
				}
			}
			else if (e.KeyCode == Keys.Right && textEdit.SelectionStart == textEdit.Text.Length)
			{
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Acts only when ExpandOnFiltering is configured. Expanding on filtering is switched off
		/// while the find text is empty and back on once it has text. With the setting off, nothing
		/// changes.
		/// </summary>
		private void TreeList_ParseFindPanelText(object sender, ParseFindPanelTextEventArgs e)
		{
			if (string.IsNullOrEmpty(e.FindPanelText) && ConfigDataAccessor.FilterSettings.ExpandOnFiltering)
			{
				treeList.OptionsFilter.ExpandNodesOnFiltering = false;
			}
			else if (!string.IsNullOrEmpty(e.FindPanelText) && ConfigDataAccessor.FilterSettings.ExpandOnFiltering)
			{
				treeList.OptionsFilter.ExpandNodesOnFiltering = true;
			}
		}

		/// <summary>
		/// A mouse press in the tree focuses the owning DockPanel if it doesn't already have focus.
		/// </summary>
		private void TreeList_MouseDown(object sender, MouseEventArgs e)
		{
			if (m_DockPanel != null && !m_DockPanel.Focused)
			{
				m_DockPanel.Focus();
			}
		}

		/// <summary>
		/// When either the find text or the column filter string is empty, the focused node is
		/// scrolled to the top of the view by its visible index. When both are set, the scroll
		/// position is left alone.
		/// </summary>
		private void TreeList_ColumnFilterChanged(object sender, EventArgs e)
		{
			TreeList treeList = sender as TreeList;
			if (string.IsNullOrEmpty(treeList.FindFilterText) || string.IsNullOrEmpty(treeList.ActiveFilterString))
			{
			    treeList.TopVisibleNodeIndex = treeList.GetVisibleIndexByNode(treeList.FocusedNode);
			}
		}

		/// <summary>
		/// Creates the reusable node menu items. BeginGroup starts a separated group. Every item
		/// except New is wired to its click handler here; New gets its child items on each popup.
		/// </summary>
		private void LoadStandardContextMenus()
		{
			// Cut
			menuItemCut = new DXMenuItem(CloudAdminUI.Properties.Resources.MenuItem_Cut);
			menuItemCut.ImageOptions.SvgImage = SvgImages.Cut;
			menuItemCut.Click += MenuItemCut_Click;
			menuItemCut.BeginGroup = true;
			
			// Copy
			menuItemCopy = new DXMenuItem(CloudAdminUI.Properties.Resources.MenuItem_Copy);
			menuItemCopy.ImageOptions.SvgImage = SvgImages.Copy;
			menuItemCopy.Click += MenuItemCopy_Click;
			
			// Paste
			menuItemPaste = new DXMenuItem(CloudAdminUI.Properties.Resources.MenuItem_Paste);
			menuItemPaste.ImageOptions.SvgImage = SvgImages.Paste;
			menuItemPaste.Click += MenuItemPaste_Click;
			
			// New
			menuItemNew = new DXSubMenuItem(CloudAdminUI.Properties.Resources.MenuItem_New);
			menuItemNew.ImageOptions.SvgImage = SvgImages.New;
			menuItemNew.BeginGroup = true;
			
			// Rename
			menuItemRename = new DXMenuItem(CloudAdminUI.Properties.Resources.MenuItem_Rename);
			menuItemRename.ImageOptions.SvgImage = SvgImages.editnames;
			menuItemRename.Click += MenuItemRename_Click;
			
			// Delete
			menuItemDelete = new DXMenuItem(CloudAdminUI.Properties.Resources.MenuItem_Delete);
			menuItemDelete.ImageOptions.SvgImage = SvgImages.Delete;
			menuItemDelete.Click += MenuItemDelete_Click;
			
			// Properties
			menuItemProperties = new DXMenuItem(CloudAdminUI.Properties.Resources.MenuItem_Properties);
			menuItemProperties.ImageOptions.SvgImage = SvgImages.DocProperties;
			menuItemProperties.BeginGroup = true;
			menuItemProperties.Click += MenuItemProperties_Click;
			
			// Multi Edit
			menuItemMultiEditChilds = new DXMenuItem(CloudAdminUI.Properties.Resources.Command_MultiEditChilds);
			menuItemMultiEditChilds.ImageOptions.SvgImage = SvgImages.MultiEdit;
			menuItemMultiEditChilds.Click += MenuItemMultiEditChilds_Click;
			
			// Move Up/Down
			menuItemMoveUp = new DXMenuItem(CloudAdminUI.Properties.Resources.MenuItem_MoveUp);
			menuItemMoveUp.ImageOptions.SvgImage = SvgImages.moveup;
			menuItemMoveUp.BeginGroup = true;
			menuItemMoveUp.Click += MenuItemMoveUp_Click;
			
			menuItemMoveDown = new DXMenuItem(CloudAdminUI.Properties.Resources.MenuItem_MoveDown);
			menuItemMoveDown.ImageOptions.SvgImage = SvgImages.movedown;
			menuItemMoveDown.Click += MenuItemMoveDown_Click;
			
			// Sort Alpha
			menuItemSortAlpha = new DXMenuCheckItem(CloudAdminUI.Properties.Resources.MenuItem_FolderSortAlpha);
			menuItemSortAlpha.BeginGroup = true;
			menuItemSortAlpha.Click += MenuItemSortAlpha_Click;
			
			// Expand/Collapse
			menuItemExpandCollapse = new DXSubMenuItem(CloudAdminUI.Properties.Resources.MenuItem_ExpandCollapse);
			menuItemExpandCollapse.ImageOptions.SvgImage = SvgImages.ExpandCollapse;
			menuItemExpandCollapse.BeginGroup = true;
			
			menuItemExpandSelected = new DXMenuItem(CloudAdminUI.Properties.Resources.MenuItem_ExpandSelected, MenuItemExpandSelected_Click);
			menuItemExpandSelected.ImageOptions.SvgImage = SvgImages.Expand;
			
			menuItemExpandAll = new DXMenuItem(CloudAdminUI.Properties.Resources.MenuItem_ExpandAll, MenuItemExpandAll_Click);
			menuItemExpandAll.ImageOptions.SvgImage = SvgImages.ExpandAll;
			
			menuItemCollapseSelected = new DXMenuItem(CloudAdminUI.Properties.Resources.MenuItem_CollapseSelected, MenuItemCollapseSelected_Click);
			menuItemCollapseSelected.ImageOptions.SvgImage = SvgImages.Collapse;
			menuItemCollapseSelected.BeginGroup = true;
			
			menuItemCollapseAll = new DXMenuItem(CloudAdminUI.Properties.Resources.MenuItem_CollapseAll, MenuItemCollapseAll_Click);
			menuItemCollapseAll.ImageOptions.SvgImage = SvgImages.CollapseAll;
			
			menuItemExpandCollapse.Items.Add(menuItemExpandSelected);
			menuItemExpandCollapse.Items.Add(menuItemExpandAll);
			menuItemExpandCollapse.Items.Add(menuItemCollapseSelected);
			menuItemExpandCollapse.Items.Add(menuItemCollapseAll);
		}

		/// <summary>
		/// Creates new items on every call, so each read of ContextMenuItems gets its own
		/// instances. The returned list holds expand all, expand selected, collapse all, collapse
		/// selected and the entire-branch check item, which starts from the saved ShowEntireBranch
		/// value.
		/// </summary>
		private List<DXMenuItem> CreateContextMenu()
		{
			List<DXMenuItem> menuItems = new List<DXMenuItem>();
			DXMenuCheckItem showFilterItem = new DXMenuCheckItem(CloudAdminUI.Properties.Resources.MenuItem_ShowFilter);
			showFilterItem.Click += MenuItemShowFilter_Click;
			showFilterItem.Checked = treeList.IsFindPanelVisible;
			DXMenuItem expandAllItem = new DXMenuItem(CloudAdminUI.Properties.Resources.MenuItem_ExpandAll, MenuItemExpandAll_Click);
			expandAllItem.BeginGroup = true;
			DXMenuItem expandSelectedItem = new DXMenuItem(CloudAdminUI.Properties.Resources.MenuItem_ExpandSelected, MenuItemExpandSelected_Click);
			DXMenuItem collapseAllItem = new DXMenuItem(CloudAdminUI.Properties.Resources.MenuItem_CollapseAll, MenuItemCollapseAll_Click);
			collapseAllItem.BeginGroup = true;
			DXMenuItem collapseSelectedItem = new DXMenuItem(CloudAdminUI.Properties.Resources.MenuItem_CollapseSelected, MenuItemCollapseSelected_Click);
			DXMenuCheckItem entireBranchItem = new DXMenuCheckItem(CloudAdminUI.Properties.Resources.MenuItem_EntireBranch);
			entireBranchItem.Checked = CloudAdminCommon.Access.ConfigDataAccessor.FilterSettings.ShowEntireBranch;
			entireBranchItem.CheckedChanged += MenuItemShowEntireBranch_CheckedChanged;
			entireBranchItem.BeginGroup = true;
			menuItems.Clear();
			menuItems.Add(expandAllItem);
			menuItems.Add(expandSelectedItem);
			menuItems.Add(collapseAllItem);
			menuItems.Add(collapseSelectedItem);
			menuItems.Add(entireBranchItem);
			return menuItems;
		}

		/// <summary>
		/// First applies the new filter mode to the tree. Then it fetches the FilterFind usage
		/// record on the global settings item, creating one for the current user and settings id if
		/// none exists, marks it Personal and saves it. Finally it stores ShowEntireBranch by
		/// reading FilterSettings, changing the value and assigning it back through
		/// ConfigDataAccessor.
		/// </summary>
		private void MenuItemShowEntireBranch_CheckedChanged(object sender, EventArgs e)
		{
			if (sender is DXMenuCheckItem)
			{
				DXMenuCheckItem dXMenuCheckItem = (DXMenuCheckItem)sender;
				treeList.OptionsFilter.FilterMode = (dXMenuCheckItem.Checked ? FilterMode.EntireBranch : FilterMode.Default);
				PropertiesItemUsage propertiesItemUsage = CloudAdminCommon.Access.DataAccessor.PropertiesUsageGet(CloudAdminCommon.Access.DataAccessor.GlobalSettingsBaseItem, NodeRolePropertyIds.UserSettings_FilterFind);
				if (propertiesItemUsage == null)
				{
					propertiesItemUsage = new PropertiesItemUsage();
					propertiesItemUsage.ItemId = CloudAdminCommon.Access.ConfigDataAccessor.SettingsId;
					propertiesItemUsage.PropertiesId = NodeRolePropertyIds.UserSettings_FilterFind;
					propertiesItemUsage.UserId = CloudAdminCommon.Access.DataAccessor.UserId;
				}
				propertiesItemUsage.UsageType = PropertiesUsageTypes.Personal;
				CloudAdminCommon.Access.DataAccessor.PropertiesUsageSet(CloudAdminCommon.Access.DataAccessor.GlobalSettingsBaseItem, propertiesItemUsage);
				FilterSettings filterSettings = CloudAdminCommon.Access.ConfigDataAccessor.FilterSettings;
				filterSettings.ShowEntireBranch = dXMenuCheckItem.Checked;
				CloudAdminCommon.Access.ConfigDataAccessor.FilterSettings = filterSettings;
			}
		}

		/// <summary>
		/// Shows or hides the bottom panel and sets its label text.
		/// </summary>
		public void SetWorkingProfile(bool show, string text)
		{
			panelWorkingProfile.Visible = show;
			labelWorkingProfile.Text = text;
		}

		private void MenuItemCollapseAll_Click(object sender, EventArgs e)
		{
			TreeList.CollapseAll();
		}

		private void MenuItemExpandAll_Click(object sender, EventArgs e)
		{
			TreeList.ExpandAll();
		}

		private void MenuItemCollapseSelected_Click(object sender, EventArgs e)
		{
			if (TreeList.Selection != null)
			{
				foreach (TreeListNode item in TreeList.Selection)
				{
					item.Collapse();
				}
			}
		}

		private void MenuItemExpandSelected_Click(object sender, EventArgs e)
		{
			if (TreeList.Selection != null)
			{
				foreach (TreeListNode item in TreeList.Selection)
				{
					item.Expand();
				}
			}
		}

		/// <summary>
		/// The sender must be the check item. Its Checked state decides whether the find panel is
		/// shown or hidden.
		/// </summary>
		private void MenuItemShowFilter_Click(object sender, EventArgs e)
		{
			if (((DXMenuCheckItem)sender).Checked)
			{
				TreeList.ShowFindPanel();
			}
			else
			{
				TreeList.HideFindPanel();
			}
		}

		/// <summary>
		/// Dispatches command names from outside to the same handlers the menu uses. Sender and
		/// event arguments are passed as null, so those handlers must not depend on them. Unknown
		/// names are ignored. Refresh reloads with refreshOnly set, which keeps expansion and
		/// selection, and runs only after the database reports itself available.
		/// </summary>
		public void ExecuteCommand(string command, object details)
		{
			switch (command)
			{
			case "ExpandAll":
				MenuItemExpandAll_Click(null, null);
				break;
			case "ExpandSelected":
				MenuItemExpandSelected_Click(null, null);
				break;
			case "CollapseAll":
				MenuItemCollapseAll_Click(null, null);
				break;
			case "CollapseSelected":
				MenuItemCollapseSelected_Click(null, null);
				break;
			case "Delete":
				MenuItemDelete_Click(null, null);
				break;
			case "Rename":
				MenuItemRename_Click(null, null);
				break;
			case "Cut":
				MenuItemCut_Click(null, null);
				break;
			case "Copy":
				MenuItemCopy_Click(null, null);
				break;
			case "Paste":
				MenuItemPaste_Click(null, null);
				break;
			case "MoveUp":
				NodeMoveUp();
				break;
			case "MoveDown":
				NodeMoveDown();
				break;
			case "Properties":
				MenuItemProperties_Click(null, null);
				break;
			case "MultiEdit":
				MenuItemMultiEditChilds_Click(null, null);
				break;
			case "Refresh":
				if (CloudAdminCommon.Access.DataAccessor.CheckDatabaseAvailability())
				{
					RefreshData(true);
				}
				break;
			}
		}

		/// <summary>
		/// Editing is normally off because LocalizeControls sets Editable to false. Rename switches
		/// it on just long enough for ShowEditor to open an editor. TreeList_ValidatingEditor saves
		/// the new value.
		/// </summary>
		private void MenuItemRename_Click(object sender, EventArgs e)
		{
			TreeList.OptionsBehavior.Editable = true;
			TreeList.ShowEditor();
			TreeList.OptionsBehavior.Editable = false;
		}

		/// <summary>
		/// Puts a NodesCopyData on the clipboard with Copy set to false, every selected id, and the
		/// node type of the first selected item. MenuItemPaste_Click then moves the nodes instead
		/// of copying them. Nothing happens when the selection is empty or the first node has no
		/// IBaseItem tag.
		/// </summary>
		private void MenuItemCut_Click(object sender, EventArgs e)
		{
			if (TreeList.Selection == null || TreeList.Selection.Count == 0)
			{
				return;
			}
			IBaseItem baseItem = TreeList.Selection[0].Tag as IBaseItem;
			if (baseItem == null)
			{
				return;
			}
			NodesCopyData dataObject = new NodesCopyData
			{
				NodeIds = SelectedNodeIds,
				Copy = false,
				CopyNodeTypeId = baseItem.NodeTypeId
			};
			Clipboard.Clear();
			Clipboard.SetDataObject(new DataObject(dataObject));
		}

		/// <summary>
		/// Reads the NodesCopyData from the clipboard and pastes into the first selected node. A
		/// missing or unreadable clipboard entry ends the method without a message.
		/// </summary>
		private void MenuItemPaste_Click(object sender, EventArgs e)
		{
			IDataObject dataObject = Clipboard.GetDataObject();
			if (!dataObject.GetDataPresent(typeof(NodesCopyData)))
			{
				return;
			}
			NodesCopyData nodesCopyData;
			try
			{
				nodesCopyData = (NodesCopyData)dataObject.GetData(typeof(NodesCopyData));
				if (nodesCopyData == null)
				{
					return;
				}
			}
			catch (Exception)
			{
				return;
			}
			try
			{
				Cursor = Cursors.WaitCursor;
				TreeListNode selectedNode = SelectedNode;
				if (selectedNode == null)
				{
					return;
				}
				IBaseItem baseItem = selectedNode.Tag as IBaseItem;
				// The clipboard holds only ids, so the matching nodes are looked up in the current
				// tree.
				List<TreeListNode> nodesToPaste = new List<TreeListNode>();
				TreeListHelper.GetNodeCollectionFromIdList(TreeList.Nodes, ref nodesToPaste, nodesCopyData.NodeIds);
				// childIds collects the ids returned by GetNodeChildIds for each pasted node. If
				// the target's id is among them, the paste is refused with a message. Example:
				// cutting folder A and pasting it onto its child B finds B's id and stops.
				List<Guid> childIds = new List<Guid>();
				foreach (TreeListNode item in nodesToPaste)
				{
					childIds = TreeListHelper.GetNodeChildIds(item, childIds);
					if (childIds.Contains(baseItem.ItemId))
					{
						XtraMessageBox.Show(this, CloudAdminUI.Properties.Resources.CutToChildNotPossible, CloudAdminAPI.Access.ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
				}
				// The whole paste runs in one transaction. BeginUpdate and EndUpdate batch the
				// nodes that CopyNodesToItem adds into a single redraw.
				DataAccessor.StartTransaction();
				firstPastedGuid = Guid.Empty;
				treeList.BeginUpdate();
				try
				{
					CopyNodesToItem(nodesToPaste, selectedNode, nodesCopyData.Copy);
				}
				finally
				{
					treeList.EndUpdate();
				}
				DataAccessor.EndTransaction(transactionSucessful: true);
				// After the commit, the target's children are rebuilt from data. Then the first
				// new item, if there is one, is found by id and focused.
				RefreshNodeChilds(baseItem);
				if (!Guid.Empty.Equals(firstPastedGuid))
				{
					TreeListNode nodeById = TreeListHelper.GetNodeById(TreeList.Nodes, firstPastedGuid);
					if (nodeById != null)
					{
						TreeList.FocusedNode = nodeById;
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure is added to the message list, and the transaction is ended as
				// unsuccessful.
				CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, CloudAdminUI.Properties.Resources.PasteNodes_ErrorDetails, ex);
				DataAccessor.EndTransaction(transactionSucessful: false);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Rebuilds a node's children through TreeListBuilder inside one tree update. The builder
		/// receives the whole root collection together with the item.
		/// </summary>
		public void RefreshNodeChilds(IBaseItem baseItem)
		{
			TreeList.BeginUpdate();
			m_TreeBuilder.RefreshNodeChilds(TreeList.Nodes, baseItem);
			TreeList.EndUpdate();
		}

		/// <summary>
		/// Uses the focused node, not the node assigned to baseItem. RefreshNode below uses the
		/// assigned node instead and does nothing when none is set.
		/// </summary>
		public void RefreshCurrentNode(IBaseItem baseItem)
		{
			TreeList.BeginUpdate();
			m_TreeBuilder.RefreshNode(treeList.FocusedNode, baseItem, false);
			TreeList.EndUpdate();
		}

		public void RefreshNode(IBaseItem baseItem)
		{
			if (baseItem.GetAssignedNode() != null)
			{
				TreeList.BeginUpdate();
				m_TreeBuilder.RefreshNode(baseItem.GetAssignedNode(), baseItem, false);
				TreeList.EndUpdate();
			}
		}

		public void SetFilter(string filter)
		{
			treeList.ApplyFindFilter(filter);
		}

		/// <summary>
		/// Reloads all item states with one data call, then passes each root node to
		/// TreeListBuilder.RefreshItemState, showing the wait cursor meanwhile.
		/// </summary>
		public virtual void RefreshItemStates()
		{
			Cursor.Current = Cursors.WaitCursor;
			DataAccessor.ItemStateRefreshAll();
			foreach (TreeListNode node in TreeList.Nodes)
			{
				TreeListBuilder.RefreshItemState(node);
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// With refreshOnly set, the current expansion and selection are captured so the reload can
		/// restore them. Otherwise the values saved in InternalSettings are used, each only when
		/// its save setting is on. Both are handed to the builder before loading.
		/// </summary>
		public virtual void RefreshData(bool refreshOnly, bool setFocus=true)
		{
			Cursor.Current = Cursors.WaitCursor;
			if (refreshOnly)
			{
				TreeListBuilder.ExpandedNodes = GetExpandedNodeIds();
				TreeListBuilder.SelectedNodeId = GetSelectedNodeId();
			}
			else
			{
				if (ConfigDataAccessor.ApplicationSettings.SaveTreeView)
				{
					TreeListBuilder.ExpandedNodes = ConfigDataAccessor.InternalSettings.ExpandedNodes;
				}
				else
				{
					TreeListBuilder.ExpandedNodes = null;
				}
				if (ConfigDataAccessor.ApplicationSettings.SaveLastSelectedNode)
				{
					TreeListBuilder.SelectedNodeId = ConfigDataAccessor.InternalSettings.LastSelectedNode;
				}
				else
				{
					TreeListBuilder.SelectedNodeId = Guid.Empty;
				}
			}
			// Nothing is loaded when the database is unavailable.
			if (!DataAccessor.CheckDatabaseAvailability())
			{
				return;
			}
			List<IBaseItem> loadedItems = DataAccessor.LoadAllData(ConfigDataAccessor.PermissionsSettings.ActivatePermissions, RootType);
			TreeList.BeginUpdate();
			// A full load refreshes each root node from its own Tag. A refresh compares counts: if
			// the number of loaded items differs from the number of root nodes, each root is
			// refreshed from its Tag; if they are equal, UpdateNodes merges the loaded items into
			// the existing nodes. Example: 3 roots and 3 items go to UpdateNodes, while 3 roots
			// and 4 items refresh the 3 roots.
			if (!refreshOnly)
			{
				foreach (TreeListNode item in TreeList.Nodes)
				{
					TreeListBuilder.RefreshNode(item, (IBaseItem)item.Tag, false);
				}
			}
			else if (TreeList.Nodes.Count > 0)
			{
				if (TreeList.Nodes.Count != loadedItems.Count)
				{
					foreach (TreeListNode rootNode in TreeList.Nodes)
					{
						TreeListBuilder.RefreshNode(rootNode, (IBaseItem)rootNode.Tag, false);
					}
				}
				else
				{
					TreeListBuilder.UpdateNodes(loadedItems, TreeList.Nodes, false);
				}
			}
			TreeList.EndUpdate();
			// After a refresh, the selection is reset to the remembered node if it is still found,
			// with the first column focused. setFocus also moves keyboard focus into the tree.
			if (refreshOnly)
			{
				TreeListNode nodeById = TreeListHelper.GetNodeById(treeList.Nodes, TreeListBuilder.SelectedNodeId);
				treeList.ClearSelection();
				if (nodeById != null)
				{
					treeList.Selection.Add(nodeById);
					treeList.FocusedNode = nodeById;
					treeList.FocusedColumn = treeList.Columns[0];
				}
				if (setFocus)
				{
					treeList.Select();
					treeList.Focus();
				}
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Returns the direct child of parentNode whose item has the same ItemId as itemFrom, or
		/// null. Only one level is searched.
		/// </summary>
		private TreeListNode GetCopiedNode(TreeListNode parentNode, IBaseItem itemFrom)
		{
			foreach (TreeListNode node in parentNode.Nodes)
			{
				if (node.Tag is IBaseItem && ((IBaseItem)node.Tag).ItemId.Equals(itemFrom.ItemId))
				{
					return node;
				}
			}
			return null;
		}

		/// <summary>
		/// Copies or moves the given nodes under destinationNode and recurses into children when
		/// copying. Each copy gets a new id and is saved before its node is added. A move rewrites
		/// ParentItemId and removes the node from its old parent node. Finally, unless the
		/// destination sorts alphabetically, the positions of its children are saved as sequences.
		/// </summary>
		private void CopyNodesToItem(List<TreeListNode> nodes, TreeListNode destinationNode, bool copy)
		{
			IBaseItem destItem = (IBaseItem)destinationNode.Tag;
			
			foreach (TreeListNode node in nodes)
			{
				IBaseItem currItem = (IBaseItem)node.Tag;
				
				if (copy)
				{
					// A copied favorites link becomes a new private link owned by the current
					// user. It keeps the same ExternalId, gets empty text and description, and has
					// the destination as parent. If the destination already shows a node for the
					// source item, that node is rebound to the new link and no node is added. The
					// loop continues without recursing.
					if (currItem.NodeTypeId == NodeTypeIds.FavoritesLink)
					{
						BaseItem linkCopy = (BaseItem)((BaseItem)currItem).Clone();
						linkCopy.ExternalId = currItem.ExternalId.ToString();
						linkCopy.ItemId = Guid.NewGuid();
						linkCopy.ParentItemId = destItem.ItemId;
						linkCopy.Description = string.Empty;
						linkCopy.Text = string.Empty;
						if (currItem.NodeTypeId == NodeTypeIds.FavoritesLink)
						{
							linkCopy.Private = true;
						}
						linkCopy.UserId = DataAccessor.UserId;
						TreeListNode copiedNode = GetCopiedNode(destinationNode, currItem);
						if (copiedNode != null)
						{
							linkCopy.SetAssignedNode(copiedNode);
							copiedNode.Tag = linkCopy;
						}
						DataAccessor.BaseItemSet(linkCopy);
						DataAccessor.BaseItemSortSet(destItem);
						continue;
					}
					IBaseItem copiedItem;
					// A public item pasted where the user lacks _CreateSubItems_ on the
					// destination becomes a private copy owned by the current user. It is cloned
					// with a new id, converted by ConvertPublicItemToPrivateItem and saved, and
					// its properties data and usage are written again for the new item. Otherwise
					// DataAccessor.ItemCopy makes the copy under the destination.
					if (!currItem.Private && !DataAccessor.SecurityItemIsAllowedForIdent(destItem, "_CreateSubItems_"))
					{
						copiedItem = (BaseItem)((BaseItem)currItem).Clone();
						((BaseItem)copiedItem).ItemId = Guid.NewGuid();
						((BaseItem)copiedItem).ParentItemId = destItem.ItemId;
						((BaseItem)copiedItem).Private = true;
						((BaseItem)copiedItem).UserId = DataAccessor.UserId;
						// The name is made unique before and again after the conversion, and each
						// call appends one more suffix. Example: "Web" becomes "Web (1)" and then
						// "Web (1) (1)", provided neither name is taken and the conversion keeps
						// the text.
						MakeCopyNameUnique(copiedItem, destItem);
						DataAccessor.ConvertPublicItemToPrivateItem(copiedItem);
						MakeCopyNameUnique(copiedItem, destItem);
						DataAccessor.BaseItemSet(copiedItem);
						// The loops run over list copies, not over the item's live collections.
						List<PropertiesItemData> propertiesDataList = new List<PropertiesItemData>();
						foreach (PropertiesItemData propertiesDatum in copiedItem.PropertiesData)
						{
							propertiesDataList.Add(propertiesDatum);
						}
						List<PropertiesItemUsage> propertiesUsageList = new List<PropertiesItemUsage>();
						foreach (PropertiesItemUsage propertiesU in copiedItem.PropertiesUsage)
						{
							propertiesUsageList.Add(propertiesU);
						}
						foreach (PropertiesItemData propertiesData in propertiesDataList)
						{
							DataAccessor.PropertiesSet(copiedItem, propertiesData);
						}
						foreach (PropertiesItemUsage propertiesUsage in propertiesUsageList)
						{
							DataAccessor.PropertiesUsageSet(copiedItem, propertiesUsage);
						}
					}
					else
					{
						copiedItem = DataAccessor.ItemCopy(currItem, destItem.ItemId);
            
						MakeCopyNameUnique(copiedItem, destItem);
						DataAccessor.BaseItemSet(copiedItem);
					}
					// Each copy gets a fresh node with its Tag and assigned node set, so
					// RefreshNode can find it by item. The first copy of the paste is remembered
					// for focusing.
					TreeListNode copiedItemNode = m_TreeBuilder.AddNodeFromBaseItem(destinationNode.Nodes, copiedItem);
					copiedItemNode.Tag = copiedItem;
					if (Guid.Empty.Equals(firstPastedGuid))
					{
						firstPastedGuid = copiedItem.ItemId;
					}
					copiedItem.SetAssignedNode(copiedItemNode);
					// Children are copied recursively into the new node from a list snapshot of
					// the source node's children.
					if (node.Nodes != null && node.Nodes.Count > 0)
					{
						List<TreeListNode> childNodes = new List<TreeListNode>();
						foreach (TreeListNode childNode in node.Nodes)
						{
							childNodes.Add(childNode);
						}
						CopyNodesToItem(childNodes, copiedItemNode, copy);
					}
				}
				else
				{
					// For a move, the old parent id is kept so that, after the item is saved under
					// its new parent, its node can be found and removed from the old parent node.
					// If the old parent is not a node in this tree, nothing is removed.
					Guid parentItemId = currItem.ParentItemId;
					if (currItem.ParentItemId != destItem.ItemId)
					{
						((BaseItem)currItem).ParentItemId = destItem.ItemId;
					}
					DataAccessor.BaseItemSet(currItem);
					DataAccessor.BaseItemSortSet(destItem);
					TreeListNode oldParentNode = TreeListHelper.GetNodeById(TreeList.Nodes, parentItemId);
					if (oldParentNode != null)
					{
						TreeListNode movedNode = null;
						foreach (TreeListNode siblingNode in oldParentNode.Nodes)
						{
							if (((IBaseItem)siblingNode.Tag).ItemId == ((IBaseItem)node.Tag).ItemId)
							{
								movedNode = siblingNode;
							}
						}
						if (movedNode != null)
						{
							oldParentNode.Nodes.Remove(movedNode);
						}
					}
				}
			}
			if (!destItem.Sort)
			{
				CheckChildNodesSequence(destinationNode);
			}
		}

		/// <summary>
		/// Appends " (n)" using the lowest n, starting at 1, that no current child of itemOver has,
		/// even when the plain name is free. Example: "Server" with children "Server (1)" and
		/// "Server (2)" becomes "Server (3)". Sibling names are read from DataAccessor, not from
		/// the tree.
		/// </summary>
		private void MakeCopyNameUnique(IBaseItem copyItem, IBaseItem itemOver)
		{
			List<string> siblingNames = new List<string>();
			foreach (IBaseItem item in DataAccessor.BaseItemGetChilds(itemOver.ItemId))
			{
				siblingNames.Add(item.Text);
			}
			bool searching = true;
			int i;
			for (i = 0; searching; i++)
			{
				string candidateName = string.Format("{0} ({1})", copyItem.Text, i + 1);
				if (!siblingNames.Contains(candidateName))
				{
					copyItem.Text = candidateName;
					searching = false;
				}
			}
		}

		/// <summary>
		/// Works like cut but with Copy set to true, and the clipboard isn't cleared first. It
		/// indexes the selection directly, so it needs a selected node. Calling the selection
		/// handler afterwards recomputes PasteEnabled now that the clipboard holds node data.
		/// </summary>
		private void MenuItemCopy_Click(object sender, EventArgs e)
		{
			IBaseItem baseItem = TreeList.Selection[0].Tag as IBaseItem;
			if (baseItem == null)
			{
				return;
			}
			NodesCopyData dataObject = new NodesCopyData();
			dataObject.NodeIds = SelectedNodeIds;
			dataObject.Copy = true;
			dataObject.CopyNodeTypeId = baseItem.NodeTypeId;
			Clipboard.SetDataObject(new DataObject(dataObject));
			TreeList_SelectionChanged(null, null);
		}

		/// <summary>
		/// Asks for confirmation, then deletes the selected items and all their descendants in a
		/// BackgroundWorker under one transaction. The tree nodes are removed when the worker
		/// completes.
		/// </summary>
		private void MenuItemDelete_Click(object sender, EventArgs e)
		{
		    string deleteNames = string.Empty;
		    
		    // Check for Names of deleted Items
		    foreach (TreeListNode node in TreeList.Selection)
		    {
		        string itemName = string.Empty;
		        IBaseItem deleteItem = node.Tag as IBaseItem;
		        itemName = deleteItem.Text;
				// For links, the name shown is the target's text, found by parsing ExternalId as a
				// Guid.
				if (deleteItem.NodeTypeId == NodeTypeIds.FavoritesLink || deleteItem.NodeTypeId == NodeTypeIds.FolderLink)
		        {
		            IBaseItem baseItem = DataAccessor.BaseItemGet(new Guid(deleteItem.ExternalId));
		            if (baseItem != null)
		            {
		                itemName = baseItem.Text;
		            }
		        }
		        if (!string.IsNullOrEmpty(deleteNames)) 
		            deleteNames += ", ";
		        deleteNames += itemName;
		        // The name list stops once it passes 100 characters and then ends with ", ...".
		        // Example: two names of 60 characters give 122 characters after the second, so ",
		        // ..." is added and any further names are left out.
		        if (deleteNames.Length > 100)
		        {
		            deleteNames += ", ...";
		            break;
		        }
		    }

		    // Any answer other than Yes cancels before anything changes.
		    if (XtraMessageBox.Show(this, string.Format(CloudAdminUI.Properties.Resources.Delete_Question, deleteNames), "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
			{
				return;
			}
			Cursor = Cursors.WaitCursor;
			// Selection handling stays suspended until the completion handler runs, so the menu
			// state is not recomputed while the delete is running.
			m_DoNotCheckTreeSelectionChanged = true;
			List<Guid> deleteIds = new List<Guid>();
			// Ids are collected here on the UI thread, because the worker receives only ids.
			deleteIds = AddDeleteItems(deleteIds, TreeList.Selection);
			List<TreeListNode> deleteNodes = new List<TreeListNode>();
			foreach (TreeListNode selNode in TreeList.Selection)
			{
				deleteNodes.Add(selNode);
			}
			BackgroundWorker backgroundWorker = new BackgroundWorker();
			backgroundWorker.WorkerSupportsCancellation = true;
			backgroundWorker.WorkerReportsProgress = true;
			// The completion handler gets the nodes selected now, the ones it removes.
			backgroundWorker.RunWorkerCompleted += (s, ev) => bgwDelItems_RunWorkerCompleted(deleteNodes, ev);
			backgroundWorker.DoWork += bgwDelItems_DoWork;
			backgroundWorker.ProgressChanged += bgwDelItems_ProgressChanged;
			// A progress window is created only if none is open. The worker is passed to it
			// through AssignedBackgroundWorker.
			if (progressWindow == null)
			{
				progressWindow = new CloudAdminCommon.Dialogs.DialogProgress(false);
				progressWindow.AssignedBackgroundWorker = backgroundWorker;
				progressWindow.Show(this);
			}
			// The UI culture travels with the work data, so the worker thread uses the same
			// culture as the UI thread.
			backgroundWorker.RunWorkerAsync(new DeleteItemsData(deleteIds, Thread.CurrentThread.CurrentUICulture, backgroundWorker));
		}

		private void bgwDelItems_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// UserState is a string that is inserted into the DeleteItem resource text together
			// with the percentage.
			progressWindow.SetProgress(string.Format(CloudAdminUI.Properties.Resources.DeleteItem, (string)e.UserState), e.ProgressPercentage);
		}

		/// <summary>
		/// Runs on the worker thread. The transaction starts here and is ended by the completion
		/// handler. The result is true only when BaseItemRemoveList reports success; a failure or
		/// any exception gives false.
		/// </summary>
		private void bgwDelItems_DoWork(object sender, DoWorkEventArgs e)
		{
			DeleteItemsData deleteItemsData = (DeleteItemsData)e.Argument;
			Thread.CurrentThread.CurrentUICulture = deleteItemsData.CurrentCulture;
			bool removeSucceeded = false;
			try
			{
				DataAccessor.StartTransaction();
				removeSucceeded = DataAccessor.BaseItemRemoveList(deleteItemsData.Ids, deleteItemsData.Bgw);
			}
			catch (Exception)
			{
				removeSucceeded = false;
			}
			e.Result = removeSucceeded;
		}

		/// <summary>
		/// Commits or rolls back according to the worker's result and closes the progress window.
		/// On success it removes the nodes captured at the start inside one tree update.
		/// </summary>
		private void bgwDelItems_RunWorkerCompleted(List<TreeListNode> deletedNodes, RunWorkerCompletedEventArgs e)
		{
			bool transactionSucessful = (bool)e.Result;
			DataAccessor.EndTransaction(transactionSucessful);
			if (progressWindow != null)
			{
				progressWindow.Close();
				progressWindow = null;
			}
			if (transactionSucessful)
			{
				treeList.BeginUpdate();
				m_DoNotCheckTreeSelectionChanged = true;
				Cursor.Current = Cursors.WaitCursor;
				// The nodes that were selected when the delete started are removed, independent
				// of the current selection.
				foreach (TreeListNode deletedNode in deletedNodes)
				{
					if (deletedNode != null)
					{
						try
						{
							// A Remove that throws is ignored, so the remaining nodes are still
							// removed.
							deletedNode.Remove();
						}
						catch (Exception)
						{
						}
					}
				}
				treeList.EndUpdate();
			}
			// Afterwards selection handling is enabled again, the menu state is recomputed, and
			// the favorites root's children are rebuilt from data.
			m_DoNotCheckTreeSelectionChanged = false;
			Refresh();
			TreeList_SelectionChanged(null, null);
			RefreshNodeChilds(CloudAdminCommon.Access.DataAccessor.BaseItemGet(ConnectionManager.ID_FAVORITES_ROOT));
			Cursor.Current = Cursors.Default;
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Collects ids depth first, listing each node's descendants before the node itself.
		/// Children of FolderLink nodes are not collected, only the link. Example: folder F holding
		/// connections C1 and C2 gives C1, C2, F.
		/// </summary>
		private List<Guid> AddDeleteItems(List<Guid> deleteList, TreeListMultiSelection nodes)
		{
			foreach (TreeListNode node in nodes)
			{
				IBaseItem baseItem = node.Tag as IBaseItem;
				if (node.Nodes != null && node.Nodes.Count > 0 && baseItem.NodeTypeId != NodeTypeIds.FolderLink)
				{
					AddDeleteItems(deleteList, node.Nodes);
				}
				deleteList.Add(baseItem.ItemId);
			}
			return deleteList;
		}

		/// <summary>
		/// Recursive step over a child collection, with the same rules as the overload for the
		/// selection.
		/// </summary>
		private List<Guid> AddDeleteItems(List<Guid> deleteList, TreeListNodes nodes)
		{
			foreach (TreeListNode node in nodes)
			{
				IBaseItem baseItem = node.Tag as IBaseItem;
				if (node.Nodes != null && node.Nodes.Count > 0 && baseItem.NodeTypeId != NodeTypeIds.FolderLink)
				{
					AddDeleteItems(deleteList, node.Nodes);
				}
				deleteList.Add(baseItem.ItemId);
			}
			return deleteList;
		}

		/// <summary>
		/// Ids of all selected nodes in selection order. Each Tag must be an IBaseItem, or the cast
		/// throws.
		/// </summary>
		public List<Guid> SelectedNodeIds
		{
			get
			{
				List<Guid> selectedIds = new List<Guid>();
				foreach (TreeListNode item in TreeList.Selection)
				{
					selectedIds.Add(((IBaseItem)item.Tag).ItemId);
				}
				return selectedIds;
			}
		}

		/// <summary>
		/// Indexes the selection directly, so callers need a non-empty selection.
		/// </summary>
		public TreeListNode SelectedNode
		{
			get
			{
				return TreeList.Selection[0];
			}
		}

		/// <summary>
		/// Built fresh by CreateContextMenu on each read.
		/// </summary>
		public List<DXMenuItem> ContextMenuItems
		{
			get
			{
				return CreateContextMenu();
			}
		}

		/// <summary>
		/// Opens the properties dialog for all selected ids at once, without the checks
		/// MenuItemProperties_Click makes for multiple nodes.
		/// </summary>
		private void MenuItemMultiEditChilds_Click(object sender, EventArgs e)
		{
			List<Guid> selectedIds = new List<Guid>();
			foreach (TreeListNode item in treeList.Selection)
			{
				selectedIds.Add(((IBaseItem)item.Tag).ItemId);
			}
			using (CloudAdminUI.Dialogs.CustomPropertiesDialog customPropertiesDialog = new CloudAdminUI.Dialogs.CustomPropertiesDialog(selectedIds, this))
			{
				customPropertiesDialog.ShowDialog();
			}
		}

		/// <summary>
		/// With several nodes selected, multi-edit needs the AllowMultiEdit right, no favorites
		/// links and a single node type, and each failure shows its own message. A single node is
		/// first resolved through m_LinkedItems. Links open the dialog for their ExternalId target;
		/// any other item opens as read fresh from DataAccessor.
		/// </summary>
		private void MenuItemProperties_Click(object sender, EventArgs e)
		{
			if (TreeList.Selection.Count > 1)
			{
				if (!DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.AllowMultiEdit))
				{
					XtraMessageBox.Show(this, CloudAdminUI.Properties.Resources.MultiEditNotAllowedDetails, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				if (CheckNodesForFavorites(TreeList.Selection))
				{
					XtraMessageBox.Show(this, CloudAdminUI.Properties.Resources.MultiEditFavoritesDetails, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				if (!CheckNodesForSameType(TreeList.Selection))
				{
					XtraMessageBox.Show(this, CloudAdminUI.Properties.Resources.MultiEditDifferentTypesDetails, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				using (CloudAdminUI.Dialogs.CustomPropertiesDialog customPropertiesDialog = new CloudAdminUI.Dialogs.CustomPropertiesDialog(SelectedNodeIds, this))
				{
					if (customPropertiesDialog.ShowDialog() == DialogResult.OK)
					{
						CheckFindWindowRefresh();
					}
				}
				return;
			}
			// itemToOpen is the stored item, not the node's Tag. For linked nodes, both variables
			// become the item the link map points to.
			IBaseItem baseItem = TreeList.Selection[0].Tag as IBaseItem;
			IBaseItem itemToOpen = CloudAdminCommon.Access.DataAccessor.BaseItemGet(baseItem.ItemId);
			if (TreeListBuilder.m_LinkedItems.ContainsKey(baseItem.ItemId))
			{
				baseItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(TreeListBuilder.m_LinkedItems[baseItem.ItemId]);
				itemToOpen = baseItem;
			}
			if (baseItem == null)
			{
				return;
			}
			if (baseItem.NodeTypeId == NodeTypeIds.FavoritesLink || baseItem.NodeTypeId == NodeTypeIds.FolderLink)
			{
				IBaseItem linkTarget = CloudAdminCommon.Access.DataAccessor.BaseItemGet(new Guid(baseItem.ExternalId));
				if (linkTarget == null)
				{
					return;
				}
				using (CloudAdminUI.Dialogs.CustomPropertiesDialog customPropertiesDialog = new CloudAdminUI.Dialogs.CustomPropertiesDialog(linkTarget, this))
				{
					if (customPropertiesDialog.ShowDialog() == DialogResult.OK)
					{
						CheckFindWindowRefresh();
					}
					return;
				}
			}
			using (CloudAdminUI.Dialogs.CustomPropertiesDialog customPropertiesDialog = new CloudAdminUI.Dialogs.CustomPropertiesDialog(itemToOpen, this))
			{
				if (customPropertiesDialog.ShowDialog() == DialogResult.OK)
				{
					CheckFindWindowRefresh();
				}
			}
		}

		/// <summary>
		/// The first node's type, after resolving linked nodes, is the reference, and any node with
		/// another type returns false. An empty selection returns true.
		/// </summary>
		private bool CheckNodesForSameType(TreeListMultiSelection nodes)
		{
			Guid firstNodeTypeId = Guid.Empty;
			foreach (TreeListNode node in nodes)
			{
				IBaseItem baseItem = node.Tag as IBaseItem;
				if (TreeListBuilder.m_LinkedItems.ContainsKey(baseItem.ItemId))
				{
					baseItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(TreeListBuilder.m_LinkedItems[baseItem.ItemId]);
				}
				if (firstNodeTypeId.Equals(Guid.Empty))
				{
					firstNodeTypeId = baseItem.NodeTypeId;
				}
				if (!firstNodeTypeId.Equals(baseItem.NodeTypeId))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns true as soon as one node, after resolving linked nodes, is a FavoritesLink.
		/// </summary>
		private bool CheckNodesForFavorites(TreeListMultiSelection nodes)
		{
			foreach (TreeListNode node in nodes)
			{
				IBaseItem baseItem = node.Tag as IBaseItem;
				if (TreeListBuilder.m_LinkedItems.ContainsKey(baseItem.ItemId))
				{
					baseItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(TreeListBuilder.m_LinkedItems[baseItem.ItemId]);
				}
				if (baseItem.NodeTypeId == NodeTypeIds.FavoritesLink)
				{
					return true;
				}
			}
			return false;
		}

		private void CheckFindWindowRefresh()
		{
		}

		/// <summary>
		/// Applies the check item's state to every selected node. For each one it saves the Sort
		/// flag, copies it into SortAlphaChecked and rebuilds the node's children so the new order
		/// shows. Senders other than DXMenuCheckItem are ignored.
		/// </summary>
		public void NodeSortAlpha(object sender)
		{
			if (sender is DXMenuCheckItem)
			{
				DXMenuCheckItem dXMenuCheckItem = (DXMenuCheckItem)sender;
				foreach (TreeListNode item in TreeList.Selection)
				{
					BaseItem baseItem = (BaseItem)item.Tag;
					baseItem.Sort = dXMenuCheckItem.Checked;
					CloudAdminCommon.Access.DataAccessor.BaseItemSortSet(baseItem);
					m_MenuStates.SortAlphaChecked = baseItem.Sort;
					RefreshNodeChilds(baseItem);
				}
			}
		}

		private void MenuItemSortAlpha_Click(object sender, EventArgs e)
		{
			NodeSortAlpha(sender);
		}

		/// <summary>
		/// Moves the first selected node one place down among its siblings and saves the order, for
		/// roots through CheckRootNodesSequence and for children through CheckChildNodesSequence.
		/// The old index decides whether anything is saved. Example: index 2 of 5 becomes 3 and is
		/// saved; index 4 of 5 saves nothing.
		/// </summary>
		public void NodeMoveDown()
		{
			TreeListNode treeListNode = TreeList.Selection[0];
			TreeListNode parentNode = treeListNode.ParentNode;
			TreeListNodes treeListNodes = null;
			int nodeIndex = treeListNode.TreeList.GetNodeIndex(treeListNode);
			treeListNode.TreeList.SetNodeIndex(treeListNode, nodeIndex + 1);
			if (parentNode == null)
			{
				treeListNodes = TreeList.Nodes;
			}
			else
			{
				treeListNodes = parentNode.Nodes;
			}
			if (nodeIndex != treeListNodes.Count - 1)
			{
				if (parentNode == null)
				{
					CheckRootNodesSequence(treeListNodes);
				}
				else
				{
					CheckChildNodesSequence(parentNode);
				}
			}
		}

		private void MenuItemMoveDown_Click(object sender, EventArgs e)
		{
			NodeMoveDown();
		}

		/// <summary>
		/// Mirror of NodeMoveDown: the node moves one place up, and nothing is saved when its old
		/// index was 0.
		/// </summary>
		public void NodeMoveUp()
		{
			TreeListNode treeListNode = TreeList.Selection[0];
			TreeListNode parentNode = treeListNode.ParentNode;
			TreeListNodes treeListNodes = null;
			int nodeIndex = treeListNode.TreeList.GetNodeIndex(treeListNode);
			treeListNode.TreeList.SetNodeIndex(treeListNode, nodeIndex - 1);
			if (parentNode == null)
			{
				treeListNodes = TreeList.Nodes;
			}
			else
			{
				treeListNodes = parentNode.Nodes;
			}
			if (nodeIndex != 0)
			{
				if (parentNode == null)
				{
					CheckRootNodesSequence(treeListNodes);
				}
				else
				{
					CheckChildNodesSequence(parentNode);
				}
			}
		}

		private void MenuItemMoveUp_Click(object sender, EventArgs e)
		{
			NodeMoveUp();
		}

		/// <summary>
		/// Saves the current tree index of every child as its Sequence, but only when the parent
		/// doesn't sort alphabetically. Example: after the third child moves to the front, the
		/// children are stored as 0, 1 and 2 in their new order.
		/// </summary>
		private void CheckChildNodesSequence(TreeListNode parentNode)
		{
			if (!((IBaseItem)parentNode.Tag).Sort)
			{
				foreach (TreeListNode node in parentNode.Nodes)
				{
					IBaseItem baseItem = (IBaseItem)node.Tag;
					((BaseItem)baseItem).Sequence = node.TreeList.GetNodeIndex(node);
					DataAccessor.BaseItemSequenceSet(baseItem);
				}
			}
		}

		/// <summary>
		/// Among root nodes, only items whose stored Sequence differs from their current index are
		/// written, so unchanged roots cause no data call.
		/// </summary>
		private void CheckRootNodesSequence(TreeListNodes rootNodes)
		{
			foreach (TreeListNode rootNode in rootNodes)
			{
				IBaseItem baseItem = (IBaseItem)rootNode.Tag;
				if (baseItem.Sequence != rootNode.TreeList.GetNodeIndex(rootNode))
				{
					((BaseItem)baseItem).Sequence = rootNode.TreeList.GetNodeIndex(rootNode);
					DataAccessor.BaseItemSequenceSet(baseItem);
				}
			}
		}

		/// <summary>
		/// True when the Control bit is set in the drag key state.
		/// </summary>
		private bool IsCopy(DragDropKeyState key)
		{
			return (key & DragDropKeyState.Control) != 0;
		}

		private void LoadSettings()
		{
			m_HoverType = CloudAdminCommon.Access.ConfigDataAccessor.ConnectionSettings.ConnectionTooltip;
		}

		/// <summary>
		/// Affects every cell of FolderLink rows: the current font is made italic and the color is
		/// parsed from m_FolderLinkColor.
		/// </summary>
		private void TreeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
		{
			if (e.Node.Tag is IBaseItem && ((IBaseItem)e.Node.Tag).NodeTypeId == NodeTypeIds.FolderLink)
			{
				e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Italic);
				e.Appearance.ForeColor = ColorTranslator.FromHtml(m_FolderLinkColor);
			}
		}

		/// <summary>
		/// When SelectConnectedTabWhenSelectTreeView is set, focusing a connection or application
		/// also selects it in the connection manager. Linked nodes and favorites links are first
		/// resolved to the item they stand for.
		/// </summary>
		private void TreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			if (e.Node == null || e.Node.Tag == null)
			{
				return;
			}
			IBaseItem baseItem = e.Node.Tag as IBaseItem;
			if (TreeListBuilder.m_LinkedItems.ContainsKey(baseItem.ItemId))
			{
				baseItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(TreeListBuilder.m_LinkedItems[baseItem.ItemId]);
			}
			if (baseItem.NodeTypeId == NodeTypeIds.FavoritesLink)
			{
				baseItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(new Guid(baseItem.ExternalId));
			}
			if (baseItem != null && (baseItem.NodeTypeId == NodeTypeIds.Connection || baseItem.NodeTypeId == NodeTypeIds.Application) && CloudAdminCommon.Access.ConfigDataAccessor.ConnectionSettings.SelectConnectedTabWhenSelectTreeView)
			{
				CloudAdminCommon.Access.ConnectionManagerAccessor.ConnectionManager.Select(baseItem.ItemId);
			}
		}

		/// <summary>
		/// Right-clicking a node that is already selected doesn't move the focus, so a
		/// multi-selection survives opening the context menu. With exactly Shift or exactly Control
		/// held, a node whose type differs from the first selected node cannot be focused, which
		/// keeps a selection to one type.
		/// </summary>
		private void TreeList_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
		{
			if (Control.MouseButtons == MouseButtons.Right && treeList.Selection.Count > 0 && treeList.Selection.Contains(e.Node))
			{
				e.CanFocus = false;
			}
			if (Control.ModifierKeys == Keys.Shift || Control.ModifierKeys == Keys.Control)
			{
				if (treeList.Selection.Count > 0)
				{
					IBaseItem firstSelectedItem = treeList.Selection[0].Tag as IBaseItem;
					IBaseItem focusItem = e.Node.Tag as IBaseItem;
					if (firstSelectedItem.NodeTypeId != focusItem.NodeTypeId)
					{
						e.CanFocus = false;
					}
				}
			}

		}

		/// <summary>
		/// Cancels in-place editing for items whose ParentItemId equals Guid.Empty.
		/// </summary>
		private void TreeList_ShowingEditor(object sender, CancelEventArgs e)
		{
			if (((IBaseItem)treeList.FocusedNode.Tag).ParentItemId.Equals(Guid.Empty))
			{
				e.Cancel = true;
			}
		}

		private void TreeList_EditFormShowing(object sender, EditFormShowingEventArgs e)
		{
		}

		/// <summary>
		/// Keyboard shortcuts: Enter without Control runs the double-click action. Control with C,
		/// V or X runs copy, paste or cut. Control with the OEM plus key moves down, and with OEM
		/// minus moves up. Every shortcut except Enter also needs its flag in m_MenuStates, and
		/// handled keys are suppressed.
		/// </summary>
		private void TreeList_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyValue == 13 && !e.Control)
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
				TreeList_DoubleClick(null, null);
			}
			else if (e.KeyValue == 67 && e.Control && m_MenuStates.CopyEnabled)
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
				MenuItemCopy_Click(null, null);
			}
			else if (e.KeyValue == 86 && e.Control)
			{
				if (m_MenuStates.PasteEnabled)
				{
					e.Handled = true;
					e.SuppressKeyPress = true;
					MenuItemPaste_Click(null, null);
				}
			}
			else if (e.KeyValue == 88 && e.Control)
			{
				if (m_MenuStates.CutEnabled)
				{
					e.Handled = true;
					e.SuppressKeyPress = true;
					MenuItemCut_Click(null, null);
				}
			}
			else if (e.KeyValue == 187 && e.Control)
			{
				if (m_MenuStates.MoveDownEnabled)
				{
					e.Handled = true;
					e.SuppressKeyPress = true;
					MenuItemMoveDown_Click(null, null);
				}
			}
			else if (e.KeyValue == 189 && e.Control && m_MenuStates.MoveUpEnabled)
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
				MenuItemMoveUp_Click(null, null);
			}
		}

		/// <summary>
		/// Saves an inline edit. Name and description are written on the item itself. For
		/// connections, the other columns go into their ConnectionProperties, which are serialized
		/// to XML and saved as ConnectionProperties property data. Only a value that differs from
		/// the stored one counts as a change, and each saved change refreshes the focused node.
		/// </summary>
		private void TreeList_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
			// The auto-filter row has no item behind it and is skipped.
			if (treeList.FocusedNode == null || treeList.FocusedNode is TreeListAutoFilterNode)
			{
				return;
			}
			IBaseItem baseItem = treeList.FocusedNode.Tag as IBaseItem;
			ConnectionProperties connectionProperties = null;
			// Edits on linked nodes and favorites links are applied to the item they point to.
			if (TreeListBuilder.m_LinkedItems.ContainsKey(baseItem.ItemId))
			{
				baseItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(TreeListBuilder.m_LinkedItems[baseItem.ItemId]);
			}
			if (baseItem.NodeTypeId == NodeTypeIds.FavoritesLink)
			{
				baseItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(new Guid(baseItem.ExternalId));
			}
			bool baseItemChanged = false;
			bool connectionPropertiesChanged = false;
			if (treeList.FocusedColumn == columnName && e.Value.ToString() != baseItem.Text)
			{
				baseItem.Text = e.Value.ToString();
				baseItemChanged = true;
			}
			else if (treeList.FocusedColumn == columnDesc && e.Value.ToString() != baseItem.Description)
			{
				baseItem.Description = e.Value.ToString();
				baseItemChanged = true;
			}
			else if (baseItem.NodeTypeId == NodeTypeIds.Connection)
			{
				ConnectionParameter connectionOnlyWithConnectionProps = CloudAdminCommon.Helper.StandardItemHelper.GetConnectionOnlyWithConnectionProps(baseItem.ItemId);
				if (connectionOnlyWithConnectionProps != null && connectionOnlyWithConnectionProps.ConnectionProperties != null)
				{
					connectionProperties = connectionOnlyWithConnectionProps.ConnectionProperties;
					if (treeList.FocusedColumn == columnDest && e.Value.ToString() != connectionProperties.Destination)
					{
						connectionProperties.Destination = e.Value.ToString();
						connectionPropertiesChanged = true;
					}
					if (treeList.FocusedColumn == columnIp && e.Value.ToString() != connectionProperties.IpAddress)
					{
						connectionProperties.IpAddress = e.Value.ToString();
						connectionPropertiesChanged = true;
					}
					// The protocol combo text is converted back through ProtocolsHelper before it
					// is compared.
					if (treeList.FocusedColumn == columnProt)
					{
						ConnectionProtocols protocolFromText = ProtocolsHelper.GetProtocolFromText(e.Value.ToString());
						if (protocolFromText != connectionProperties.Protocol)
						{
							connectionProperties.Protocol = protocolFromText;
							connectionPropertiesChanged = true;
						}
					}
					else if (treeList.FocusedColumn == columnCustom1 && e.Value.ToString() != connectionProperties.Custom1)
					{
						connectionProperties.Custom1 = e.Value.ToString();
						connectionPropertiesChanged = true;
					}
					else if (treeList.FocusedColumn == columnCustom2 && e.Value.ToString() != connectionProperties.Custom2)
					{
						connectionProperties.Custom2 = e.Value.ToString();
						connectionPropertiesChanged = true;
					}
					else if (treeList.FocusedColumn == columnCustom3 && e.Value.ToString() != connectionProperties.Custom3)
					{
						connectionProperties.Custom3 = e.Value.ToString();
						connectionPropertiesChanged = true;
					}
				}
			}
			if (baseItemChanged)
			{
				DataAccessor.BaseItemSet(baseItem);
				TreeListBuilder.RefreshNode(treeList.FocusedNode, baseItem, false);
			}
			if (connectionPropertiesChanged)
			{
				PropertiesItemData propertiesItemData = new PropertiesItemData();
				propertiesItemData.PropertiesId = NodeRolePropertyIds.ConnectionProperties;
				propertiesItemData.ItemId = baseItem.ItemId;
				propertiesItemData.XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(ConnectionProperties), connectionProperties);
				DataAccessor.PropertiesSet(baseItem, propertiesItemData);
				TreeListBuilder.RefreshNode(treeList.FocusedNode, baseItem, false);
			}
		}

		/// <summary>
		/// Recomputes m_MenuStates from the first selected node and the user's rights, then
		/// notifies the desktop through TreeSelectionChanged. The local flags start from the
		/// defaults below and are narrowed by node type, root or session position, multiple
		/// selection, sync state and security checks.
		/// </summary>
		private void TreeList_SelectionChanged(object sender, EventArgs e)
		{
			if (m_DoNotCheckTreeSelectionChanged)
			{
				return;
			}
			// Right-click selection stays on only with fewer than two selected nodes, so a
			// right-click doesn't replace a multi-selection.
			treeList.OptionsSelection.SelectNodesOnRightClick = (treeList.Selection.Count < 2);
			TreeListNode selectedNode = (treeList.Selection.Count > 0) ? SelectedNode : null;
			if (m_MenuStates.PossibleNewTypes != null)
			{
				m_MenuStates.PossibleNewTypes.Clear();
			}
			m_MenuStates.IsSyncedItem = false;
			bool deleteRenameAllowed = false;
			bool canCreateChildren = false;
			bool isNotRoot = false;
			bool deleteRight = true;
			bool editRight = true;
			bool createRight = true;
			bool multipleSelected = false;
			bool isFavoritesLink = false;
			bool isLink = false;
			bool isFavoritesFolder = false;
			bool isFolderLink = false;
			bool isSession = false;
			bool isMultiEditFolder = false;
			bool multiEditAllowed = false;
			string multiEditText = string.Empty;
			IBaseItem baseItem = null;
			if (selectedNode != null)
			{
				IBaseItem linkTarget = null;
				baseItem = (IBaseItem)selectedNode.Tag;
				if (baseItem == null)
				{
					// A selected node without an item returns here, leaving the menu state partly
					// reset and the desktop not notified.
					return;
				}
				if (TreeListBuilder.m_LinkedItems.ContainsKey(baseItem.ItemId))
				{
					// The synced flag is cleared at the start of this handler and only set here.
					m_MenuStates.IsSyncedItem = true;
					baseItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(TreeListBuilder.m_LinkedItems[baseItem.ItemId]);
				}
				if (baseItem != null)
				{
					if (baseItem.NodeTypeId == NodeTypeIds.FavoritesLink)
					{
						isFavoritesLink = true;
					}
					if (baseItem.NodeTypeId == NodeTypeIds.FavoritesLink || baseItem.NodeTypeId == NodeTypeIds.FolderLink)
					{
						isLink = true;
						// A link whose ExternalId is not a valid Guid, or whose target is missing,
						// leaves linkTarget null, and the link itself is used.
						try
						{
							linkTarget = CloudAdminCommon.Access.DataAccessor.BaseItemGet(new Guid(baseItem.ExternalId));
						}
						catch (Exception)
						{
						}
					}
					if (baseItem.NodeTypeId == NodeTypeIds.FolderFavorites)
					{
						isFavoritesFolder = true;
					}
					if (baseItem.NodeTypeId == NodeTypeIds.FolderLink)
					{
						isFolderLink = true;
					}
					
					INodeType nodeType;
					// PropertiesEnabled is false for sessions, and their menu uses the Session
					// node type.
					if (baseItem.NodeTypeId == NodeTypeIds.Session)
					{
						nodeType = NodeTypesAccessor.GetNodeType(NodeTypeIds.Session);
						isSession = true;
						m_MenuStates.PropertiesEnabled = false;
					}
					else
					{
						nodeType = NodeTypesAccessor.GetNodeType(baseItem.NodeTypeId);
						m_MenuStates.PropertiesEnabled = true;
					}
					
					multipleSelected = (TreeList.Selection.Count > 1);
					multiEditText = string.Empty;
					// The multi-edit-children item shows only for connection, credential and
					// application folders.
					isMultiEditFolder = (nodeType.NodeTypeId == NodeTypeIds.FolderConnections || nodeType.NodeTypeId == NodeTypeIds.FolderCredentials || nodeType.NodeTypeId == NodeTypeIds.FolderApplications);
					if (isMultiEditFolder)
					{
						multiEditText = CloudAdminUI.Properties.Resources.Command_MultiEditChilds;
					}
					// Multi-edit is enabled by the AllowMultiEdit right, or for links and
					// favorites folders without it.
					multiEditAllowed = (DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.AllowMultiEdit) || isLink || isFavoritesFolder);
					// Root nodes and sessions cannot be deleted or renamed. isNotRoot, which Copy
					// needs, is set only for nodes that are neither.
					if (selectedNode.ParentNode == null || isSession)
					{
						deleteRenameAllowed = false;
					}
					else
					{
						deleteRenameAllowed = true;
						isNotRoot = true;
					}
					if (multipleSelected)
					{
						deleteRenameAllowed = false;
					}
					// CurrentItemId and CurrentItemText follow the link target when there is one,
					// and are cleared for multiple selections and sessions.
					if (multipleSelected || isSession)
					{
						m_MenuStates.CurrentItemId = Guid.Empty;
						m_MenuStates.CurrentItemText = string.Empty;
					}
					else if (linkTarget != null)
					{
						m_MenuStates.CurrentItemId = linkTarget.ItemId;
						m_MenuStates.CurrentItemText = linkTarget.Text;
					}
					else
					{
						m_MenuStates.CurrentItemId = baseItem.ItemId;
						m_MenuStates.CurrentItemText = baseItem.Text;
					}
					// The possible new child types are the node type's child relations not marked
					// ReadOnlyNew, without duplicates. Synced items get none.
					if (!m_MenuStates.IsSyncedItem)
					{
						foreach (INodeRelation child in nodeType.Childs)
						{
							if (!child.ReadOnlyNew)
							{
								canCreateChildren = true;
								INodeType childNodeType = NodeTypesAccessor.GetNodeType(child.NodeTypeId);
								if (m_MenuStates.PossibleNewTypes == null)
								{
									m_MenuStates.PossibleNewTypes = new List<Guid>();
								}
								if (!m_MenuStates.PossibleNewTypes.Contains(childNodeType.NodeTypeId))
								{
									m_MenuStates.PossibleNewTypes.Add(childNodeType.NodeTypeId);
								}
							}
						}
					}
					m_MenuStates.SortAlphaVisible = false;
					// Connections, applications and credentials can move up or down only when
					// their parent isn't sorted alphabetically. For links, the link target's
					// parent decides.
					if (baseItem.NodeTypeId == NodeTypeIds.Connection || baseItem.NodeTypeId == NodeTypeIds.Application || baseItem.NodeTypeId == NodeTypeIds.Credential)
					{
						if (linkTarget != null)
						{
							m_MenuStates.MoveUpEnabled = !linkTarget.ParentSort;
							m_MenuStates.MoveDownEnabled = !linkTarget.ParentSort;
						}
						else
						{
							m_MenuStates.MoveUpEnabled = !baseItem.ParentSort;
							m_MenuStates.MoveDownEnabled = !baseItem.ParentSort;
						}
					}
					// Folders also show the alphabetical sort item, checked from their own Sort
					// flag.
					if (baseItem.NodeTypeId == NodeTypeIds.FolderFavorites || baseItem.NodeTypeId == NodeTypeIds.FolderLink || baseItem.NodeTypeId == NodeTypeIds.FolderConnections || baseItem.NodeTypeId == NodeTypeIds.FolderApplications || baseItem.NodeTypeId == NodeTypeIds.FolderCredentials)
					{
						m_MenuStates.SortAlphaChecked = baseItem.Sort;
						m_MenuStates.MoveUpEnabled = !baseItem.ParentSort;
						m_MenuStates.MoveDownEnabled = !baseItem.ParentSort;
						m_MenuStates.SortAlphaVisible = true;
					}
					canCreateChildren = (canCreateChildren && !multipleSelected && !m_MenuStates.IsSyncedItem);
					// Rights are checked only for public items; for private items delete, edit and
					// create keep their defaults of true. Create also counts as allowed when the
					// user has the _Private_ right.
					if (baseItem != null && !baseItem.Private)
					{
						if (!isFavoritesLink)
						{
							deleteRight = DataAccessor.SecurityItemIsAllowedForIdent(baseItem, "_Delete_");
						}
						else
						{
							// For a favorites link, the walk stops at the nearest favorites folder
							// or at the root. The _Delete_ right is checked whenever the node has
							// a parent at all.
							TreeListNode parentNode = selectedNode;
							IBaseItem ancestorItem = null;
							while (parentNode.ParentNode != null)
							{
								parentNode = parentNode.ParentNode;
								ancestorItem = (parentNode.Tag as IBaseItem);
								if (ancestorItem.NodeTypeId == NodeTypeIds.FolderFavorites)
								{
									break;
								}
							}
							if (ancestorItem != null)
							{
								deleteRight = DataAccessor.SecurityItemIsAllowedForIdent(baseItem, "_Delete_");
							}
						}
						editRight = CloudAdminCommon.Access.DataAccessor.SecurityItemIsAllowedForIdent(baseItem, "_Edit_");
						createRight = CloudAdminCommon.Access.DataAccessor.SecurityItemIsAllowedForIdent(baseItem, "_CreateSubItems_");
						if (!createRight)
						{
							createRight = CloudAdminCommon.Access.DataAccessor.SecurityItemIsAllowedForIdent(baseItem, "_Private_");
						}
					}
					// For links, the edit right is taken from the link target.
					if (isLink && linkTarget != null)
					{
						editRight = CloudAdminCommon.Access.DataAccessor.SecurityItemIsAllowedForIdent(linkTarget, "_Edit_");
					}
				}
			}
			else
			{
				// With no selection, properties and copy are switched off.
				m_MenuStates.PropertiesEnabled = false;
				m_MenuStates.CopyEnabled = false;
			}
			bool moveAllowed = CloudAdminCommon.Access.DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.MoveItems);
			bool copyAllowed = CloudAdminCommon.Access.DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.CopyItems);
			// The flags are combined here. New and Paste share the same conditions. CopyEnabled is
			// false for root nodes and favorites folders.
			m_MenuStates.NewEnabled = (canCreateChildren && createRight && !m_MenuStates.IsSyncedItem);
			m_MenuStates.CopyEnabled = (isNotRoot && editRight && copyAllowed && !isFavoritesFolder);
			m_MenuStates.PasteEnabled = (canCreateChildren && createRight && !m_MenuStates.IsSyncedItem);
			m_MenuStates.DeleteEnabled = (deleteRenameAllowed && deleteRight && !m_MenuStates.IsSyncedItem);
			m_MenuStates.MultiEditEnabled = multiEditAllowed;
			m_MenuStates.MultiEditVisible = isMultiEditFolder;
			m_MenuStates.MultiEditText = multiEditText;
			if (isLink || isFolderLink)
			{
				m_MenuStates.DeleteCaption = CloudAdminUI.Properties.Resources.Command_RemoveFavorite;
			}
			else
			{
				m_MenuStates.DeleteCaption = CloudAdminUI.Properties.Resources.Command_Delete;
			}
			// Outside favorites folders and links, DeleteEnabled is replaced by IsDeleteAllowed,
			// which also blocks items inside folder links. Cut then requires delete plus the
			// MoveItems right.
			if (!isFavoritesFolder && !isFavoritesLink)
			{
				m_MenuStates.DeleteEnabled = (IsDeleteAllowed() && !m_MenuStates.IsSyncedItem);
			}
			m_MenuStates.CutEnabled = (m_MenuStates.DeleteEnabled && moveAllowed && !m_MenuStates.IsSyncedItem);
			m_MenuStates.RenameEnabled = (deleteRenameAllowed && editRight && !isFolderLink);
			// The focused column narrows rename: connections cannot be renamed from the Type
			// column, and other items only from the name or description column.
			if (baseItem == null)
			{
				m_MenuStates.RenameEnabled = false;
			}
			else if (baseItem.NodeTypeId == NodeTypeIds.Connection)
			{
				if (treeList.FocusedColumn == columnType)
				{
					m_MenuStates.RenameEnabled = false;
				}
			}
			else if (treeList.FocusedColumn != columnName && treeList.FocusedColumn != columnDesc)
			{
				m_MenuStates.RenameEnabled = false;
			}
			// Paste stays on only if the clipboard holds NodesCopyData whose node type can be
			// created here. A favorites link can also go wherever a favorites folder can be
			// created. Clipboard errors leave paste off.
			if (m_MenuStates.PasteEnabled)
			{
				m_MenuStates.PasteEnabled = false;
				try
				{
					IDataObject dataObject = Clipboard.GetDataObject();
					if (dataObject.GetDataPresent(typeof(NodesCopyData)))
					{
						NodesCopyData nodesCopyData = null;
						try
						{
							nodesCopyData = (NodesCopyData)dataObject.GetData(typeof(NodesCopyData));
						}
						catch (Exception)
						{
						}
						if (nodesCopyData != null && m_MenuStates.PossibleNewTypes != null)
						{
							if (m_MenuStates.PossibleNewTypes.Contains(NodeTypeIds.FolderFavorites) && nodesCopyData.CopyNodeTypeId.Equals(NodeTypeIds.FavoritesLink))
							{
								m_MenuStates.PasteEnabled = true;
							}
							else
							{
								m_MenuStates.PasteEnabled = m_MenuStates.PossibleNewTypes.Contains(nodesCopyData.CopyNodeTypeId);
							}
						}
						else
						{
							m_MenuStates.PasteEnabled = false;
						}
					}
				}
				catch (Exception)
				{
				}
			}
			CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.TreeSelectionChanged();
		}

		/// <summary>
		/// True when the node or any of its ancestors is a FolderLink. The recursion ends at the
		/// root.
		/// </summary>
		private bool IsLinkedItem(TreeListNode node)
		{
			IBaseItem baseItem = (IBaseItem)node.Tag;
			if (baseItem == null)
			{
				return false;
			}
			if (baseItem.NodeTypeId == NodeTypeIds.FolderLink)
			{
				return true;
			}
			if (node.ParentNode != null)
			{
				return IsLinkedItem(node.ParentNode);
			}
			return false;
		}

		/// <summary>
		/// The rules apply in order. There is no delete while a delete runs, with no selection, or
		/// on roots and sessions. Favorites folders and links may always be deleted. Nothing inside
		/// a folder link may be. Private items need _Private_, and public items need _Delete_.
		/// </summary>
		private bool IsDeleteAllowed()
		{
			if (m_DoNotCheckTreeSelectionChanged)
			{
				return false;
			}
			// Count is checked before SelectedNode is read, because SelectedNode indexes the
			// selection directly.
			if (TreeList.Selection.Count == 0 || SelectedNode == null)
			{
				return false;
			}
			bool isSession = false;
			TreeListNode selectedNode = SelectedNode;
			if (selectedNode == null)
			{
				return false;
			}
			IBaseItem baseItem = (IBaseItem)selectedNode.Tag;
			isSession = (baseItem.NodeTypeId == NodeTypeIds.Session);
			if (selectedNode.ParentNode == null || isSession)
			{
				return false;
			}
			if (baseItem.NodeTypeId == NodeTypeIds.FolderFavorites || baseItem.NodeTypeId == NodeTypeIds.FavoritesLink)
			{
				return true;
			}
			if (selectedNode.ParentNode != null && IsLinkedItem(selectedNode.ParentNode))
			{
				return false;
			}
			if (baseItem.Private)
			{
				if (!DataAccessor.SecurityItemIsAllowedForIdent(baseItem, "_Private_"))
				{
					return false;
				}
			}
			else if (!DataAccessor.SecurityItemIsAllowedForIdent(baseItem, "_Delete_"))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Copies m_MenuStates onto the reusable menu items. It runs each time the node menu opens,
		/// so the items reflect the last selection change.
		/// </summary>
		private void SetMenuStates()
		{
			menuItemNew.Enabled = m_MenuStates.NewEnabled;
			menuItemCut.Enabled = m_MenuStates.CutEnabled;
			menuItemCopy.Enabled = m_MenuStates.CopyEnabled;
			menuItemPaste.Enabled = m_MenuStates.PasteEnabled;
			menuItemProperties.Enabled = m_MenuStates.PropertiesEnabled;
			menuItemMultiEditChilds.Enabled = m_MenuStates.MultiEditEnabled;
			menuItemMultiEditChilds.Visible = m_MenuStates.MultiEditVisible;
			menuItemMultiEditChilds.Caption = m_MenuStates.MultiEditText;
			menuItemRename.Enabled = m_MenuStates.RenameEnabled;
			menuItemDelete.Enabled = m_MenuStates.DeleteEnabled;
			menuItemDelete.Caption = m_MenuStates.DeleteCaption;
			menuItemMoveUp.Enabled = m_MenuStates.MoveUpEnabled;
			menuItemMoveDown.Enabled = m_MenuStates.MoveDownEnabled;
			menuItemSortAlpha.Checked = m_MenuStates.SortAlphaChecked;
		}

		/// <summary>
		/// Prepares an unsaved child item of the first selected node's item and opens the
		/// properties dialog for it. Its image, type and text come from childType.
		/// </summary>
		public void NewItemClick(INodeType childType)
		{
			TreeListNode selectedNode = SelectedNode;
			if (selectedNode == null)
			{
				return;
			}
			IBaseItem baseItem = (IBaseItem)selectedNode.Tag;
			if (baseItem == null)
			{
				return;
			}
			BaseItem newItem = new BaseItem();
			newItem.ImageId = childType.ImageId;
			newItem.NodeTypeId = childType.NodeTypeId;
			newItem.ParentItemId = baseItem.ItemId;
			newItem.Text = childType.Text;
			// Private is decided in steps, and later steps win: true in the LocalClient
			// environment, true for credentials, true without _CreateSubItems_, false without
			// _Private_. For every type except credentials the result is then replaced, so only
			// favorites folders are private. Example: a credential with both rights in another
			// environment ends up private and gets the private credential image, while a
			// connection ends up public.
			newItem.Private = (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.LocalClient);
			if (newItem.NodeTypeId == NodeTypeIds.Credential)
			{
				newItem.Private = true;
			}
			if (!DataAccessor.SecurityItemIsAllowedForIdent(baseItem, "_CreateSubItems_"))
			{
				newItem.Private = true;
			}
			if (!DataAccessor.SecurityItemIsAllowedForIdent(baseItem, "_Private_"))
			{
				newItem.Private = false;
			}
			if (newItem.NodeTypeId == NodeTypeIds.Credential)
			{
				if (newItem.Private)
				{
					newItem.ImageId = ImageIds.Credential_Private;
				}
			}
			else
			{
				newItem.Private = (newItem.NodeTypeId == NodeTypeIds.FolderFavorites);
			}
			using (CloudAdminUI.Dialogs.CustomPropertiesDialog customPropertiesDialog = new CloudAdminUI.Dialogs.CustomPropertiesDialog(newItem, this))
			{
				if (customPropertiesDialog.ShowDialog() == DialogResult.OK)
				{
					CheckFindWindowRefresh();
				}
			}
		}

		/// <summary>
		/// Click handler for the items of the New submenu. Each item's Tag holds the INodeType set
		/// when the popup was built.
		/// </summary>
		private void MenuItem_Click(object sender, EventArgs e)
		{
			if (typeof(DXMenuItem).IsInstanceOfType(sender))
			{
				INodeType childType = (INodeType)((DXMenuItem)sender).Tag;
				NewItemClick(childType);
			}
		}

		private void TreeList_DragLeave(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Decides the drop effect while dragging. A drag that can't be resolved, a node over
		/// itself, or no target returns without setting an effect. Dragged sessions get no effect.
		/// </summary>
		private void TreeList_DragOver(object sender, DragEventArgs e)
		{
			DXDragEventArgs dxDragEventArgs = e.GetDXDragEventArgs(treeList);
			IBaseItem baseItem;
			try
			{
				baseItem = (IBaseItem)dxDragEventArgs.Node.Tag;
			}
			catch (Exception)
			{
				return;
			}
			if (dxDragEventArgs.Node == dxDragEventArgs.TargetNode)
			{
				return;
			}
			if (dxDragEventArgs.TargetNode == null)
			{
				return;
			}
			IBaseItem destinationItem = (IBaseItem)dxDragEventArgs.TargetNode.Tag;
			INodeType destinationNodeType = NodeTypesAccessor.GetNodeType(destinationItem.NodeTypeId);
			IBaseItem draggedItem = (IBaseItem)dxDragEventArgs.Node.Tag;
			INodeType draggedNodeType = NodeTypesAccessor.GetNodeType(draggedItem.NodeTypeId);
			if (draggedNodeType.NodeTypeId == NodeTypeIds.Session)
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			// Dropping Before or After a node means dropping into its parent. This is refused next
			// to root nodes.
			if (dxDragEventArgs.DragInsertPosition == DragInsertPosition.After || dxDragEventArgs.DragInsertPosition == DragInsertPosition.Before)
			{
				if (dxDragEventArgs.TargetNode.ParentNode == null)
				{
					e.Effect = DragDropEffects.None;
					return;
				}
				NodeTypesAccessor.GetNodeType(((IBaseItem)dxDragEventArgs.TargetNode.Tag).NodeTypeId);
				destinationItem = (IBaseItem)dxDragEventArgs.TargetNode.ParentNode.Tag;
				destinationNodeType = NodeTypesAccessor.GetNodeType(destinationItem.NodeTypeId);
			}
			// Into a favorites folder, connections, applications, credentials, their folders,
			// links and favorites folders are accepted. Plain items and favorites folders are
			// copied, which TreeList_DragDrop turns into a link. Links move, or copy when exactly
			// Control is held.
			if (destinationNodeType.NodeTypeId == NodeTypeIds.FolderFavorites)
			{
				if (draggedNodeType.NodeTypeId == NodeTypeIds.Application || draggedNodeType.NodeTypeId == NodeTypeIds.FolderApplications || draggedNodeType.NodeTypeId == NodeTypeIds.Connection || draggedNodeType.NodeTypeId == NodeTypeIds.FolderConnections || draggedNodeType.NodeTypeId == NodeTypeIds.Credential || draggedNodeType.NodeTypeId == NodeTypeIds.FolderCredentials || draggedNodeType.NodeTypeId == NodeTypeIds.FolderLink || draggedNodeType.NodeTypeId == NodeTypeIds.FavoritesLink || draggedNodeType.NodeTypeId == NodeTypeIds.FolderFavorites)
				{
					e.Effect = DragDropEffects.All;
					if (draggedNodeType.NodeTypeId != NodeTypeIds.FavoritesLink && draggedNodeType.NodeTypeId != NodeTypeIds.FolderLink)
					{
						e.Effect = DragDropEffects.Copy;
						return;
					}
					if (Control.ModifierKeys == Keys.Control)
					{
						e.Effect = DragDropEffects.Copy;
						return;
					}
					e.Effect = DragDropEffects.Move;
				}
			}
			else
			{
				// Elsewhere, a public item cannot go into a private destination, and the dragged
				// type must be one of the destination's child types. A public destination also
				// needs _CreateSubItems_. Control copies, dropping onto one's own descendant is
				// refused, and otherwise the item moves.
				if (destinationItem.Private && !draggedItem.Private)
				{
					e.Effect = DragDropEffects.None;
					return;
				}
				foreach (INodeRelation child in destinationNodeType.Childs)
				{
					if (child.NodeTypeId == draggedNodeType.NodeTypeId)
					{
						if (!destinationItem.Private && !DataAccessor.SecurityItemIsAllowedForIdent(destinationItem, "_CreateSubItems_"))
						{
							e.Effect = DragDropEffects.None;
						}
						else if (Control.ModifierKeys == Keys.Control)
						{
							e.Effect = DragDropEffects.Copy;
						}
						else if (DragNodeToChildNode(dxDragEventArgs.Node, dxDragEventArgs.TargetNode))
						{
							e.Effect = DragDropEffects.None;
						}
						else
						{
							e.Effect = DragDropEffects.Move;
						}
						return;
					}
				}
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// True when dragNode is an ancestor of targetNode. Example: dragging A onto C in A/B/C
		/// walks from C to B to A and returns true. The target itself is not compared.
		/// </summary>
		private bool DragNodeToChildNode(TreeListNode dragNode, TreeListNode targetNode)
		{
			while (targetNode.ParentNode != null)
			{
				targetNode = targetNode.ParentNode;
				if (targetNode == dragNode)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Applies the drop for every selected node, using the effect decided in TreeList_DragOver.
		/// For Before or After, the target's parent becomes the destination and the target serves
		/// as the sibling for positioning.
		/// </summary>
		private void TreeList_DragDrop(object sender, DragEventArgs e)
		{
			DXDragEventArgs dxDragEventArgs = e.GetDXDragEventArgs(treeList);
			bool linksOrCopiesCreated = false;
			IBaseItem baseItem = (IBaseItem)dxDragEventArgs.TargetNode.Tag;
			IBaseItem siblingItem = null;
			IBaseItem droppedOnItem = baseItem;
			TreeListNode dropParentNode = null;
			if (dxDragEventArgs.DragInsertPosition == DragInsertPosition.After || dxDragEventArgs.DragInsertPosition == DragInsertPosition.Before)
			{
				if (dxDragEventArgs.TargetNode.ParentNode == null)
				{
					return;
				}
				baseItem = (IBaseItem)dxDragEventArgs.TargetNode.ParentNode.Tag;
				dropParentNode = dxDragEventArgs.TargetNode.ParentNode;
				siblingItem = (IBaseItem)dxDragEventArgs.TargetNode.Tag;
			}
			else
			{
				dropParentNode = dxDragEventArgs.TargetNode;
			}
			foreach (TreeListNode item in treeList.Selection)
			{
				IBaseItem draggedItem = (IBaseItem)item.Tag;
				if (baseItem.NodeTypeId == NodeTypeIds.FolderFavorites)
				{
					if (draggedItem.NodeTypeId == NodeTypeIds.FavoritesLink || draggedItem.NodeTypeId == NodeTypeIds.FolderLink || draggedItem.NodeTypeId == NodeTypeIds.FolderFavorites)
					{
						// Copying into favorites creates a new FavoritesLink. A favorites link
						// keeps its ExternalId, while a folder link or favorites folder gets the
						// dragged item's own id. For Before or After, the new node is put at the
						// target's index.
						if (e.Effect == DragDropEffects.Copy)
						{
							BaseItem favoritesLink = (BaseItem)((BaseItem)draggedItem).Clone();
							if (draggedItem.NodeTypeId == NodeTypeIds.FavoritesLink)
							{
								favoritesLink.ExternalId = draggedItem.ExternalId.ToString();
							}
							else
							{
								favoritesLink.ExternalId = draggedItem.ItemId.ToString();
							}
							favoritesLink.ItemId = Guid.NewGuid();
							favoritesLink.NodeTypeId = NodeTypeIds.FavoritesLink;
							favoritesLink.Description = string.Empty;
							favoritesLink.Text = string.Empty;
							favoritesLink.UserId = DataAccessor.UserId;
							if (dxDragEventArgs.DragInsertPosition == DragInsertPosition.AsChild)
							{
								favoritesLink.ParentItemId = baseItem.ItemId;
								m_TreeBuilder.AddNodeFromBaseItem(dxDragEventArgs.TargetNode.Nodes, favoritesLink);
							}
							else
							{
								if (siblingItem != null)
								{
									favoritesLink.ParentItemId = siblingItem.ParentItemId;
								}
								TreeListNode node = m_TreeBuilder.AddNodeFromBaseItem(dxDragEventArgs.TargetNode.ParentNode.Nodes, favoritesLink);
								treeList.SetNodeIndex(node, treeList.GetNodeIndex(dxDragEventArgs.TargetNode));
							}
							DataAccessor.BaseItemSet(favoritesLink);
							linksOrCopiesCreated = true;
						}
						else
						{
							// Moving a link saves a clone with the new parent id. For Before or
							// After, its node also moves to the sibling's index.
							BaseItem movedLink = (BaseItem)((BaseItem)draggedItem).Clone();
							if (dxDragEventArgs.DragInsertPosition == DragInsertPosition.AsChild)
							{
								if (movedLink.ParentItemId != baseItem.ItemId)
								{
									movedLink.ParentItemId = baseItem.ItemId;
								}
							}
							else if (siblingItem != null)
							{
								if (movedLink.ParentItemId != baseItem.ItemId)
								{
									movedLink.ParentItemId = siblingItem.ParentItemId;
								}
								TreeListNode siblingNode = siblingItem.GetAssignedNode();
								TreeListNode draggedNode = draggedItem.GetAssignedNode();
								int siblingIndex = siblingNode.TreeList.GetNodeIndex(siblingNode);
								siblingNode.TreeList.SetNodeIndex(draggedNode, siblingIndex);
							}
							DataAccessor.BaseItemSet(movedLink);
						}
					}
					else
					{
						// Any other item dropped on a favorites folder becomes a new link to it.
						// Folder types give a FolderLink and everything else a FavoritesLink, both
						// with empty text and description and owned by the current user.
						BaseItem newLink = (BaseItem)((BaseItem)draggedItem).Clone();
                        newLink.ExternalId = draggedItem.ItemId.ToString();
						newLink.ItemId = Guid.NewGuid();
						newLink.Description = string.Empty;
						newLink.Text = string.Empty;
						newLink.UserId = DataAccessor.UserId;
						if (draggedItem.NodeTypeId == NodeTypeIds.FolderApplications || draggedItem.NodeTypeId == NodeTypeIds.FolderCredentials || draggedItem.NodeTypeId == NodeTypeIds.FolderConnections || draggedItem.NodeTypeId == NodeTypeIds.FolderLink)
						{
							newLink.NodeTypeId = NodeTypeIds.FolderLink;
						}
						else
						{
							newLink.NodeTypeId = NodeTypeIds.FavoritesLink;
						}
						if (dxDragEventArgs.DragInsertPosition == DragInsertPosition.AsChild)
						{
							newLink.ParentItemId = baseItem.ItemId;
							m_TreeBuilder.AddNodeFromBaseItem(dxDragEventArgs.TargetNode.Nodes, newLink);
						}
						else if (siblingItem != null)
						{
							newLink.ParentItemId = siblingItem.ParentItemId;
							TreeListNode linkNode = m_TreeBuilder.AddNodeFromBaseItem(dxDragEventArgs.TargetNode.ParentNode.Nodes, newLink);
							treeList.SetNodeIndex(linkNode, treeList.GetNodeIndex(dxDragEventArgs.TargetNode));
						}
						DataAccessor.BaseItemSet(newLink);
						linksOrCopiesCreated = true;
					}
				}
				else if (e.Effect == DragDropEffects.Copy)
				{
					// Outside favorites, a copy is made with DataAccessor.ItemCopy under the
					// target or under the sibling's parent. For Before or After it is placed at
					// the target's index.
					if (dxDragEventArgs.DragInsertPosition == DragInsertPosition.AsChild)
					{
						IBaseItem copiedItem = DataAccessor.ItemCopy(draggedItem, baseItem.ItemId);
						m_TreeBuilder.AddNodeFromBaseItem(dxDragEventArgs.TargetNode.Nodes, copiedItem);
					}
					else if (siblingItem != null)
					{
						IBaseItem copiedItem = DataAccessor.ItemCopy(draggedItem, siblingItem.ParentItemId);
						TreeListNode copyNode = m_TreeBuilder.AddNodeFromBaseItem(dxDragEventArgs.TargetNode.ParentNode.Nodes, copiedItem);
						treeList.SetNodeIndex(copyNode, treeList.GetNodeIndex(dxDragEventArgs.TargetNode));
					}
					linksOrCopiesCreated = true;
				}
				else if (e.Effect == DragDropEffects.Move)
				{
					// A move as child saves a clone with the new parent. A move Before or After
					// changes the parent only when sibling and dragged item have different
					// parents, then puts the node at the sibling's index.
					if (dxDragEventArgs.DragInsertPosition == DragInsertPosition.AsChild)
					{
						BaseItem movedItem = (BaseItem)((BaseItem)draggedItem).Clone();
						if (movedItem.ParentItemId != baseItem.ItemId)
						{
							movedItem.ParentItemId = baseItem.ItemId;
						}
						DataAccessor.BaseItemSet(movedItem);
					}
					else if (siblingItem != null)
					{
						TreeListNode siblingNode = siblingItem.GetAssignedNode();
						TreeListNode draggedNode = draggedItem.GetAssignedNode();
						int siblingIndex = siblingNode.TreeList.GetNodeIndex(siblingNode);
						if (dxDragEventArgs.DragInsertPosition == DragInsertPosition.After || dxDragEventArgs.DragInsertPosition == DragInsertPosition.Before)
						{
							if (siblingItem.ParentItemId != draggedItem.ParentItemId)
							{
								((BaseItem)draggedItem).ParentItemId = baseItem.ItemId;
								DataAccessor.BaseItemSet(draggedItem);
							}
							siblingNode.TreeList.SetNodeIndex(draggedNode, siblingIndex);
						}
					}
				}
			}
			// The dropped-on item's Sort flag decides whether the children of dropParentNode get
			// their sequences saved. For Before or After that item is the sibling target, not the
			// parent.
			if (!droppedOnItem.Sort)
			{
				CheckChildNodesSequence(dropParentNode);
			}
			dropParentNode.Expand();
			// When links or copies were created, the effect is cleared so the tree list doesn't
			// also move the dragged nodes.
			if (linksOrCopiesCreated)
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// After a drop, the destination's children are rebuilt from data and their order is saved
		/// unless the destination sorts alphabetically.
		/// </summary>
		private void TreeList_AfterDropNode(object sender, AfterDropNodeEventArgs e)
		{
			m_TreeBuilder.RefreshNodeChilds(e.DestinationNode.Nodes, (IBaseItem)e.DestinationNode.Tag);
			if (!((IBaseItem)e.DestinationNode.Tag).Sort)
			{
				CheckChildNodesSequence(e.DestinationNode);
			}
		}

		/// <summary>
		/// Root nodes cannot be dragged. Public items need the _Edit_ right, checked on the node
		/// the drag starts from.
		/// </summary>
		private void TreeList_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
		{
			if (e.Node.ParentNode == null)
			{
				e.CanDrag = false;
				return;
			}
			m_DragNodes = e.Nodes;
			IBaseItem baseItem = (IBaseItem)e.Node.Tag;
			if (!baseItem.Private && !DataAccessor.SecurityItemIsAllowedForIdent(baseItem, "_Edit_"))
			{
				e.CanDrag = false;
			}
		}

		/// <summary>
		/// Builds the tooltip text for an item from m_HoverType: destination, IP and protocol lines
		/// for connections as the mode includes them, with '&amp;' mnemonic markers removed from
		/// the labels. The description is added when present. With lock tracking on, the item-state
		/// text follows on a new line. Example: ProtocolDestination gives a destination line and
		/// then a protocol line.
		/// </summary>
		private ToolTipControlInfo CreateNodeTooltip(IBaseItem item, object cellInfo)
		{
			string text = string.Empty;
			if (item.NodeTypeId == NodeTypeIds.Connection)
			{
				ConnectionParameter connectionOnlyWithConnectionProps = CloudAdminCommon.Helper.StandardItemHelper.GetConnectionOnlyWithConnectionProps(item.ItemId);
				if (connectionOnlyWithConnectionProps != null)
				{
					if (m_HoverType == HoverConnectionTooltip.Destination || m_HoverType == HoverConnectionTooltip.DestinationDescription || m_HoverType == HoverConnectionTooltip.ProtocolDestination || m_HoverType == HoverConnectionTooltip.ProtocolDestinationDescription)
					{
						text = text + CloudAdminUI.Properties.Resources.TooltipConnectionDestination.Replace("&", "") + " " + connectionOnlyWithConnectionProps.ConnectionProperties.Destination;
						text += "\r\n";
					}
					if (m_HoverType == HoverConnectionTooltip.IPDescription || m_HoverType == HoverConnectionTooltip.IP || m_HoverType == HoverConnectionTooltip.ProtocolIPDescription)
					{
						text = text + CloudAdminUI.Properties.Resources.TooltipConnectionIP.Replace("&", "") + " " + connectionOnlyWithConnectionProps.ConnectionProperties.IpAddress;
						text += "\r\n";
					}
					if (m_HoverType == HoverConnectionTooltip.ProtocolDescription || m_HoverType == HoverConnectionTooltip.Protocol || m_HoverType == HoverConnectionTooltip.ProtocolDestination || m_HoverType == HoverConnectionTooltip.ProtocolDestinationDescription || m_HoverType == HoverConnectionTooltip.ProtocolIPDescription)
					{
						text = text + CloudAdminUI.Properties.Resources.TooltipConnectionProtocol.Replace("&", "") + " " + connectionOnlyWithConnectionProps.ConnectionProperties.Protocol;
						text += "\r\n";
					}
				}
			}
			if (!string.IsNullOrEmpty(item.Description))
			{
				text = text + CloudAdminUI.Properties.Resources.TooltipConnectionDescription.Replace("&", "") + " " + item.Description;
			}
			if (ConfigDataAccessor.LockStatusSettings.ActivateTracking && (m_HoverType == HoverConnectionTooltip.ClosedByUserData || m_HoverType == HoverConnectionTooltip.CheckoutData || m_HoverType == HoverConnectionTooltip.DescriptionAndCheckoutData))
			{
				// The state text is computed twice; the first result only decides whether a line
				// break goes before it.
				string objectStateTooltipText = GetObjectStateTooltipText(item.ItemId);
				if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(objectStateTooltipText))
				{
					text += Environment.NewLine;
				}
				text += GetObjectStateTooltipText(item.ItemId);
			}
			return new ToolTipControlInfo(cellInfo, text, item.Text, ToolTipIconType.Hand);
		}

		/// <summary>
		/// Formats an item's state for tooltips. The start time is shown as local short date and
		/// time, and the message depends on the state type and on whether the state belongs to the
		/// current user. For other users it adds the user name and the ExtraTag client text with
		/// "Client:" removed. A comment goes on its own line. With no state record the result is an
		/// empty string.
		/// </summary>
		private string GetObjectStateTooltipText(Guid itemId)
		{
			string text = string.Empty;
			ItemStateProperties itemStateProperties = CloudAdminCommon.Access.DataAccessor.ItemStateGet(itemId);
			if (itemStateProperties != null)
			{
				string startTime = itemStateProperties.Start.ToLocalTime().ToShortDateString() + " " + itemStateProperties.Start.ToLocalTime().ToShortTimeString();
				string clientInfo = itemStateProperties.ExtraTag.Replace("Client:", string.Empty);
				if (itemStateProperties.UserId == CloudAdminCommon.Access.DataAccessor.UserId)
				{
					if (itemStateProperties.StateType == ItemStateTypes.Connected)
					{
						text = string.Format(CloudAdminUI.Properties.Resources.Tooltip_ItemState_Connected, startTime);
					}
					else if (itemStateProperties.StateType == ItemStateTypes.Checkout)
					{
						text = string.Format(CloudAdminUI.Properties.Resources.Tooltip_ItemState_Checkout, startTime);
					}
					else if (itemStateProperties.StateType == ItemStateTypes.CheckoutAndConnected)
					{
						text = string.Format(CloudAdminUI.Properties.Resources.Tooltip_ItemState_CheckoutAndConnected, startTime);
					}
				}
				else
				{
					if (itemStateProperties.StateType == ItemStateTypes.Connected)
					{
						text = string.Format(CloudAdminUI.Properties.Resources.Tooltip_ItemState_OtherUser_Connected, startTime, itemStateProperties.UserName);
					}
					else if (itemStateProperties.StateType == ItemStateTypes.Checkout)
					{
						text = string.Format(CloudAdminUI.Properties.Resources.Tooltip_ItemState_OtherUser_Checkout, startTime, itemStateProperties.UserName);
					}
					else if (itemStateProperties.StateType == ItemStateTypes.CheckoutAndConnected)
					{
						text = string.Format(CloudAdminUI.Properties.Resources.Tooltip_ItemState_OtherUser_CheckoutAndConnected, startTime, itemStateProperties.UserName);
					}
					if (!string.IsNullOrEmpty(clientInfo))
					{
						text = text + " (" + clientInfo + ")";
					}
				}
				if (!string.IsNullOrEmpty(itemStateProperties.Comment))
				{
					text += Environment.NewLine;
					text += itemStateProperties.Comment;
				}
			}
			return text;
		}

		/// <summary>
		/// Tooltip for the State column. Only connections get one, and null means no tooltip is
		/// shown.
		/// </summary>
		private ToolTipControlInfo CreateItemStateTooltip(IBaseItem item, object cellInfo)
		{
			string text = string.Empty;
			if (item.NodeTypeId == NodeTypeIds.Connection)
			{
				text = GetObjectStateTooltipText(item.ItemId);
			}
			if (string.IsNullOrEmpty(text))
			{
				return null;
			}
			return new ToolTipControlInfo(cellInfo, text, item.Text, ToolTipIconType.Hand);
		}

		/// <summary>
		/// Finds the node under the mouse. The State column shows the item-state tooltip and any
		/// other column shows the node tooltip, in both cases only for connections.
		/// </summary>
		private void ToolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			if (e.SelectedControl is TreeList)
			{
				TreeListHitInfo treeListHitInfo = ((TreeList)e.SelectedControl).CalcHitInfo(e.ControlMousePosition);
				if (treeListHitInfo.Node == null)
				{
					return;
				}
				object cellInfo = new TreeListCellToolTipInfo(treeListHitInfo.Node, treeListHitInfo.Column, null);
				if (treeListHitInfo.Node.Tag is IBaseItem)
				{
					IBaseItem baseItem = (IBaseItem)treeListHitInfo.Node.Tag;
					if (treeListHitInfo.Column.Name == "State")
					{
						if (baseItem.NodeTypeId == NodeTypeIds.Connection)
						{
							e.Info = CreateItemStateTooltip(baseItem, cellInfo);
						}
					}
					else if (baseItem.NodeTypeId == NodeTypeIds.Connection)
					{
						e.Info = CreateNodeTooltip(baseItem, cellInfo);
					}
				}
			}
		}

		/// <summary>
		/// Guid.Empty when no node is focused.
		/// </summary>
		public Guid GetFocusedNodeId()
		{
			if (treeList.FocusedNode == null)
			{
				return Guid.Empty;
			}
			return ((IBaseItem)treeList.FocusedNode.Tag).ItemId;
		}

		/// <summary>
		/// Item id of the first selected node, or Guid.Empty with an empty selection.
		/// </summary>
		public Guid GetSelectedNodeId()
		{
			if (treeList.Selection == null || treeList.Selection.Count == 0)
			{
				return Guid.Empty;
			}
			return ((IBaseItem)treeList.Selection[0].Tag).ItemId;
		}

		/// <summary>
		/// Item of the first selected node, or null with an empty selection.
		/// </summary>
		public IBaseItem GetSelectedNodeBaseItem()
		{
			if (treeList.Selection == null || treeList.Selection.Count == 0)
			{
				return null;
			}
			return (IBaseItem)treeList.Selection[0].Tag;
		}

		public List<Guid> GetExpandedNodeIds()
		{
			return TreeListHelper.ExpandedNodesGet(treeList.Nodes, null);
		}

		/// <summary>
		/// An empty imageId restores the image of the node's own item; any other id is looked up
		/// directly. The normal and selected image indexes are set together, and only when the
		/// index changes.
		/// </summary>
		public void ChangeNodeImage(TreeListNode node, Guid imageId)
		{
			int imageIndex = 0;
			if (Guid.Empty.Equals(imageId))
			{
				imageIndex = TreeListBuilder.GetImageIndex(((IBaseItem)node.Tag).ImageId);
			}
			else
			{
				imageIndex = TreeListBuilder.GetImageIndex(imageId);
			}
			if (imageIndex != node.ImageIndex)
			{
				node.ImageIndex = imageIndex;
				node.SelectImageIndex = imageIndex;
			}
		}

		/// <summary>
		/// Looks the node up by item id and does nothing when it isn't in the tree.
		/// </summary>
		public void ChangeNodeImage(Guid itemId, Guid imageId)
		{
			TreeListNode nodeById = TreeListHelper.GetNodeById(TreeList.Nodes, itemId);
			if (nodeById != null)
			{
				ChangeNodeImage(nodeById, imageId);
			}
		}

		/// <summary>
		/// Node menus are rebuilt on each popup. Plug-in items for the selected item come first,
		/// then the standard items with states from SetMenuStates.
		/// </summary>
		private void TreeList_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			if (e.MenuType == TreeListMenuType.Node)
			{
				TreeListNode treeListNode = treeList.Selection[0];
				if (treeListNode == null)
				{
					return;
				}
				IBaseItem baseItem = (IBaseItem)treeListNode.Tag;
				if (baseItem == null)
				{
					return;
				}
				IBaseItem linkedItem = null;
				// A synced node reaches the plug-ins as a temporary FavoritesLink whose ExternalId
				// is the linked id, so it resolves to a target item plus a link item just like a
				// real favorites link.
				if (m_TreeBuilder.m_LinkedItems.ContainsKey(baseItem.ItemId))
				{
					Guid linkedItemId = m_TreeBuilder.m_LinkedItems[baseItem.ItemId];
					baseItem = new BaseItem();
					baseItem.ExternalId = linkedItemId.ToString();
					((BaseItem)baseItem).NodeTypeId = NodeTypeIds.FavoritesLink;
				}
				if (baseItem.NodeTypeId == NodeTypeIds.FavoritesLink)
				{
					linkedItem = baseItem;
					baseItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(new Guid(baseItem.ExternalId));
				}
				List<DXMenuItem> extensionMenuItemsForNode = CloudAdminCommon.Access.PlugInAccessor.GetExtensionMenuItemsForNode(baseItem, treeList, linkedItem);
				contextMenu = new TreeListMenu(treeList);
				foreach (DXMenuItem item in extensionMenuItemsForNode)
				{
					contextMenu.Items.Add(item);
				}
				SetMenuStates();
				// For nodes that are not synced, the New submenu is refilled from
				// PossibleNewTypes, with each child carrying its node type in Tag.
				if (!m_MenuStates.IsSyncedItem)
				{
					menuItemNew.Items.Clear();
					if (m_MenuStates.PossibleNewTypes != null)
					{
						foreach (Guid possibleNewType in m_MenuStates.PossibleNewTypes)
						{
							DXMenuItem dXMenuItem = new DXMenuItem();
							INodeType nodeType = NodeTypesAccessor.GetNodeType(possibleNewType);
							dXMenuItem.Caption = nodeType.Text;
							dXMenuItem.ImageOptions.SvgImage = ImagesAccessor.GetSvgImage(nodeType.ImageId);
							dXMenuItem.Tag = nodeType;
							dXMenuItem.Click += MenuItem_Click;
							menuItemNew.Items.Add(dXMenuItem);
						}
					}
				}
				if (m_MenuStates.SortAlphaVisible)
				{
					contextMenu.Items.Add(menuItemSortAlpha);
				}
				contextMenu.Items.Add(menuItemMoveUp);
				contextMenu.Items.Add(menuItemMoveDown);
				if (CloudAdminCommon.Access.ConfigDataAccessor.ContextMenuSettings.ShowExpandCollapse)
				{
					contextMenu.Items.Add(menuItemExpandCollapse);
				}
				contextMenu.Items.Add(menuItemNew);
				contextMenu.Items.Add(menuItemRename);
				contextMenu.Items.Add(menuItemDelete);
				contextMenu.Items.Add(menuItemCut);
				contextMenu.Items.Add(menuItemCopy);
				contextMenu.Items.Add(menuItemPaste);
				contextMenu.Items.Add(menuItemProperties);
				contextMenu.Items.Add(menuItemMultiEditChilds);
				e.Menu = contextMenu;
			}
			else if (e.MenuType == TreeListMenuType.Column)
			{
				e.Menu.Remove(TreeListStringId.MenuColumnSortDescending);
				e.Menu.Remove(TreeListStringId.MenuColumnSortAscending);
			}
		}

		/// <summary>
		/// Filter returns the active filter string, Find returns the find panel text, and any other
		/// view type returns the saved tree layout.
		/// </summary>
		public string GetCurrentView(ViewType viewType)
		{
			if (viewType == ViewType.Filter)
			{
				return treeList.ActiveFilterString;
			}
			if (viewType == ViewType.Find)
			{
				return treeList.FindFilterText;
			}
			return CloudAdminCommon.Helper.LayoutSaveHelper.GetTreeListLayout(treeList);
		}

		/// <summary>
		/// Reverse of GetCurrentView. For Find, the panel is opened before its text is set.
		/// </summary>
		public void SetCurrentView(ViewType viewType, string data)
		{
			if (viewType == ViewType.Filter)
			{
				treeList.ActiveFilterString = data;
			}
			else if (viewType == ViewType.Find)
			{
				treeList.ShowFindPanel();
				treeList.FindFilterText = data;
			}
			else
			{
				CloudAdminCommon.Helper.LayoutSaveHelper.RestoreTreeListLayout(TreeList, data);
			}
		}

		/// <summary>
		/// Runs the plug-in double-click action for the focused node's item after resolving linked
		/// nodes. Favorites links act on their target, and sessions and items that don't resolve do
		/// nothing. The selection check only guards against an empty selection; the item comes from
		/// the focused node.
		/// </summary>
		private void TreeList_DoubleClick(object sender, EventArgs e)
		{
			if (treeList.Selection == null || treeList.Selection.Count == 0)
			{
				return;
			}
			IBaseItem baseItem = (IBaseItem)treeList.FocusedNode.Tag;
			if (baseItem.NodeTypeId == NodeTypeIds.Session)
			{
				return;
			}
			if (m_TreeBuilder.m_LinkedItems.ContainsKey(baseItem.ItemId))
			{
				baseItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(m_TreeBuilder.m_LinkedItems[baseItem.ItemId]);
			}
			if (baseItem == null)
			{
				return;
			}
			// Each double click is logged in memoEdit1, which the designer keeps hidden.
			memoEdit1.Text = memoEdit1.Text + "DoubleClick - " + baseItem.Text + Environment.NewLine;
			if (baseItem.NodeTypeId == NodeTypeIds.FavoritesLink)
			{
				IBaseItem linkTarget = CloudAdminCommon.Access.DataAccessor.BaseItemGet(new Guid(baseItem.ExternalId));
				if (linkTarget != null)
				{
					CloudAdminCommon.Access.PlugInAccessor.ExecuteDoubleClickOnNode(linkTarget.ItemId, linkTarget.NodeTypeId);
				}
			}
			else
			{
				CloudAdminCommon.Access.PlugInAccessor.ExecuteDoubleClickOnNode(baseItem.ItemId, baseItem.NodeTypeId);
			}
		}

		/// <summary>
		/// Disposes the designer container, which owns imageList and both tooltip controllers, and
		/// then the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: treeList fills a scrollable control, with the hidden working-profile
		/// panel and the hidden memo docked at the bottom. The tree gets the tooltip controller and
		/// four repository editors. repositoryItemTextEditIP and repositoryItemTextEditMAC use
		/// regular-expression masks, and the MAC one allows blank input. LocalizeControls later
		/// sets the ViewStyle chosen here again.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.treeList = new DevExpress.XtraTreeList.TreeList();
			this.repositoryItemComboBoxProtocol = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemTextEditIP = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemTextEditMAC = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.imageList = new DevExpress.Utils.SvgImageCollection(this.components);
			this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
			this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(this.components);
			this.panelWorkingProfile = new DevExpress.XtraEditors.PanelControl();
			this.labelWorkingProfile = new DevExpress.XtraEditors.LabelControl();
			this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
			this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
			this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxProtocol)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditIP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditMAC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelWorkingProfile)).BeginInit();
			this.panelWorkingProfile.SuspendLayout();
			this.xtraScrollableControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// treeList
			// 
			this.treeList.Appearance.HeaderPanel.BackColor = System.Drawing.SystemColors.ControlDark;
			this.treeList.Appearance.HeaderPanel.FontStyleDelta = System.Drawing.FontStyle.Bold;
			this.treeList.Appearance.HeaderPanel.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.ControlText;
			this.treeList.Appearance.HeaderPanel.Options.UseBackColor = true;
			this.treeList.Appearance.HeaderPanel.Options.UseFont = true;
			this.treeList.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.treeList.CustomizationFormBounds = new System.Drawing.Rectangle(154, 67, 377, 383);
			this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeList.FixedLineWidth = 1;
			this.treeList.HorzScrollStep = 2;
			this.treeList.Location = new System.Drawing.Point(0, 0);
			this.treeList.Margin = new System.Windows.Forms.Padding(2);
			this.treeList.MinWidth = 16;
			this.treeList.Name = "treeList";
			this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBoxProtocol,
            this.repositoryItemTextEditIP,
            this.repositoryItemTextEditMAC,
            this.repositoryItemComboBox1});
            this.treeList.SelectImageList = this.imageList;
			this.treeList.Size = new System.Drawing.Size(307, 397);
			this.treeList.TabIndex = 5;
			this.treeList.ToolTipController = this.toolTipController1;
			this.treeList.TreeLevelWidth = 12;
			this.treeList.ViewStyle = DevExpress.XtraTreeList.TreeListViewStyle.TreeList;
			// 
			// repositoryItemComboBoxProtocol
			// 
			this.repositoryItemComboBoxProtocol.AutoHeight = false;
			this.repositoryItemComboBoxProtocol.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxProtocol.Name = "repositoryItemComboBoxProtocol";
			this.repositoryItemComboBoxProtocol.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemTextEditIP
			// 
			this.repositoryItemTextEditIP.AutoHeight = false;
			this.repositoryItemTextEditIP.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
			this.repositoryItemTextEditIP.MaskSettings.Set("mask", "(([01]?[0-9]?[0-9])|(2[0-4][0-9])|(25[0-5]))\\.(([01]?[0-9]?[0-9])|(2[0-4][0-9])|(25[0" +
        "-5]))\\.(([01]?[0-9]?[0-9])|(2[0-4][0-9])|(25[0-5]))\\.(([01]?[0-9]?[0-9])|(2[0-4][0-9])" +
        "|(25[0-5]))");
			this.repositoryItemTextEditIP.Name = "repositoryItemTextEditIP";
			// 
			// repositoryItemTextEditMAC
			// 
			this.repositoryItemTextEditMAC.AutoHeight = false;
			this.repositoryItemTextEditMAC.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
			this.repositoryItemTextEditMAC.MaskSettings.Set("mask", "([0-9a-fA-F]{2}):([0-9a-fA-F]{2}):([0-9a-fA-F]{2}):([0-9a-fA-F]{2}):([0-9a-fA-F]{2}" +
        "):([0-9a-fA-F]{2})");
			this.repositoryItemTextEditMAC.MaskSettings.Set("allowBlankInput", true);
			this.repositoryItemTextEditMAC.Name = "repositoryItemTextEditMAC";
			// 
			// toolTipController1
			// 
			this.toolTipController1.Rounded = true;
			this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
			// 
			// panelWorkingProfile
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.panelWorkingProfile, DevExpress.Utils.DefaultBoolean.Default);
			this.panelWorkingProfile.Controls.Add(this.labelWorkingProfile);
			this.panelWorkingProfile.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelWorkingProfile.Location = new System.Drawing.Point(0, 397);
			this.panelWorkingProfile.Name = "panelWorkingProfile";
			this.panelWorkingProfile.Size = new System.Drawing.Size(307, 33);
			this.panelWorkingProfile.TabIndex = 7;
			this.panelWorkingProfile.Visible = false;
			// 
			// labelWorkingProfile
			// 
			this.labelWorkingProfile.Appearance.BackColor = System.Drawing.SystemColors.Info;
			this.labelWorkingProfile.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
			this.labelWorkingProfile.Appearance.Options.UseBackColor = true;
			this.labelWorkingProfile.Appearance.Options.UseFont = true;
			this.labelWorkingProfile.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelWorkingProfile.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
			this.labelWorkingProfile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelWorkingProfile.Location = new System.Drawing.Point(2, 2);
			this.labelWorkingProfile.Name = "labelWorkingProfile";
			this.labelWorkingProfile.Size = new System.Drawing.Size(303, 29);
			this.labelWorkingProfile.TabIndex = 0;
			this.labelWorkingProfile.Text = "Working Profile";
			// 
			// xtraScrollableControl1
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this.xtraScrollableControl1, DevExpress.Utils.DefaultBoolean.Default);
			this.xtraScrollableControl1.Controls.Add(this.treeList);
			this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 0);
			this.xtraScrollableControl1.Name = "xtraScrollableControl1";
			this.xtraScrollableControl1.Size = new System.Drawing.Size(307, 397);
			this.xtraScrollableControl1.TabIndex = 8;
			// 
			// memoEdit1
			// 
			this.memoEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.memoEdit1.Location = new System.Drawing.Point(0, 430);
			this.memoEdit1.Name = "memoEdit1";
			this.memoEdit1.Size = new System.Drawing.Size(307, 96);
			this.memoEdit1.TabIndex = 6;
			this.memoEdit1.Visible = false;
			// 
			// repositoryItemComboBox1
			// 
			this.repositoryItemComboBox1.AutoHeight = false;
			this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
			// 
			// XtraTreeBase
			// 
			this.defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.xtraScrollableControl1);
			this.Controls.Add(this.panelWorkingProfile);
			this.Controls.Add(this.memoEdit1);
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "XtraTreeBase";
			this.Size = new System.Drawing.Size(307, 526);
			((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxProtocol)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditIP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditMAC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelWorkingProfile)).EndInit();
			this.panelWorkingProfile.ResumeLayout(false);
			this.xtraScrollableControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
