/*
 * Lists the connections, credentials and applications held in a tree list in a grid and filters
 * them by a text typed into the search box. RefreshData walks the tree once and caches one
 * FindItem per item in m_AllItems, reading the stored property XML only when the chosen attribute
 * or the Load all box needs it. ExecuteFind then filters that cache on every search and binds the
 * matches to the grid as a DataTable. A timer delays the search while the user is still typing.
 * The grid selection decides which of Goto, Connect and Start can be used, and the search
 * settings, grid layout and dock panel state are saved when the control closes.
 */
using CloudAdminCommon.Access;
using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;
using CloudAdminCommon.DataObjects;
using DevExpress.Utils;
using CloudAdminAPI.Helper;
using CommonHelper.Helper;
using System.Data;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Interfaces;
using CloudAdminAPI.Access;
using CommonUIHelper.KeyValue;
using CloudAdminCommon.Helper;
using CloudAdminResources;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using CloudAdminUI.Dialogs;
using DevExpress.Data;
using System.Drawing.Printing;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Repository;
using System.Linq;
using PopupMenuShowingEventArgs = DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs;
using PopupMenuShowingEventHandler = DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler;

namespace CloudAdminUI.DockControls
{
    using Helper = CommonHelper.Helper.Helper;
    public partial class FindControl : UserControl, IDockControlClose
    {
        /// <summary>
        /// Delays the search while typing: each text change restarts it, and its tick runs a single
        /// ExecuteFind.
        /// </summary>
        private System.Windows.Forms.Timer m_Timer;
        /// <summary>
        /// Tree whose top-level nodes hold the connection, credential and application roots that
        /// RefreshData reads.
        /// </summary>
        private TreeList m_TreeList;

        public TreeList TreeList
        {
            get
            {
                return m_TreeList;
            }
            // Assigning a tree rebuilds the item cache but does not filter or rebind the grid;
            // RefreshContent does both.
            set
            {
                m_TreeList = value;
                RefreshData();
            }
        }

        /// <summary>
        /// Starts true so that the combo and text changes made during LocalizeControls do not run a
        /// search; LocalizeControls clears it as its last step.
        /// </summary>
        private bool m_DoNotRefresh = true;
        /// <summary>
        /// Compared with the node type of a single selected row; when they match, the selection
        /// handler leaves the buttons as they are.
        /// </summary>
        private Guid m_LastSelectedNodeType = Guid.Empty;
        /// <summary>
        /// Attribute key that was selected when the cache was last built, or -1 if it has never
        /// been built. Keys above 2 mean property values were loaded.
        /// </summary>
        private int m_LastSelectedAttribute = -1;
        /// <summary>
        /// Unfiltered cache of every item in the chosen scope; ExecuteFind filters it and never
        /// changes it.
        /// </summary>
        private List<FindItem> m_AllItems = new List<FindItem>();
        DevExpress.Utils.Menu.DXMenuItem menuGoto = new DevExpress.Utils.Menu.DXMenuItem();
        DevExpress.Utils.Menu.DXMenuItem menuProperties = new DevExpress.Utils.Menu.DXMenuItem();
        DevExpress.Utils.Menu.DXMenuItem menuCopy = new DevExpress.Utils.Menu.DXMenuItem();
        /// <summary>
        /// Maps an image id to its position in m_SvgImages, so that each image is loaded and added
        /// only once.
        /// </summary>
        private Dictionary<Guid, int> imageMapping = new Dictionary<Guid, int>();
        private SvgImageCollection m_SvgImages = new SvgImageCollection();

        /// <summary>
        /// Order matters here: LocalizeControls runs before the timer exists, so the text change it
        /// causes returns early in textEditFind_EditValueChanged.
        /// </summary>
        public FindControl()
        {
            InitializeComponent();
            LocalizeControls();

            repositoryItemImageComboBox1.Items.Clear();
            gridView1.PopupMenuShowing += new PopupMenuShowingEventHandler(GridView1_PopupMenuShowing);
            gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(GridView1_SelectionChanged);
            // Called once with an empty selection so that Goto, Connect, Start and the menu items
            // start out disabled or hidden.
            GridView1_SelectionChanged(null, null);
            gridView1.DoubleClick += new EventHandler(GridView1_DoubleClick);
            textEditFind.KeyDown += new KeyEventHandler(TextEditFind_KeyDown);
            menuProperties.Click += new EventHandler(MenuProperties_Click);
            menuGoto.Click += new EventHandler(MenuGoto_Click);
            menuCopy.Click += new EventHandler(MenuCopy_Click);
            HelpRequested += new HelpEventHandler(FindControl_HelpRequested);
            gridControl1.KeyDown += new KeyEventHandler(GridControl1_KeyDown);

            m_Timer = new System.Windows.Forms.Timer();
            // Uses the same configured delay that textEditFind_EditValueChanged applies again on
            // every edit.
            m_Timer.Interval = ConfigDataAccessor.QuickSearchSettings.SearchBufferExpireTimeout;
            m_Timer.Tick += new EventHandler(m_Timer_Tick);
            checkEditLoadAll.Checked = ProfileAccessor.Profile.LoadAllFindProperties;
        }

        /// <summary>
        /// Lets F4 and F6 work from the search box as well as from the grid.
        /// </summary>
        private void TextEditFind_KeyDown(object sender, KeyEventArgs e)
        {
            GridControl1_KeyDown(sender, e);
        }

        /// <summary>
        /// F4 connects and F6 starts the selected rows, but only while the matching button is
        /// enabled and visible, which the selection handler allows only for rows of the right type.
        /// </summary>
        private void GridControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 && simpleButtonConnect.Enabled && simpleButtonConnect.Visible)
            {
                simpleButtonConnect_Click(null, null);
            }
            if (e.KeyCode == Keys.F6 && simpleButtonStart.Enabled && simpleButtonStart.Visible)
            {
                simpleButtonStart_Click(null, null);
            }
        }

        /// <summary>
        /// Stops the timer first so that the search runs once per pause in typing. For example,
        /// with a 500 ms timeout, typing "abc" quickly restarts the timer three times and searches
        /// once, 500 ms after the last key.
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            if (m_Timer.Enabled)
            {
                m_Timer.Stop();
            }
            ExecuteFind();
        }

        private void FindControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpFileCaller.OpenHelpTopic(CloudAdminCommon.Helper.HelpTopicIds.Find);
        }

        /// <summary>
        /// Runs only when the double-click hits a row. It connects if the Connect button is
        /// visible, otherwise starts if Start is visible, otherwise goes to the item.
        /// </summary>
        private void GridView1_DoubleClick(object sender, EventArgs e)
        {
            DXMouseEventArgs mouseArgs = e as DXMouseEventArgs;
            if ((sender as GridView).CalcHitInfo(mouseArgs.Location).InRow)
            {
                if (simpleButtonConnect.Visible)
                {
                    simpleButtonConnect_Click(null, null);
                }
                else if (simpleButtonStart.Visible)
                {
                    simpleButtonStart_Click(null, null);
                }
                else
                {
                    simpleButtonGoto_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Collection that GetImageIndex adds to and that ExecuteFind assigns to the image column's
        /// editor.
        /// </summary>
        public SvgImageCollection SvgImages
        {
            get
            {
                return m_SvgImages;
            }
            set
            {
                m_SvgImages = value;
            }
        }
        
        /// <summary>
        /// Returns the cached index for an image id. Otherwise it loads the image, appends it, and
        /// registers a combo item whose value and image are the new index. For example, the first
        /// new id added to an empty collection gets index 0, and later calls for that id return 0
        /// from the map. When there is no collection it returns -1 and caches nothing, so a later
        /// call tries again.
        /// </summary>
        private int GetImageIndex(Guid id)
        {
            if (imageMapping.ContainsKey(id))
            {
                return imageMapping[id];
            }

            if (m_SvgImages == null)
            {
                return -1;
            }

            SvgImage img = ImagesAccessor.GetSvgImage(id);

            m_SvgImages.Add(img);
            int index = m_SvgImages.Count - 1;

            repositoryItemImageComboBox1.Items.Add(new ImageComboBoxItem(id.ToString(), index.ToString(), index));
            imageMapping.Add(id, index);
            return index;
        }

        /// <summary>
        /// Fills the captions and combo items and restores saved settings. It clears m_DoNotRefresh
        /// only at the end, so the change events fired while it runs do not search.
        /// </summary>
        private void LocalizeControls()
        {
            ConnectionCustomFieldsSettings customFields = ConfigDataAccessor.CustomFieldsSettings;
            // A custom column is shown only when its caption text is configured.
            gridColumnCustom1.Visible = !String.IsNullOrEmpty(customFields.Custom1Text);
            gridColumnCustom2.Visible = !String.IsNullOrEmpty(customFields.Custom2Text);
            gridColumnCustom3.Visible = !String.IsNullOrEmpty(customFields.Custom3Text);

            LayoutSaveHelper.RestoreGridLayout(gridView1, LayoutSaveHelper.LayoutControlIds.Find);

            menuProperties.Caption = Properties.Resources.Find_Button_Properties;
            menuProperties.ImageOptions.SvgImage = CloudAdminResources.SvgImages.DocProperties;
            menuProperties.BeginGroup = true;

            // The "&" accelerator marker is removed from captions reused from buttons, because
            // menu items show the text as it is.
            menuGoto.Caption = Properties.Resources.Find_Button_Goto.Replace("&", String.Empty);
            menuGoto.ImageOptions.SvgImage = CloudAdminResources.SvgImages.ArrowBlueRight;
            menuGoto.BeginGroup = true;

            menuCopy.Caption = Properties.Resources.Find_Button_Copy.Replace("&", String.Empty);
            menuCopy.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Copy;

            simpleButtonRefresh.Text = String.Empty;
            simpleButtonRefresh.ToolTip = Properties.Resources.Find_Button_Refresh;            
            simpleButtonRefresh.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Refresh;

            checkEditLoadAll.Text = Properties.Resources.Find_LoadAllAttributes;
            labelFind.Text = Properties.Resources.Find_Text;
            labelIn.Text = Properties.Resources.Find_In;
            labelAttribute.Text = Properties.Resources.Find_Attribute;

            // The attribute keys are fixed codes that CheckMatchingCriteria switches on and that
            // are saved in the settings. Their order in the list differs from their values: 7
            // comes before 5 and 6, custom fields use 10–12, and "all" is 99.
            comboBoxEditAttribute.Properties.Items.Clear();
            comboBoxEditAttribute.Properties.Items.Add(new KeyValueIntString(0, Properties.Resources.Find_Attribute_Name));
            comboBoxEditAttribute.Properties.Items.Add(new KeyValueIntString(1, Properties.Resources.Find_Attribute_Description));
            comboBoxEditAttribute.Properties.Items.Add(new KeyValueIntString(2, Properties.Resources.Find_Attribute_NameDescription));
            comboBoxEditAttribute.Properties.Items.Add(new KeyValueIntString(3, Properties.Resources.Find_Attribute_Destination));
            comboBoxEditAttribute.Properties.Items.Add(new KeyValueIntString(4, Properties.Resources.Find_Attribute_IpAddress));
            comboBoxEditAttribute.Properties.Items.Add(new KeyValueIntString(7, Properties.Resources.Find_Attribute_DestinationIpAddress));
            comboBoxEditAttribute.Properties.Items.Add(new KeyValueIntString(5, Properties.Resources.Find_Attribute_Username));
            comboBoxEditAttribute.Properties.Items.Add(new KeyValueIntString(6, Properties.Resources.Find_Attribute_NameUsername));
            if (!String.IsNullOrEmpty(ConfigDataAccessor.CustomFieldsSettings.Custom1Text))
            {
                comboBoxEditAttribute.Properties.Items.Add(new KeyValueIntString(10, ConfigDataAccessor.CustomFieldsSettings.Custom1Text));
            }
            if (!String.IsNullOrEmpty(ConfigDataAccessor.CustomFieldsSettings.Custom2Text))
            {
                comboBoxEditAttribute.Properties.Items.Add(new KeyValueIntString(11, ConfigDataAccessor.CustomFieldsSettings.Custom2Text));
            }
            if (!String.IsNullOrEmpty(ConfigDataAccessor.CustomFieldsSettings.Custom3Text))
            {
                comboBoxEditAttribute.Properties.Items.Add(new KeyValueIntString(12, ConfigDataAccessor.CustomFieldsSettings.Custom3Text));
            }
            comboBoxEditAttribute.Properties.Items.Add(new KeyValueIntString(99, Properties.Resources.Find_Attribute_All));
            // Position 2 is key 2, name or description, which is the default before any saved
            // setting is applied.
            comboBoxEditAttribute.SelectedIndex = 2;

            // The positions here are the scope codes that RefreshData tests: 0 all, 1 connections,
            // 2 credentials, 3 applications.
            comboBoxEditIn.Properties.Items.Clear();
            comboBoxEditIn.Properties.Items.Add(Properties.Resources.Find_In_All);
            comboBoxEditIn.Properties.Items.Add(Properties.Resources.Find_In_Connections);
            comboBoxEditIn.Properties.Items.Add(Properties.Resources.Find_In_Credentials);
            comboBoxEditIn.Properties.Items.Add(Properties.Resources.Find_In_Applications);
            comboBoxEditIn.SelectedIndex = 0;

            gridColumnName.Caption = Properties.Resources.Find_Column_Name;
            gridColumnDescription.Caption = Properties.Resources.Find_Column_Description;
            gridColumnPath.Caption = Properties.Resources.Find_Column_Path;
            gridColumnType.Caption = Properties.Resources.Find_Column_Type;
            gridColumnDestination.Caption = Properties.Resources.Find_Column_Destination;
            gridColumnUsername.Caption = Properties.Resources.Find_Column_Username;
            gridColumnIpAddress.Caption = Properties.Resources.Find_Column_IPAddress;

            simpleButtonConnect.Text = Properties.Resources.Find_Button_Connect;
            simpleButtonConnect.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Connection;
            simpleButtonGoto.Text = Properties.Resources.Find_Button_Goto;
            simpleButtonGoto.ImageOptions.SvgImage = CloudAdminResources.SvgImages.ArrowBlueRight;
            simpleButtonStart.Text = Properties.Resources.Find_Button_Start;
            simpleButtonStart.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Application;

            gridColumnCustom1.Caption = customFields.Custom1Text;
            gridColumnCustom2.Caption = customFields.Custom2Text;
            gridColumnCustom3.Caption = customFields.Custom3Text;

            if (ConfigDataAccessor.ApplicationSettings.SaveFindItems)
            {
                InternalSettings settings = ConfigDataAccessor.InternalSettings;
                // The attribute is restored by key, because the position of custom entries depends
                // on configuration; the scope is restored by position.
                KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditAttribute, settings.FindSettings.Attribute);
                textEditFind.Text = settings.FindSettings.FindText;
                comboBoxEditIn.SelectedIndex = settings.FindSettings.InType;
            }

            m_DoNotRefresh = false;
        }
        
        /// <summary>
        /// Precondition: at least one row is selected, because the first entry of the selection
        /// array is read. The ItemId column of that row is looked up again as a base item, and the
        /// result can be null.
        /// </summary>
        private IBaseItem GetBaseItemFromSelectedRow()
        {
            int rowHandle = gridView1.GetSelectedRows()[0];
            return CloudAdminCommon.Access.DataAccessor.BaseItemGet(Helper.GetGuidFromDataRow(gridView1.GetDataRow(rowHandle), "ItemId"));
        }

        /// <summary>
        /// Only row menus are changed. If the plug-ins offer no items for the selected item, the
        /// grid's default menu stays. Otherwise the menu is replaced by the plug-in items followed
        /// by Goto, Copy and Properties.
        /// </summary>
        private void GridView1_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (gridView1.SelectedRowsCount == 0 || e.Menu == null)
            {
                return;
            }
            if (e.MenuType == GridMenuType.Row)
            {
                IBaseItem item = GetBaseItemFromSelectedRow();
                if (item == null)
                {
                    return;
                }

                List<DXMenuItem> plugInItems = PlugInAccessor.GetExtensionMenuItemsForNode(item, gridControl1);
                if (plugInItems.Count == 0)
                {
                    return;
                }
                e.Menu.Items.Clear();

                foreach (DXMenuItem menuItem in plugInItems)
                {
                    e.Menu.Items.Add(menuItem);
                }
                e.Menu.Items.Add(menuGoto);
                e.Menu.Items.Add(menuCopy);
                e.Menu.Items.Add(menuProperties);
            }
        }

        /// <summary>
        /// Keeps the buttons and menu items in step with the selection: none selected disables
        /// everything, one row allows everything for its type, and several rows allow only actions
        /// that fit all of them.
        /// </summary>
        private void GridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (gridView1.SelectedRowsCount == 0)
            {
                simpleButtonGoto.Enabled = false;
                simpleButtonConnect.Visible = false;
                simpleButtonStart.Visible = false;
                menuCopy.Enabled = false;
                menuGoto.Enabled = false;
                menuProperties.Enabled = false;
                return;
            }

            simpleButtonGoto.Enabled = true;

            if (gridView1.SelectedRowsCount == 1)
            {
                int rowHandle = gridView1.GetSelectedRows()[0];
                Guid nodeTypeId = Helper.GetGuidFromDataRow(gridView1.GetDataRow(rowHandle), "NodeType");
                // Returns early and leaves the current button state unchanged.
                if (nodeTypeId == m_LastSelectedNodeType)
                {
                    return;
                }
                simpleButtonGoto.Enabled = true;

                // The panel columns are hidden or shown along with the type, so that hidden cells
                // take no space in the toolbar.
                tablePanel1.Columns[8].Visible = nodeTypeId == BaseIds.NodeTypeIds.Connection;
                tablePanel1.Columns[9].Visible = nodeTypeId == BaseIds.NodeTypeIds.Application;
                simpleButtonStart.Visible = nodeTypeId == BaseIds.NodeTypeIds.Application;
                simpleButtonConnect.Visible = nodeTypeId == BaseIds.NodeTypeIds.Connection;

                menuCopy.Enabled = true;
                menuGoto.Enabled = true;
                menuProperties.Enabled = true;
            }
            else if (gridView1.SelectedRowsCount > 1)
            {
                bool onlyCon = true;
                bool onlyApps = true;

                foreach (int rowHandle in gridView1.GetSelectedRows())
                {
                    Guid nodeTypeId = Helper.GetGuidFromDataRow(gridView1.GetDataRow(rowHandle), "NodeType");
                    if (nodeTypeId != BaseIds.NodeTypeIds.Application)
                    {
                        onlyApps = false;
                    }
                    if (nodeTypeId != BaseIds.NodeTypeIds.Connection)
                    {
                        onlyCon = false;
                    }
                }
                tablePanel1.Columns[8].Visible = onlyCon;
                tablePanel1.Columns[9].Visible = onlyApps;

                simpleButtonGoto.Enabled = false;
                simpleButtonStart.Visible = onlyApps;
                simpleButtonConnect.Visible = onlyCon;

                menuGoto.Enabled = false;
                menuCopy.Enabled = false;

                menuProperties.Enabled = onlyCon || onlyApps;
            }
        }
        
        public void FocusSearchField()
        {
            textEditFind.Focus();
            textEditFind.Select();
        }

        /// <summary>
        /// Rebuilds m_AllItems from the tree for the chosen scope. It does nothing without a tree
        /// and leaves the grid untouched.
        /// </summary>
        private void RefreshData()
        {
            if (m_TreeList == null)
            {
                return;
            }

            Cursor = Cursors.WaitCursor;
            // Records the attribute before items are built, because TreeViewItemInFindItem reads
            // it to decide whether to load property values.
            m_LastSelectedAttribute = ((KeyValueIntString)comboBoxEditAttribute.SelectedItem).Key;

            TreeListNode rootNodeCon = null;
            TreeListNode rootNodeCred = null;
            TreeListNode rootNodeExtApp = null;

            m_AllItems.Clear();

            // Only top-level nodes are checked. Each root is recognised by its item id, and a root
            // that is not found stays null and adds nothing.
            foreach (TreeListNode node in m_TreeList.Nodes)
            {
                if (node.Tag is IBaseItem)
                {
                    Guid nodeId = (node.Tag as IBaseItem).ItemId;
                    if (nodeId == ConnectionManager.ID_CONNECTIONS_ROOT)
                    {
                        rootNodeCon = node;
                    }
                    else if (nodeId == ConnectionManager.ID_CREDENTIALS_ROOT)
                    {
                        rootNodeCred = node;
                    }
                    else if (nodeId == ConnectionManager.ID_APPLICATIONS_ROOT)
                    {
                        rootNodeExtApp = node;
                    }
                }
            }

            // Scope 0 collects credentials, then connections, then applications, and that order is
            // the grid's initial row order.
            if (comboBoxEditIn.SelectedIndex == 2 || comboBoxEditIn.SelectedIndex == 0)
            {                
                if (rootNodeCred != null)
                {
                    List<IBaseItem> credentials = TreeListHelper.GetNodeChildBaseItemsByType(rootNodeCred);
                    if (credentials != null)
                    {
                        foreach (IBaseItem item in credentials)
                        {
                            m_AllItems.Add(TreeViewItemInFindItem(item));
                        }
                        // Clears only the list of children that was returned; the cached FindItems
                        // keep their own references.
                        credentials.Clear();
                    }
                }
            }
            if (comboBoxEditIn.SelectedIndex == 1 || comboBoxEditIn.SelectedIndex == 0)
            {
                if (rootNodeCon != null)
                {
                    List<IBaseItem> connections = TreeListHelper.GetNodeChildBaseItemsByType(rootNodeCon);
                    if (connections != null)
                    {
                        foreach (IBaseItem item in connections)
                        {
                            m_AllItems.Add(TreeViewItemInFindItem(item));
                        }
                        connections.Clear();
                    }
                }
            }
            if (comboBoxEditIn.SelectedIndex == 3 || comboBoxEditIn.SelectedIndex == 0)
            {
                if (rootNodeExtApp != null)
                {
                    List<IBaseItem> applications = TreeListHelper.GetNodeChildBaseItemsByType(rootNodeExtApp);
                    if (applications != null)
                    {
                        foreach (IBaseItem item in applications)
                        {
                            m_AllItems.Add(TreeViewItemInFindItem(item));
                        }
                        applications.Clear();
                    }
                }
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Filters the cache with the current text and attribute and binds the result as a new
        /// DataTable. It is skipped entirely while m_DoNotRefresh is set.
        /// </summary>
        private void ExecuteFind()
        {
            if (m_DoNotRefresh)
            {
                return;
            }
            Cursor = Cursors.WaitCursor;

            List<FindItem> filteredItems = new List<FindItem>();
            if (m_AllItems != null)
            {
                foreach (FindItem item in m_AllItems)
                {
                    if (CheckMatchingCriteria(item))
                    {
                        filteredItems.Add(item);
                    }
                }
            }

            if (filteredItems != null)
            {
                DataTable dt = DataTableHelper.ToDataTable(filteredItems);

                // Images added by GetImageIndex while the cache was built must be visible to the
                // image column before the new rows are drawn.
                repositoryItemImageComboBox1.SmallImages = m_SvgImages;

                gridControl1.DataSource = dt;
            }
            // Binding a new data source changes the selection, so the button state is worked out
            // again.
            GridView1_SelectionChanged(null, null);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Copies the base fields of a tree item into a grid row object. Destination, IP, user name
        /// and custom values are filled only when property values are requested.
        /// </summary>
        private FindItem TreeViewItemInFindItem(IBaseItem baseItem)
        {
            FindItem item = new FindItem();

            item.BaseItem = baseItem;
            item.Description = baseItem.Description;
            item.DisplayName = baseItem.Text;
            // If the cast or the path lookup throws, DisplayPath keeps its default value and the
            // item is still listed.
            try
            {
                item.DisplayPath = TreeListHelper.GetFullPathOfTreeListNode(((CloudAdminAPI.DataObjects.BaseItem)baseItem).GetAssignedNode());
            }
            catch (Exception) { }
            item.ItemId = baseItem.ItemId;
            item.NodeType = baseItem.NodeTypeId;
            item.TypeText = NodeTypesAccessor.GetNodeType(baseItem.NodeTypeId).Text;
            item.ImageIndex = GetImageIndex(baseItem.ImageId);

            object properties = null;
            // Property XML is read only for attribute keys above 2, which all search property
            // values (for example 3 destination or 99 all), or when Load all is checked. Otherwise
            // those columns stay at their defaults.
            if (m_LastSelectedAttribute > 2 || checkEditLoadAll.Checked)
            {
                if (baseItem.NodeTypeId == BaseIds.NodeTypeIds.Connection)
                {
                    string connectionProperties = DataAccessor.PropertiesGet(baseItem, baseItem.NodeTypeId, BaseIds.NodeRolePropertyIds.ConnectionProperties);
                    if (!String.IsNullOrEmpty(connectionProperties))
                    {
                        properties = SerializerFunctions.GetObjectFromXmlString(typeof(ConnectionProperties), connectionProperties);
                    }
                }
                else if (baseItem.NodeTypeId == BaseIds.NodeTypeIds.Application)
                {
                    string appProperties = DataAccessor.PropertiesGet(baseItem, baseItem.NodeTypeId, BaseIds.NodeRolePropertyIds.ExtAppProperties);
                    if (!String.IsNullOrEmpty(appProperties))
                    {
                        properties = SerializerFunctions.GetObjectFromXmlString(typeof(ExtAppProperties), appProperties);
                    }
                }
                else if (baseItem.NodeTypeId == BaseIds.NodeTypeIds.Credential)
                {
                    string credProperties = DataAccessor.PropertiesGet(baseItem, baseItem.NodeTypeId, BaseIds.NodeRolePropertyIds.CredentialProperties);
                    if (!String.IsNullOrEmpty(credProperties))
                    {
                        properties = SerializerFunctions.GetObjectFromXmlString(typeof(CredentialsProperties), credProperties);
                    }
                }                
            }

            // Each type supplies different fields: a connection gives destination, IP and the
            // three custom values; an application's file name goes into Destination; a credential
            // gives only the user name.
            if (properties != null)
            {
                if (properties is ConnectionProperties)
                {
                    item.Destination = ((ConnectionProperties)properties).Destination;
                    item.IpAddress = ((ConnectionProperties)properties).IpAddress;
                    item.Custom1 = ((ConnectionProperties)properties).Custom1;
                    item.Custom2 = ((ConnectionProperties)properties).Custom2;
                    item.Custom3 = ((ConnectionProperties)properties).Custom3;
                }
                else if (properties is ExtAppProperties)
                {
                    item.Destination = ((ExtAppProperties)properties).Filename;
                }
                else if (properties is CredentialsProperties)
                {
                    item.Username = ((CredentialsProperties)properties).Username;
                }
                
            }

            return item;
        }

        /// <summary>
        /// Reads the text and attribute again for every item, trims the text and matches
        /// case-insensitively by substring. An empty text matches every item, and a key with no
        /// branch matches none. For example, "Srv" against the name "WebSRV01" becomes "srv" inside
        /// "websrv01" and matches.
        /// </summary>
        private bool CheckMatchingCriteria(FindItem item)
        {
            string findText = textEditFind.Text.Trim();
            int attribute = ((KeyValueIntString)comboBoxEditAttribute.SelectedItem).Key;

            if (findText.Length == 0)
            {
                return true;
            }
            // Key 99 matches when any one of the eight text fields contains the text.
            if (attribute == 99)
            {
                if (item.DisplayName.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1 ||
                    item.Description.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1 ||
                    item.Destination.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1 ||
                    item.IpAddress.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1 ||
                    item.Username.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1 ||
                    item.Custom1.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1 ||
                    item.Custom2.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1 ||
                    item.Custom3.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1
                    )
                {
                    return true;
                }
            }
            else if (attribute == 0)
            {
                if (item.DisplayName.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1)
                {
                    return true;
                }
            }
            else if (attribute == 1)
            {
                if (item.Description.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1)
                {
                    return true;
                }
            }
            else if (attribute == 2)
            {
                if (item.DisplayName.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1 ||
                    item.Description.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1)
                {
                    return true;
                }
            }
            else if (attribute == 3)
            {
                if (item.Destination.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1)
                {
                    return true;
                }
            }
            else if (attribute == 4)
            {
                if (item.IpAddress.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1)
                {
                    return true;
                }
            }
            else if (attribute == 5)
            {
                if (item.Username.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1)
                {
                    return true;
                }
            }
            else if (attribute == 6)
            {
                if (item.Username.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1 ||
                    item.DisplayName.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1)
                {
                    return true;
                }
            }
            else if (attribute == 7)
            {
                if (item.Destination.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1 ||
                    item.IpAddress.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1)
                {
                    return true;
                }
            }
            else if (attribute == 10)
            {
                if (item.Custom1.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1)
                {
                    return true;
                }
            }
            else if (attribute == 11)
            {
                if (item.Custom2.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1)
                {
                    return true;
                }
            }
            else if (attribute == 12)
            {
                if (item.Custom3.ToLowerInvariant().IndexOf(findText.ToLowerInvariant()) > -1)
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Puts a copy request for the single selected item on the clipboard as NodesCopyData with
        /// Copy set to true.
        /// </summary>
        private void MenuCopy_Click(object sender, EventArgs e)
        {
            IBaseItem item = GetBaseItemFromSelectedRow();
            if (item == null)
            {
                return;
            }

            Clipboard.SetDataObject(new NodesCopyData { NodeIds = new List<Guid> { item.ItemId }, Copy = true, CopyNodeTypeId = item.NodeTypeId });
        }

        /// <summary>
        /// Shows the item in the main tree by setting the desktop's focused node id.
        /// </summary>
        private void MenuGoto_Click(object sender, EventArgs e)
        {
            IBaseItem item = GetBaseItemFromSelectedRow();
            if (item != null)
            {
                DesktopAccessor.DesktopInterface.FocusedNodeId = item.ItemId;
            }
        }

        private void MenuProperties_Click(object sender, EventArgs e)
        {
            IBaseItem item = GetBaseItemFromSelectedRow();
            if (item != null)
            {
                DesktopAccessor.DesktopInterface.OpenPropertiesDialog(this, item, false);
            }
        }

        /// <summary>
        /// One selected row opens the dialog for that item; several rows pass the ItemId of each
        /// selected row. The dialog is disposed once it closes.
        /// </summary>
        private void buttonItemProperties_Click(object sender, EventArgs e)
        {
            CustomPropertiesDialog dialog = null;

            if (gridView1.SelectedRowsCount == 1)
            {
                dialog = new CustomPropertiesDialog(GetBaseItemFromSelectedRow(), null);                
            }
            else
            {
                List<Guid> ids = new List<Guid>();

                foreach (int rowHandle in gridView1.GetSelectedRows())
                {
                    DataRow dr = gridView1.GetDataRow(rowHandle);
                    ids.Add(Helper.GetGuidFromDataRow(dr, "ItemId"));
                }
                dialog = new CustomPropertiesDialog(ids, null);
            }
            dialog.ShowDialog();
            dialog.Dispose();
        }

        /// <summary>
        /// Walks up the parent chain until a dock panel or the top control is reached, and returns
        /// null when the control is not hosted in a dock panel.
        /// </summary>
        private DevExpress.XtraBars.Docking.DockPanel MyDockPanel
        {
            get
            {
                Control ctrl = this;
                while (ctrl.Parent != null && !(ctrl is DevExpress.XtraBars.Docking.DockPanel)) ctrl = ctrl.Parent;
                if (ctrl is DevExpress.XtraBars.Docking.DockPanel)
                    return (DevExpress.XtraBars.Docking.DockPanel)ctrl;
                else
                    return null;
            }
        }

        /// <summary>
        /// Mirrors the restore steps in LocalizeControls. The grid layout is always saved, and the
        /// search text, attribute key and scope position are saved only when SaveFindItems is on.
        /// The profile is written only when a dock panel is found.
        /// </summary>
        public void DockControlClosing()
        {
            LayoutSaveHelper.SaveGridLayout(gridView1, LayoutSaveHelper.LayoutControlIds.Find);

            if (ConfigDataAccessor.ApplicationSettings.SaveFindItems)
            {
                InternalSettings settings = ConfigDataAccessor.InternalSettings;
                settings.FindSettings.Attribute = ((KeyValueIntString)comboBoxEditAttribute.SelectedItem).Key;
                settings.FindSettings.FindText = textEditFind.Text;
                settings.FindSettings.InType = comboBoxEditIn.SelectedIndex;
                // The settings object is assigned back through the accessor so that the changed
                // find settings are stored.
                ConfigDataAccessor.InternalSettings = settings;
            }

            DevExpress.XtraBars.Docking.DockPanel panel = MyDockPanel;
            if (panel != null)
            {
                ProfileAccessor.Profile.LoadAllFindProperties = checkEditLoadAll.Checked;
                ProfileAccessor.Profile.FindWindow = WindowsFormPropertiesHelper.SaveDockPanelProperties(panel);
                ProfileAccessor.SaveProfile();
            }
        }

        /// <summary>
        /// Copies the first selected row's id and the NodeTypeId column value to the clipboard as a
        /// copy request.
        /// </summary>
        private void buttonItemCopy_Click(object sender, EventArgs e)
        {
            int rowHandle = gridView1.GetSelectedRows()[0];
            DataRow drSelected = gridView1.GetDataRow(rowHandle);
            Guid nodeId = Helper.GetGuidFromDataRow(drSelected, "ItemId");
            Guid nodeTypeId = Helper.GetGuidFromDataRow(drSelected, "NodeTypeId");

            Clipboard.SetDataObject(new NodesCopyData { NodeIds = new List<Guid>{ nodeId }, Copy = true, CopyNodeTypeId = nodeTypeId });
        }

        /// <summary>
        /// Rebuilds the cache and then filters it; assigning a tree alone does only the first step.
        /// </summary>
        public void RefreshContent()
        {
            RefreshData();
            ExecuteFind();
        }

        private void simpleButtonRefresh_Click(object sender, EventArgs e)
        {
            RefreshContent();
        }

        private void simpleButtonGoto_Click(object sender, EventArgs e)
        {
            MenuGoto_Click(null, null);
        }

        /// <summary>
        /// Connects every selected row in turn. The selection handler shows this button only when
        /// all selected rows are connections.
        /// </summary>
        private void simpleButtonConnect_Click(object sender, EventArgs e)
        {
            foreach (int rowHandle in gridView1.GetSelectedRows())
            {
                DataRow drSelected = gridView1.GetDataRow(rowHandle);
                Guid nodeId = Helper.GetGuidFromDataRow(drSelected, "ItemId");
                ConnectionManagerAccessor.ConnectionManager.Connect(nodeId);
            }
        }

        /// <summary>
        /// Starts every selected row as an application, one call per row.
        /// </summary>
        private void simpleButtonStart_Click(object sender, EventArgs e)
        {
            foreach (int rowHandle in gridView1.GetSelectedRows())
            {
                DataRow drSelected = gridView1.GetDataRow(rowHandle);
                Guid nodeId = Helper.GetGuidFromDataRow(drSelected, "ItemId");
                ExtAppManagerAccessor.ExtAppManager.Start(nodeId, Guid.Empty, false);
            }
        }

        /// <summary>
        /// Each edit restarts the delay, so only the last edit in a burst triggers a search. The
        /// null check covers edits made in LocalizeControls before the timer is created.
        /// </summary>
        private void textEditFind_EditValueChanged(object sender, EventArgs e)
        {
            if (m_Timer == null)
            {
                return;
            }

            if (m_Timer.Enabled)
            {
                m_Timer.Stop();
            }
            m_Timer.Enabled = true;

            int timeOut = ConfigDataAccessor.QuickSearchSettings.SearchBufferExpireTimeout;
            // The interval is read again on each edit, so a changed setting takes effect without
            // recreating the control.
            if (timeOut > 0)
            {
                m_Timer.Interval = timeOut;
                m_Timer.Start();
            }
        }

        /// <summary>
        /// Rebuilds the cache only when moving from a key without property values (0–2) to one that
        /// needs them. Going from Name (0) to Destination (3) reloads, while going from Destination
        /// back to Name only filters the existing cache.
        /// </summary>
        private void comboBoxEditAttribute_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_LastSelectedAttribute < 3 && ((KeyValueIntString)comboBoxEditAttribute.SelectedItem).Key > 2)
            {
                RefreshData();
            }
            ExecuteFind();
        }

        /// <summary>
        /// The scope decides which roots are collected, so the whole cache is rebuilt before
        /// filtering.
        /// </summary>
        private void comboBoxEditIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshContent();
        }
    }
}
