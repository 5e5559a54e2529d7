/*
 * Builds the window's menus, toolbars, status bar and tabbed document area, and wires their click
 * handlers.
 */
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Interfaces;
using DevExpress.XtraBars.ToolbarForm;
using System;
using System.Windows.Forms;

namespace CloudAdminConsole
{
    public partial class Desktop : ToolbarForm, IConnectionPanel, IDesktop
    {
        /// <summary>
        /// Tagged edit items share one click handler and are told apart by their Tag strings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Desktop));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            this.toolbarFormControl1 = new DevExpress.XtraBars.ToolbarForm.ToolbarFormControl();
            this.barManager1 = new DevExpress.XtraBars.ToolbarForm.ToolbarFormManager(this.components);
            this.barEdit = new DevExpress.XtraBars.Bar();
            this.barButtonItemUndo = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemNew = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemRename = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRemove = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCut = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCopy = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPaste = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMoveUp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMoveDown = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemProperties = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemObjectOverview2 = new DevExpress.XtraBars.BarButtonItem();
            this.barStatus = new DevExpress.XtraBars.Bar();
            this.barStaticItemUsername = new DevExpress.XtraBars.BarStaticItem();
            this.barSubItemOffline = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemConfigureReconnect = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItemDebugInfo = new DevExpress.XtraBars.BarStaticItem();
            this.barAdministration = new DevExpress.XtraBars.Bar();
            this.barButtonItemOverview = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemNavigation = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLayoutsViews = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemQuickConnect = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItemQuickConnect = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemButtonEditQuickConnect = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.barButtonItemFind = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemLogs = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemErrorLog = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemChangeLog = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemConnectionHistory = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSecurityLog = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMessages = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLogbook = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDataOptimizer = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemComponentsCheck = new DevExpress.XtraBars.BarButtonItem();
            this.barEnvironment = new DevExpress.XtraBars.Bar();
            this.barButtonItemEnvironmentManager = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemWorkingProfiles = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemImport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPortableVersion = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemOffline = new DevExpress.XtraBars.BarButtonItem();
            this.barQuickAcess = new DevExpress.XtraBars.Bar();
            this.barSubItemFavorites = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemFavTest = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemConnections = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemConnTest = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemExtApps = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemLayouts = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemLayoutTemp = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemViews = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItemRotateWindows = new DevExpress.XtraBars.BarCheckItem();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.dockManager1 = new CloudAdminCommon.Helper.CustomDockManager(this.components);
            this.xtraUserControl1 = new DevExpress.XtraEditors.XtraUserControl();
            this.barSubItemEnvironment = new DevExpress.XtraBars.BarSubItem();
            this.barSubItemEncryptionMode = new DevExpress.XtraBars.BarSubItem();
            this.barCheckItemProtectionModeEnvironmentPwd = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemProtectionModeWindowsAccount = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemProtectionModeUsernamePwd = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemProtectionModeStandardPwd = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItemEnvUserAccount = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemLastConnected = new DevExpress.XtraBars.BarSubItem();
            this.barSubItemLastDisconnected = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemExit = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemEdit = new DevExpress.XtraBars.BarSubItem();
            this.barSubItemCollapseExpand = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemCollapseAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCollapseSelected = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExpandAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExpandSelected = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemObjectOverview = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMultiEditChilds = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemAdministration = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemDefaultConnProps = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemLogs1 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItemTools = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSecurityGroups = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAssignedSecurityGroups = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemUserAccounts = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemResetLayout = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemResetGridAndFilter = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemResetQCHistory = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemResetLastUsedCreds = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemResetEntraAccount = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemIconConverter = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemHelp = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemViewHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSupportForum = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemOrderLicense = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCheckForUpdates = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemReleaseNotes = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAbout = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemStatistics = new DevExpress.XtraBars.BarButtonItem();
            this.barLinkContainerItem1 = new DevExpress.XtraBars.BarLinkContainerItem();
            this.barStaticItemProductName = new DevExpress.XtraBars.BarStaticItem();
            this.barDockingMenuItem1 = new DevExpress.XtraBars.BarDockingMenuItem();
            this.skinPaletteDropDownButtonItem1 = new DevExpress.XtraBars.SkinPaletteDropDownButtonItem();
            this.skinDropDownButtonItem1 = new DevExpress.XtraBars.SkinDropDownButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.skinBarSubItem1 = new DevExpress.XtraBars.SkinBarSubItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.backgroundWorkerOfflineReconnect = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerInitEnvironment = new System.ComponentModel.BackgroundWorker();
            this.timerRotateWindows = new System.Windows.Forms.Timer(this.components);
            this.timeOfflineReconnect = new System.Windows.Forms.Timer(this.components);
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarFormControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditQuickConnect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolbarFormControl1
            // 
            this.toolbarFormControl1.Location = new System.Drawing.Point(0, 0);
            this.toolbarFormControl1.Manager = this.barManager1;
            this.toolbarFormControl1.Margin = new System.Windows.Forms.Padding(2);
            this.toolbarFormControl1.Name = "toolbarFormControl1";
            this.toolbarFormControl1.Size = new System.Drawing.Size(1178, 31);
            this.toolbarFormControl1.TabIndex = 0;
            this.toolbarFormControl1.TabStop = false;
            this.toolbarFormControl1.TitleItemLinks.Add(this.barSubItemEnvironment);
            this.toolbarFormControl1.TitleItemLinks.Add(this.barSubItemEdit);
            this.toolbarFormControl1.TitleItemLinks.Add(this.barSubItemAdministration);
            this.toolbarFormControl1.TitleItemLinks.Add(this.barDockingMenuItem1);
            this.toolbarFormControl1.TitleItemLinks.Add(this.barSubItemTools);
            this.toolbarFormControl1.TitleItemLinks.Add(this.barSubItemHelp);
            this.toolbarFormControl1.TitleItemLinks.Add(this.barStaticItemProductName);
            this.toolbarFormControl1.TitleItemLinks.Add(this.skinPaletteDropDownButtonItem1);
            this.toolbarFormControl1.TitleItemLinks.Add(this.skinDropDownButtonItem1);
            this.toolbarFormControl1.ToolbarForm = this;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barEdit,
            this.barStatus,
            this.barAdministration,
            this.barEnvironment,
            this.barQuickAcess});
            this.barManager1.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            new DevExpress.XtraBars.BarManagerCategory("Built-in Menus", new System.Guid("a4f21eea-72d5-4966-b543-e7a83ebb0b31")),
            new DevExpress.XtraBars.BarManagerCategory("Logs", new System.Guid("ea89eb0c-94ec-49eb-a2c2-67f56962d316"))});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControl1);
            this.barManager1.DockControls.Add(this.barDockControl2);
            this.barManager1.DockControls.Add(this.barDockControl3);
            this.barManager1.DockControls.Add(this.barDockControl4);
            this.barManager1.DockManager = this.dockManager1;
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItemEnvironment,
            this.barSubItemEdit,
            this.barButtonItemEnvironmentManager,
            this.barSubItemEncryptionMode,
            this.barButtonItemPortableVersion,
            this.barButtonItemExit,
            this.barButtonItemImport,
            this.barButtonItemExport,
            this.barSubItemAdministration,
            this.barSubItemTools,
            this.barButtonItemDefaultConnProps,
            this.barButtonItemLayoutsViews,
            this.barSubItemLogs,
            this.barButtonItemQuickConnect,
            this.barButtonItemFind,
            this.barButtonItemDataOptimizer,
            this.barButtonItemSettings,
            this.barButtonItemResetLayout,
            this.barButtonItemResetQCHistory,
            this.barButtonItemNew,
            this.barButtonItemRename,
            this.barButtonItemRemove,
            this.barButtonItemCut,
            this.barButtonItemCopy,
            this.barButtonItemPaste,
            this.barButtonItemRefresh,
            this.barSubItemLogs1,
            this.barButtonItemErrorLog,
            this.barButtonItemChangeLog,
            this.barButtonItemConnectionHistory,
            this.barButtonItemSecurityLog,
            this.barButtonItemMessages,
            this.barButtonItemLogbook,
            this.barButtonItemComponentsCheck,
            this.barSubItemHelp,
            this.barButtonItemViewHelp,
            this.barButtonItemSupportForum,
            this.barButtonItemOrderLicense,
            this.barButtonItemReleaseNotes,
            this.barButtonItemAbout,
            this.barButtonItemCheckForUpdates,
            this.barButtonItemSecurityGroups,
            this.barButtonItemAssignedSecurityGroups,
            this.barButtonItemUserAccounts,
            this.barStaticItemUsername,
            this.barStaticItemDebugInfo,
            this.barButtonItemOffline,
            this.barCheckItemProtectionModeEnvironmentPwd,
            this.barCheckItemProtectionModeWindowsAccount,
            this.barCheckItemProtectionModeUsernamePwd,
            this.barCheckItemProtectionModeStandardPwd,
            this.barButtonItemProperties,
            this.barButtonItemNavigation,
            this.barButtonItemOverview,
            this.barButtonItemMoveUp,
            this.barButtonItemMoveDown,
            this.barButtonItemMultiEditChilds,
            this.barSubItemWorkingProfiles,
            this.barSubItemOffline,
            this.barButtonItemConfigureReconnect,
            this.barSubItemConnections,
            this.barSubItemLayouts,
            this.barSubItemFavorites,
            this.barButtonItemFavTest,
            this.barButtonItemConnTest,
            this.barButtonItemLayoutTemp,
            this.barSubItemViews,
            this.barButtonItem1,
            this.barSubItemExtApps,
            this.barButtonItem2,
            this.barCheckItemRotateWindows,
            this.barButtonItemResetGridAndFilter,
            this.barLinkContainerItem1,
            this.barStaticItemProductName,
            this.barDockingMenuItem1,
            this.skinPaletteDropDownButtonItem1,
            this.skinDropDownButtonItem1,
            this.barButtonItemIconConverter,
            this.barSubItemLastConnected,
            this.barSubItemLastDisconnected,
            this.barButtonItemStatistics,
            this.barSubItemCollapseExpand,
            this.barButtonItemCollapseAll,
            this.barButtonItemCollapseSelected,
            this.barButtonItemExpandAll,
            this.barButtonItemExpandSelected,
            this.barButtonItemResetLastUsedCreds,
            this.barButtonItemUndo,
            this.barButtonItemEnvUserAccount,
            this.barButtonItemObjectOverview,
            this.barButtonItemObjectOverview2,
            this.barButtonItemResetEntraAccount,
            this.barEditItemQuickConnect,
            this.barButtonItem3,
            this.barButtonItem4,
            this.barButtonItem5,
            this.barButtonItem6});
            this.barManager1.MaxItemId = 130;
            this.barManager1.OptionsLayout.LayoutVersion = "2";
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEditQuickConnect});
            this.barManager1.StatusBar = this.barStatus;
            // 
            // barEdit
            // 
            this.barEdit.BarName = "Edit";
            this.barEdit.DockCol = 1;
            this.barEdit.DockRow = 0;
            this.barEdit.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barEdit.FloatLocation = new System.Drawing.Point(66, 204);
            this.barEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUndo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemNew, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRename),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCut, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMoveUp, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMoveDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRefresh, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemProperties, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemObjectOverview2)});
            this.barEdit.Text = "Edit";
            // 
            // barButtonItemUndo
            // 
            this.barButtonItemUndo.Caption = "Undo";
            this.barButtonItemUndo.Id = 117;
            this.barButtonItemUndo.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z));
            this.barButtonItemUndo.Name = "barButtonItemUndo";
            this.barButtonItemUndo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemUndo_ItemClick);
            // 
            // barButtonItemNew
            // 
            this.barButtonItemNew.Caption = "New";
            this.barButtonItemNew.Id = 33;
            this.barButtonItemNew.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemNew.ImageOptions.SvgImage")));
            this.barButtonItemNew.Name = "barButtonItemNew";
            this.barButtonItemNew.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // barButtonItemRename
            // 
            this.barButtonItemRename.Caption = "Rename";
            this.barButtonItemRename.Id = 34;
            this.barButtonItemRename.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.editnames;
            this.barButtonItemRename.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F2);
            this.barButtonItemRename.Name = "barButtonItemRename";
            this.barButtonItemRename.Tag = "Rename";
            this.barButtonItemRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExecuteEdit_ItemClick);
            // 
            // barButtonItemRemove
            // 
            this.barButtonItemRemove.Caption = "Remove";
            this.barButtonItemRemove.Id = 35;
            this.barButtonItemRemove.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemRemove.ImageOptions.SvgImage")));
            this.barButtonItemRemove.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Delete));
            this.barButtonItemRemove.Name = "barButtonItemRemove";
            this.barButtonItemRemove.Tag = "Delete";
            this.barButtonItemRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExecuteEdit_ItemClick);
            // 
            // barButtonItemCut
            // 
            this.barButtonItemCut.Caption = "Cut";
            this.barButtonItemCut.Id = 36;
            this.barButtonItemCut.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemCut.ImageOptions.SvgImage")));
            this.barButtonItemCut.Name = "barButtonItemCut";
            this.barButtonItemCut.Tag = "Cut";
            this.barButtonItemCut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExecuteEdit_ItemClick);
            // 
            // barButtonItemCopy
            // 
            this.barButtonItemCopy.Caption = "Copy";
            this.barButtonItemCopy.Id = 37;
            this.barButtonItemCopy.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemCopy.ImageOptions.SvgImage")));
            this.barButtonItemCopy.Name = "barButtonItemCopy";
            this.barButtonItemCopy.Tag = "Copy";
            this.barButtonItemCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExecuteEdit_ItemClick);
            // 
            // barButtonItemPaste
            // 
            this.barButtonItemPaste.Caption = "Paste";
            this.barButtonItemPaste.Id = 38;
            this.barButtonItemPaste.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemPaste.ImageOptions.SvgImage")));
            this.barButtonItemPaste.Name = "barButtonItemPaste";
            this.barButtonItemPaste.Tag = "Paste";
            this.barButtonItemPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExecuteEdit_ItemClick);
            // 
            // barButtonItemMoveUp
            // 
            this.barButtonItemMoveUp.Caption = "Move Up";
            this.barButtonItemMoveUp.Id = 77;
            this.barButtonItemMoveUp.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.moveup;
            this.barButtonItemMoveUp.Name = "barButtonItemMoveUp";
            this.barButtonItemMoveUp.Tag = "MoveUp";
            this.barButtonItemMoveUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExecuteEdit_ItemClick);
            // 
            // barButtonItemMoveDown
            // 
            this.barButtonItemMoveDown.Caption = "Move Down";
            this.barButtonItemMoveDown.Id = 78;
            this.barButtonItemMoveDown.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.movedown;
            this.barButtonItemMoveDown.Name = "barButtonItemMoveDown";
            this.barButtonItemMoveDown.Tag = "MoveDown";
            this.barButtonItemMoveDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExecuteEdit_ItemClick);
            // 
            // barButtonItemRefresh
            // 
            this.barButtonItemRefresh.Caption = "Refresh";
            this.barButtonItemRefresh.Id = 39;
            this.barButtonItemRefresh.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemRefresh.ImageOptions.SvgImage")));
            this.barButtonItemRefresh.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
            this.barButtonItemRefresh.Name = "barButtonItemRefresh";
            this.barButtonItemRefresh.Tag = "Refresh";
            this.barButtonItemRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExecuteEdit_ItemClick);
            // 
            // barButtonItemProperties
            // 
            this.barButtonItemProperties.Caption = "Properties";
            this.barButtonItemProperties.Id = 74;
            this.barButtonItemProperties.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.bo_document;
            this.barButtonItemProperties.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Back) 
            | System.Windows.Forms.Keys.Enter)));
            this.barButtonItemProperties.Name = "barButtonItemProperties";
            this.barButtonItemProperties.Tag = "Properties";
            this.barButtonItemProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExecuteEdit_ItemClick);
            // 
            // barButtonItemObjectOverview2
            // 
            this.barButtonItemObjectOverview2.Caption = "Object-Overview";
            this.barButtonItemObjectOverview2.Id = 122;
            this.barButtonItemObjectOverview2.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.Details2;
            this.barButtonItemObjectOverview2.Name = "barButtonItemObjectOverview2";
            this.barButtonItemObjectOverview2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemObjectOverview2_ItemClick);
            // 
            // barStatus
            // 
            this.barStatus.BarName = "Status bar";
            this.barStatus.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barStatus.DockCol = 0;
            this.barStatus.DockRow = 0;
            this.barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemUsername),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemOffline),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemDebugInfo)});
            this.barStatus.OptionsBar.AllowQuickCustomization = false;
            this.barStatus.OptionsBar.DrawDragBorder = false;
            this.barStatus.OptionsBar.UseWholeRow = true;
            this.barStatus.Text = "Status bar";
            // 
            // barStaticItemUsername
            // 
            this.barStaticItemUsername.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.barStaticItemUsername.Caption = "barStaticItemUsername";
            this.barStaticItemUsername.Id = 60;
            this.barStaticItemUsername.Name = "barStaticItemUsername";
            // 
            // barSubItemOffline
            // 
            this.barSubItemOffline.Caption = "Offline";
            this.barSubItemOffline.Id = 82;
            this.barSubItemOffline.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.Offline;
            this.barSubItemOffline.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.barSubItemOffline.ItemAppearance.Normal.Options.UseImage = true;
            this.barSubItemOffline.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemConfigureReconnect)});
            this.barSubItemOffline.Name = "barSubItemOffline";
            this.barSubItemOffline.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            // 
            // barButtonItemConfigureReconnect
            // 
            this.barButtonItemConfigureReconnect.Caption = "Configure Reconnect";
            this.barButtonItemConfigureReconnect.Id = 83;
            this.barButtonItemConfigureReconnect.Name = "barButtonItemConfigureReconnect";
            this.barButtonItemConfigureReconnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemConfigureReconnect_ItemClick);
            // 
            // barStaticItemDebugInfo
            // 
            this.barStaticItemDebugInfo.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barStaticItemDebugInfo.Id = 601;
            this.barStaticItemDebugInfo.Name = "barStaticItemDebugInfo";
            this.barStaticItemDebugInfo.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            // 
            // barAdministration
            // 
            this.barAdministration.BarName = "Administration";
            this.barAdministration.DockCol = 2;
            this.barAdministration.DockRow = 0;
            this.barAdministration.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barAdministration.FloatLocation = new System.Drawing.Point(776, 221);
            this.barAdministration.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOverview),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemNavigation),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLayoutsViews),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemQuickConnect),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemQuickConnect),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFind),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemLogs),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDataOptimizer),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemComponentsCheck)});
            this.barAdministration.Offset = 556;
            this.barAdministration.Text = "Administration";
            // 
            // barButtonItemOverview
            // 
            this.barButtonItemOverview.Caption = "Overview";
            this.barButtonItemOverview.Id = 76;
            this.barButtonItemOverview.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.Overview;
            this.barButtonItemOverview.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.barButtonItemOverview.Name = "barButtonItemOverview";
            this.barButtonItemOverview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOverview_ItemClick);
            // 
            // barButtonItemNavigation
            // 
            this.barButtonItemNavigation.Caption = "Navigation";
            this.barButtonItemNavigation.Id = 75;
            this.barButtonItemNavigation.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemNavigation.ImageOptions.SvgImage")));
            this.barButtonItemNavigation.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
            this.barButtonItemNavigation.Name = "barButtonItemNavigation";
            this.barButtonItemNavigation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemNavigation_ItemClick);
            // 
            // barButtonItemLayoutsViews
            // 
            this.barButtonItemLayoutsViews.Caption = "Layouts/Views";
            this.barButtonItemLayoutsViews.Id = 23;
            this.barButtonItemLayoutsViews.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.columntotalsposition;
            this.barButtonItemLayoutsViews.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U));
            this.barButtonItemLayoutsViews.Name = "barButtonItemLayoutsViews";
            this.barButtonItemLayoutsViews.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLayoutsViews_ItemClick);
            // 
            // barButtonItemQuickConnect
            // 
            this.barButtonItemQuickConnect.Caption = "QuickConnect";
            this.barButtonItemQuickConnect.Id = 25;
            this.barButtonItemQuickConnect.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.QuickConnect;
            this.barButtonItemQuickConnect.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q));
            this.barButtonItemQuickConnect.Name = "barButtonItemQuickConnect";
            this.barButtonItemQuickConnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemQuickConnect_ItemClick);
            // 
            // barEditItemQuickConnect
            // 
            this.barEditItemQuickConnect.Caption = "Quick Connect";
            this.barEditItemQuickConnect.Edit = this.repositoryItemButtonEditQuickConnect;
            this.barEditItemQuickConnect.EditValue = "";
            this.barEditItemQuickConnect.EditWidth = 120;
            this.barEditItemQuickConnect.Id = 124;
            this.barEditItemQuickConnect.Name = "barEditItemQuickConnect";
            // 
            // repositoryItemButtonEditQuickConnect
            // 
            this.repositoryItemButtonEditQuickConnect.AutoHeight = false;
            editorButtonImageOptions1.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            editorButtonImageOptions1.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions1.SvgImage")));
            editorButtonImageOptions1.SvgImageSize = new System.Drawing.Size(16, 16);
            this.repositoryItemButtonEditQuickConnect.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Connect", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "Connect", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown, "Connect via Protocol", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "Connect via Protocol", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.repositoryItemButtonEditQuickConnect.Name = "repositoryItemButtonEditQuickConnect";
            // 
            // barButtonItemFind
            // 
            this.barButtonItemFind.Caption = "Find";
            this.barButtonItemFind.Id = 26;
            this.barButtonItemFind.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.Action_Search;
            this.barButtonItemFind.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
            this.barButtonItemFind.Name = "barButtonItemFind";
            this.barButtonItemFind.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemFind_ItemClick);
            // 
            // barSubItemLogs
            // 
            this.barSubItemLogs.Caption = "Logs";
            this.barSubItemLogs.Id = 24;
            this.barSubItemLogs.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barSubItemLogs.ImageOptions.SvgImage")));
            this.barSubItemLogs.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemErrorLog),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemChangeLog),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemConnectionHistory),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSecurityLog),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMessages),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLogbook)});
            this.barSubItemLogs.Name = "barSubItemLogs";
            this.barSubItemLogs.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barButtonItemErrorLog
            // 
            this.barButtonItemErrorLog.Caption = "Error log";
            this.barButtonItemErrorLog.CategoryGuid = new System.Guid("ea89eb0c-94ec-49eb-a2c2-67f56962d316");
            this.barButtonItemErrorLog.Id = 41;
            this.barButtonItemErrorLog.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.Log_Error;
            this.barButtonItemErrorLog.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R));
            this.barButtonItemErrorLog.Name = "barButtonItemErrorLog";
            this.barButtonItemErrorLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemErrorLog_ItemClick);
            // 
            // barButtonItemChangeLog
            // 
            this.barButtonItemChangeLog.Caption = "Change Log";
            this.barButtonItemChangeLog.CategoryGuid = new System.Guid("ea89eb0c-94ec-49eb-a2c2-67f56962d316");
            this.barButtonItemChangeLog.Id = 42;
            this.barButtonItemChangeLog.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.Log_Change;
            this.barButtonItemChangeLog.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G));
            this.barButtonItemChangeLog.Name = "barButtonItemChangeLog";
            this.barButtonItemChangeLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemChangeLog_ItemClick);
            // 
            // barButtonItemConnectionHistory
            // 
            this.barButtonItemConnectionHistory.Caption = "Connection history";
            this.barButtonItemConnectionHistory.CategoryGuid = new System.Guid("ea89eb0c-94ec-49eb-a2c2-67f56962d316");
            this.barButtonItemConnectionHistory.Id = 43;
            this.barButtonItemConnectionHistory.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.Log_History;
            this.barButtonItemConnectionHistory.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H));
            this.barButtonItemConnectionHistory.Name = "barButtonItemConnectionHistory";
            this.barButtonItemConnectionHistory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemConnectionHistory_ItemClick);
            // 
            // barButtonItemSecurityLog
            // 
            this.barButtonItemSecurityLog.Caption = "Security log";
            this.barButtonItemSecurityLog.CategoryGuid = new System.Guid("ea89eb0c-94ec-49eb-a2c2-67f56962d316");
            this.barButtonItemSecurityLog.Id = 44;
            this.barButtonItemSecurityLog.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.Log_Security;
            this.barButtonItemSecurityLog.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y));
            this.barButtonItemSecurityLog.Name = "barButtonItemSecurityLog";
            this.barButtonItemSecurityLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSecurityLog_ItemClick);
            // 
            // barButtonItemMessages
            // 
            this.barButtonItemMessages.Caption = "Messages";
            this.barButtonItemMessages.CategoryGuid = new System.Guid("ea89eb0c-94ec-49eb-a2c2-67f56962d316");
            this.barButtonItemMessages.Id = 45;
            this.barButtonItemMessages.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.Log_Messages1;
            this.barButtonItemMessages.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M));
            this.barButtonItemMessages.Name = "barButtonItemMessages";
            this.barButtonItemMessages.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMessages_ItemClick);
            // 
            // barButtonItemLogbook
            // 
            this.barButtonItemLogbook.Caption = "Logbook";
            this.barButtonItemLogbook.CategoryGuid = new System.Guid("ea89eb0c-94ec-49eb-a2c2-67f56962d316");
            this.barButtonItemLogbook.Id = 46;
            this.barButtonItemLogbook.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.Log_Book;
            this.barButtonItemLogbook.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L));
            this.barButtonItemLogbook.Name = "barButtonItemLogbook";
            this.barButtonItemLogbook.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLogbook_ItemClick);
            // 
            // barButtonItemDataOptimizer
            // 
            this.barButtonItemDataOptimizer.Caption = "Data Optimizer";
            this.barButtonItemDataOptimizer.Id = 27;
            this.barButtonItemDataOptimizer.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemDataOptimizer.ImageOptions.SvgImage")));
            this.barButtonItemDataOptimizer.Name = "barButtonItemDataOptimizer";
            this.barButtonItemDataOptimizer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDataOptimizer_ItemClick);
            // 
            // barButtonItemComponentsCheck
            // 
            this.barButtonItemComponentsCheck.Caption = "Components Check";
            this.barButtonItemComponentsCheck.Id = 48;
            this.barButtonItemComponentsCheck.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemComponentsCheck.ImageOptions.SvgImage")));
            this.barButtonItemComponentsCheck.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.K));
            this.barButtonItemComponentsCheck.Name = "barButtonItemComponentsCheck";
            this.barButtonItemComponentsCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemComponentsCheck_ItemClick);
            // 
            // barEnvironment
            // 
            this.barEnvironment.BarName = "Environment";
            this.barEnvironment.DockCol = 0;
            this.barEnvironment.DockRow = 0;
            this.barEnvironment.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barEnvironment.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEnvironmentManager),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemWorkingProfiles, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPortableVersion, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOffline)});
            this.barEnvironment.Text = "Environment";
            // 
            // barButtonItemEnvironmentManager
            // 
            this.barButtonItemEnvironmentManager.Caption = "Environment Manager...";
            this.barButtonItemEnvironmentManager.Id = 8;
            this.barButtonItemEnvironmentManager.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemEnvironmentManager.ImageOptions.SvgImage")));
            this.barButtonItemEnvironmentManager.Name = "barButtonItemEnvironmentManager";
            this.barButtonItemEnvironmentManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemEnvironmentManager_ItemClick);
            // 
            // barSubItemWorkingProfiles
            // 
            this.barSubItemWorkingProfiles.Caption = "Working Profiles";
            this.barSubItemWorkingProfiles.Id = 81;
            this.barSubItemWorkingProfiles.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.editrules;
            this.barSubItemWorkingProfiles.Name = "barSubItemWorkingProfiles";
            this.barSubItemWorkingProfiles.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // barButtonItemImport
            // 
            this.barButtonItemImport.Caption = "Import";
            this.barButtonItemImport.Id = 12;
            this.barButtonItemImport.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemImport.ImageOptions.SvgImage")));
            this.barButtonItemImport.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I));
            this.barButtonItemImport.Name = "barButtonItemImport";
            this.barButtonItemImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemImport_ItemClick);
            // 
            // barButtonItemExport
            // 
            this.barButtonItemExport.Caption = "Export";
            this.barButtonItemExport.Id = 13;
            this.barButtonItemExport.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemExport.ImageOptions.SvgImage")));
            this.barButtonItemExport.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E));
            this.barButtonItemExport.Name = "barButtonItemExport";
            this.barButtonItemExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExport_ItemClick);
            // 
            // barButtonItemPortableVersion
            // 
            this.barButtonItemPortableVersion.Caption = "Portable Version";
            this.barButtonItemPortableVersion.Id = 10;
            this.barButtonItemPortableVersion.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemPortableVersion.ImageOptions.SvgImage")));
            this.barButtonItemPortableVersion.Name = "barButtonItemPortableVersion";
            this.barButtonItemPortableVersion.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPortableVersion_ItemClick);
            // 
            // barButtonItemOffline
            // 
            this.barButtonItemOffline.Caption = "Offline";
            this.barButtonItemOffline.Id = 67;
            this.barButtonItemOffline.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.Offline;
            this.barButtonItemOffline.Name = "barButtonItemOffline";
            this.barButtonItemOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOffline_ItemClick);
            // 
            // barQuickAcess
            // 
            this.barQuickAcess.BarName = "QuickAccess";
            this.barQuickAcess.DockCol = 0;
            this.barQuickAcess.DockRow = 1;
            this.barQuickAcess.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barQuickAcess.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemFavorites),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemConnections),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemExtApps),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemLayouts),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemViews),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemRotateWindows)});
            this.barQuickAcess.Text = "QuickAccess";
            // 
            // barSubItemFavorites
            // 
            this.barSubItemFavorites.Caption = "Favorites";
            this.barSubItemFavorites.Id = 87;
            this.barSubItemFavorites.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFavTest)});
            this.barSubItemFavorites.Name = "barSubItemFavorites";
            this.barSubItemFavorites.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // barButtonItemFavTest
            // 
            this.barButtonItemFavTest.Caption = "FavTest";
            this.barButtonItemFavTest.Id = 88;
            this.barButtonItemFavTest.Name = "barButtonItemFavTest";
            // 
            // barSubItemConnections
            // 
            this.barSubItemConnections.Caption = "Connections";
            this.barSubItemConnections.Id = 85;
            this.barSubItemConnections.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemConnTest)});
            this.barSubItemConnections.Name = "barSubItemConnections";
            this.barSubItemConnections.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // barButtonItemConnTest
            // 
            this.barButtonItemConnTest.Caption = "ConnTest";
            this.barButtonItemConnTest.Id = 89;
            this.barButtonItemConnTest.Name = "barButtonItemConnTest";
            // 
            // barSubItemExtApps
            // 
            this.barSubItemExtApps.Caption = "Ext.Apps.";
            this.barSubItemExtApps.Id = 93;
            this.barSubItemExtApps.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2)});
            this.barSubItemExtApps.Name = "barSubItemExtApps";
            this.barSubItemExtApps.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "ExtAppTest";
            this.barButtonItem2.Id = 94;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barSubItemLayouts
            // 
            this.barSubItemLayouts.Caption = "Layouts";
            this.barSubItemLayouts.Id = 86;
            this.barSubItemLayouts.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLayoutTemp)});
            this.barSubItemLayouts.Name = "barSubItemLayouts";
            this.barSubItemLayouts.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // barButtonItemLayoutTemp
            // 
            this.barButtonItemLayoutTemp.Caption = "LayoutTest";
            this.barButtonItemLayoutTemp.Id = 90;
            this.barButtonItemLayoutTemp.Name = "barButtonItemLayoutTemp";
            // 
            // barSubItemViews
            // 
            this.barSubItemViews.Caption = "Views";
            this.barSubItemViews.Id = 91;
            this.barSubItemViews.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
            this.barSubItemViews.Name = "barSubItemViews";
            this.barSubItemViews.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "ViewTest";
            this.barButtonItem1.Id = 92;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barCheckItemRotateWindows
            // 
            this.barCheckItemRotateWindows.Caption = "Rotate Windows";
            this.barCheckItemRotateWindows.Id = 105;
            this.barCheckItemRotateWindows.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barCheckItemRotateWindows.ImageOptions.SvgImage")));
            this.barCheckItemRotateWindows.Name = "barCheckItemRotateWindows";
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.AppearancesDocking.ActiveTab.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.barAndDockingController1.AppearancesDocking.ActiveTab.Options.UseFont = true;
            this.barAndDockingController1.AppearancesDocking.PanelCaption.Options.UseFont = true;
            this.barAndDockingController1.AppearancesDocking.PanelCaptionActive.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.barAndDockingController1.AppearancesDocking.PanelCaptionActive.Options.UseFont = true;
            this.barAndDockingController1.AppearancesDocking.Tabs.Options.UseFont = true;
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            this.barAndDockingController1.PropertiesDocking.FloatWindowsAlwaysOnTop = DevExpress.Utils.DefaultBoolean.False;
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 31);
            this.barDockControl1.Manager = this.barManager1;
            this.barDockControl1.Margin = new System.Windows.Forms.Padding(2);
            this.barDockControl1.Size = new System.Drawing.Size(1178, 50);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 583);
            this.barDockControl2.Manager = this.barManager1;
            this.barDockControl2.Margin = new System.Windows.Forms.Padding(2);
            this.barDockControl2.Size = new System.Drawing.Size(1178, 23);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 81);
            this.barDockControl3.Manager = this.barManager1;
            this.barDockControl3.Margin = new System.Windows.Forms.Padding(2);
            this.barDockControl3.Size = new System.Drawing.Size(0, 502);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(1178, 81);
            this.barDockControl4.Manager = this.barManager1;
            this.barDockControl4.Margin = new System.Windows.Forms.Padding(2);
            this.barDockControl4.Size = new System.Drawing.Size(0, 502);
            // 
            // dockManager1
            // 
            this.dockManager1.Controller = this.barAndDockingController1;
            this.dockManager1.DockingOptions.AllowDockToCenter = DevExpress.Utils.DefaultBoolean.True;
            this.dockManager1.DockingOptions.FloatPanelsAlwaysOnTop = DevExpress.Utils.DefaultBoolean.False;
            this.dockManager1.DockingOptions.ShowCaptionImage = true;
            this.dockManager1.Form = this.xtraUserControl1;
            this.dockManager1.MenuManager = this.barManager1;
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane",
            "DevExpress.XtraBars.TabFormControl",
            "DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormControl",
            "DevExpress.XtraBars.ToolbarForm.ToolbarFormControl"});
            // 
            // xtraUserControl1
            // 
            this.xtraUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraUserControl1.Location = new System.Drawing.Point(0, 81);
            this.xtraUserControl1.Name = "xtraUserControl1";
            this.xtraUserControl1.Size = new System.Drawing.Size(1178, 502);
            this.xtraUserControl1.TabIndex = 9;
            // 
            // barSubItemEnvironment
            // 
            this.barSubItemEnvironment.Caption = "Environment";
            this.barSubItemEnvironment.CategoryGuid = new System.Guid("a4f21eea-72d5-4966-b543-e7a83ebb0b31");
            this.barSubItemEnvironment.Id = 6;
            this.barSubItemEnvironment.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEnvironmentManager),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemEncryptionMode, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEnvUserAccount),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemWorkingProfiles, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemLastConnected, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemLastDisconnected),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPortableVersion, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOffline),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExit, true)});
            this.barSubItemEnvironment.Name = "barSubItemEnvironment";
            // 
            // barSubItemEncryptionMode
            // 
            this.barSubItemEncryptionMode.Caption = "Encryption Mode";
            this.barSubItemEncryptionMode.Id = 9;
            this.barSubItemEncryptionMode.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barSubItemEncryptionMode.ImageOptions.SvgImage")));
            this.barSubItemEncryptionMode.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemProtectionModeEnvironmentPwd),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemProtectionModeWindowsAccount),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemProtectionModeUsernamePwd),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemProtectionModeStandardPwd)});
            this.barSubItemEncryptionMode.Name = "barSubItemEncryptionMode";
            // 
            // barCheckItemProtectionModeEnvironmentPwd
            // 
            this.barCheckItemProtectionModeEnvironmentPwd.Caption = "Environment Pwd";
            this.barCheckItemProtectionModeEnvironmentPwd.Id = 70;
            this.barCheckItemProtectionModeEnvironmentPwd.Name = "barCheckItemProtectionModeEnvironmentPwd";
            this.barCheckItemProtectionModeEnvironmentPwd.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemProtectionModeEnvironmentPwd_CheckedChanged);
            // 
            // barCheckItemProtectionModeWindowsAccount
            // 
            this.barCheckItemProtectionModeWindowsAccount.Caption = "Windows Account";
            this.barCheckItemProtectionModeWindowsAccount.Id = 71;
            this.barCheckItemProtectionModeWindowsAccount.Name = "barCheckItemProtectionModeWindowsAccount";
            this.barCheckItemProtectionModeWindowsAccount.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemProtectionModeWindowsAccount_CheckedChanged);
            // 
            // barCheckItemProtectionModeUsernamePwd
            // 
            this.barCheckItemProtectionModeUsernamePwd.Caption = "Username/Pwd";
            this.barCheckItemProtectionModeUsernamePwd.Id = 72;
            this.barCheckItemProtectionModeUsernamePwd.Name = "barCheckItemProtectionModeUsernamePwd";
            this.barCheckItemProtectionModeUsernamePwd.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemProtectionModeUsernamePwd_CheckedChanged);
            // 
            // barCheckItemProtectionModeStandardPwd
            // 
            this.barCheckItemProtectionModeStandardPwd.Caption = "Standard Pwd";
            this.barCheckItemProtectionModeStandardPwd.Id = 73;
            this.barCheckItemProtectionModeStandardPwd.Name = "barCheckItemProtectionModeStandardPwd";
            this.barCheckItemProtectionModeStandardPwd.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemProtectionModeStandardPwd_CheckedChanged);
            // 
            // barButtonItemEnvUserAccount
            // 
            this.barButtonItemEnvUserAccount.Caption = "User Account Settings";
            this.barButtonItemEnvUserAccount.Id = 118;
            this.barButtonItemEnvUserAccount.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.Account_Edit;
            this.barButtonItemEnvUserAccount.Name = "barButtonItemEnvUserAccount";
            this.barButtonItemEnvUserAccount.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemEnvUserAccount_ItemClick);
            // 
            // barSubItemLastConnected
            // 
            this.barSubItemLastConnected.Caption = "Last connected...";
            this.barSubItemLastConnected.Id = 108;
            this.barSubItemLastConnected.Name = "barSubItemLastConnected";
            // 
            // barSubItemLastDisconnected
            // 
            this.barSubItemLastDisconnected.Caption = "Last disconnected...";
            this.barSubItemLastDisconnected.Id = 109;
            this.barSubItemLastDisconnected.Name = "barSubItemLastDisconnected";
            // 
            // barButtonItemExit
            // 
            this.barButtonItemExit.Caption = "Exit";
            this.barButtonItemExit.Id = 11;
            this.barButtonItemExit.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemExit.ImageOptions.SvgImage")));
            this.barButtonItemExit.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.barButtonItemExit.Name = "barButtonItemExit";
            this.barButtonItemExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExit_ItemClick);
            // 
            // barSubItemEdit
            // 
            this.barSubItemEdit.Caption = "Edit";
            this.barSubItemEdit.CategoryGuid = new System.Guid("a4f21eea-72d5-4966-b543-e7a83ebb0b31");
            this.barSubItemEdit.Id = 7;
            this.barSubItemEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUndo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemNew, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRename),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCut, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMoveUp, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMoveDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemCollapseExpand),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRefresh, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemProperties, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemObjectOverview),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMultiEditChilds, true)});
            this.barSubItemEdit.Name = "barSubItemEdit";
            // 
            // barSubItemCollapseExpand
            // 
            this.barSubItemCollapseExpand.Caption = "Collapse/Expand";
            this.barSubItemCollapseExpand.Id = 111;
            this.barSubItemCollapseExpand.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCollapseAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCollapseSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExpandAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExpandSelected)});
            this.barSubItemCollapseExpand.Name = "barSubItemCollapseExpand";
            // 
            // barButtonItemCollapseAll
            // 
            this.barButtonItemCollapseAll.Caption = "Collapse all";
            this.barButtonItemCollapseAll.Id = 112;
            this.barButtonItemCollapseAll.Name = "barButtonItemCollapseAll";
            this.barButtonItemCollapseAll.Tag = "CollapseAll";
            this.barButtonItemCollapseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExecuteEdit_ItemClick);
            // 
            // barButtonItemCollapseSelected
            // 
            this.barButtonItemCollapseSelected.Caption = "Collapse selected";
            this.barButtonItemCollapseSelected.Id = 113;
            this.barButtonItemCollapseSelected.Name = "barButtonItemCollapseSelected";
            this.barButtonItemCollapseSelected.Tag = "CollapseSelected";
            this.barButtonItemCollapseSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExecuteEdit_ItemClick);
            // 
            // barButtonItemExpandAll
            // 
            this.barButtonItemExpandAll.Caption = "Expand all";
            this.barButtonItemExpandAll.Id = 114;
            this.barButtonItemExpandAll.Name = "barButtonItemExpandAll";
            this.barButtonItemExpandAll.Tag = "ExpandAll";
            this.barButtonItemExpandAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExecuteEdit_ItemClick);
            // 
            // barButtonItemExpandSelected
            // 
            this.barButtonItemExpandSelected.Caption = "Expand selected";
            this.barButtonItemExpandSelected.Id = 115;
            this.barButtonItemExpandSelected.Name = "barButtonItemExpandSelected";
            this.barButtonItemExpandSelected.Tag = "ExpandSelected";
            this.barButtonItemExpandSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExecuteEdit_ItemClick);
            // 
            // barButtonItemObjectOverview
            // 
            this.barButtonItemObjectOverview.Caption = "Object-Overview";
            this.barButtonItemObjectOverview.Id = 121;
            this.barButtonItemObjectOverview.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.barButtonItemObjectOverview.Name = "barButtonItemObjectOverview";
            this.barButtonItemObjectOverview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemObjectOverview_ItemClick);
            // 
            // barButtonItemMultiEditChilds
            // 
            this.barButtonItemMultiEditChilds.Caption = "MultiEdit Childs";
            this.barButtonItemMultiEditChilds.Id = 80;
            this.barButtonItemMultiEditChilds.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemMultiEditChilds.ImageOptions.SvgImage")));
            this.barButtonItemMultiEditChilds.Name = "barButtonItemMultiEditChilds";
            this.barButtonItemMultiEditChilds.Tag = "MultiEdit";
            this.barButtonItemMultiEditChilds.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExecuteEdit_ItemClick);
            // 
            // barSubItemAdministration
            // 
            this.barSubItemAdministration.Caption = "Administration";
            this.barSubItemAdministration.CategoryGuid = new System.Guid("a4f21eea-72d5-4966-b543-e7a83ebb0b31");
            this.barSubItemAdministration.Id = 18;
            this.barSubItemAdministration.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDefaultConnProps),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOverview, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemNavigation),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLayoutsViews),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemQuickConnect, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFind),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemLogs1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDataOptimizer, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemComponentsCheck)});
            this.barSubItemAdministration.Name = "barSubItemAdministration";
            // 
            // barButtonItemDefaultConnProps
            // 
            this.barButtonItemDefaultConnProps.Caption = "Default Connection Properties";
            this.barButtonItemDefaultConnProps.Id = 20;
            this.barButtonItemDefaultConnProps.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.propertiespanel;
            this.barButtonItemDefaultConnProps.Name = "barButtonItemDefaultConnProps";
            this.barButtonItemDefaultConnProps.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDefaultConnProps_ItemClick);
            // 
            // barSubItemLogs1
            // 
            this.barSubItemLogs1.Caption = "Logs";
            this.barSubItemLogs1.Id = 40;
            this.barSubItemLogs1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemErrorLog),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemChangeLog),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemConnectionHistory),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSecurityLog),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMessages),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLogbook, true)});
            this.barSubItemLogs1.Name = "barSubItemLogs1";
            // 
            // barSubItemTools
            // 
            this.barSubItemTools.Caption = "Tools";
            this.barSubItemTools.CategoryGuid = new System.Guid("a4f21eea-72d5-4966-b543-e7a83ebb0b31");
            this.barSubItemTools.Id = 19;
            this.barSubItemTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSettings, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSecurityGroups, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAssignedSecurityGroups),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUserAccounts),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemResetLayout, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemResetGridAndFilter),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemResetQCHistory),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemResetLastUsedCreds),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemResetEntraAccount),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemIconConverter, true)});
            this.barSubItemTools.Name = "barSubItemTools";
            // 
            // barButtonItemSettings
            // 
            this.barButtonItemSettings.Caption = "Settings";
            this.barButtonItemSettings.Id = 29;
            this.barButtonItemSettings.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.Settings1;
            this.barButtonItemSettings.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F11);
            this.barButtonItemSettings.Name = "barButtonItemSettings";
            this.barButtonItemSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSettings_ItemClick);
            // 
            // barButtonItemSecurityGroups
            // 
            this.barButtonItemSecurityGroups.Caption = "Security Groups";
            this.barButtonItemSecurityGroups.Id = 57;
            this.barButtonItemSecurityGroups.Name = "barButtonItemSecurityGroups";
            this.barButtonItemSecurityGroups.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSecurityGroups_ItemClick);
            // 
            // barButtonItemAssignedSecurityGroups
            // 
            this.barButtonItemAssignedSecurityGroups.Caption = "Assigned Security Groups";
            this.barButtonItemAssignedSecurityGroups.Id = 58;
            this.barButtonItemAssignedSecurityGroups.Name = "barButtonItemAssignedSecurityGroups";
            this.barButtonItemAssignedSecurityGroups.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAssignedSecurityGroups_ItemClick);
            // 
            // barButtonItemUserAccounts
            // 
            this.barButtonItemUserAccounts.Caption = "User Accounts";
            this.barButtonItemUserAccounts.Id = 59;
            this.barButtonItemUserAccounts.Name = "barButtonItemUserAccounts";
            this.barButtonItemUserAccounts.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemUserAccounts_ItemClick);
            // 
            // barButtonItemResetLayout
            // 
            this.barButtonItemResetLayout.Caption = "Reset Layout";
            this.barButtonItemResetLayout.Id = 30;
            this.barButtonItemResetLayout.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F9));
            this.barButtonItemResetLayout.Name = "barButtonItemResetLayout";
            this.barButtonItemResetLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemResetLayout_ItemClick);
            // 
            // barButtonItemResetGridAndFilter
            // 
            this.barButtonItemResetGridAndFilter.Caption = "Reset Grid and Filter settings";
            this.barButtonItemResetGridAndFilter.Id = 106;
            this.barButtonItemResetGridAndFilter.Name = "barButtonItemResetGridAndFilter";
            this.barButtonItemResetGridAndFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemResetGridAndFilter_ItemClick);
            // 
            // barButtonItemResetQCHistory
            // 
            this.barButtonItemResetQCHistory.Caption = "Reset Quick Connect History";
            this.barButtonItemResetQCHistory.Id = 31;
            this.barButtonItemResetQCHistory.Name = "barButtonItemResetQCHistory";
            this.barButtonItemResetQCHistory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemResetQCHistory_ItemClick);
            // 
            // barButtonItemResetLastUsedCreds
            // 
            this.barButtonItemResetLastUsedCreds.Caption = "Reset Last Used Credentials";
            this.barButtonItemResetLastUsedCreds.Id = 116;
            this.barButtonItemResetLastUsedCreds.Name = "barButtonItemResetLastUsedCreds";
            this.barButtonItemResetLastUsedCreds.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemResetLastUsedCreds_ItemClick);
            // 
            // barButtonItemResetEntraAccount
            // 
            this.barButtonItemResetEntraAccount.Caption = "Reset Cached EntraID-Account";
            this.barButtonItemResetEntraAccount.Id = 123;
            this.barButtonItemResetEntraAccount.Name = "barButtonItemResetEntraAccount";
            this.barButtonItemResetEntraAccount.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemResetEntraAccount_ItemClick);
            // 
            // barButtonItemIconConverter
            // 
            this.barButtonItemIconConverter.Caption = "Icon-Converter";
            this.barButtonItemIconConverter.Id = 107;
            this.barButtonItemIconConverter.Name = "barButtonItemIconConverter";
            this.barButtonItemIconConverter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemIconConverter_ItemClick);
            // 
            // barSubItemHelp
            // 
            this.barSubItemHelp.Caption = "Help";
            this.barSubItemHelp.CategoryGuid = new System.Guid("a4f21eea-72d5-4966-b543-e7a83ebb0b31");
            this.barSubItemHelp.Id = 49;
            this.barSubItemHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemViewHelp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSupportForum, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOrderLicense),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCheckForUpdates),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemReleaseNotes, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAbout, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemStatistics)});
            this.barSubItemHelp.Name = "barSubItemHelp";
            // 
            // barButtonItemViewHelp
            // 
            this.barButtonItemViewHelp.Caption = "View Help";
            this.barButtonItemViewHelp.Id = 50;
            this.barButtonItemViewHelp.ImageOptions.SvgImage = global::CloudAdminConsole.Properties.Resources.Help;
            this.barButtonItemViewHelp.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
            this.barButtonItemViewHelp.Name = "barButtonItemViewHelp";
            this.barButtonItemViewHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemViewHelp_ItemClick);
            // 
            // barButtonItemSupportForum
            // 
            this.barButtonItemSupportForum.Caption = "Support Forum";
            this.barButtonItemSupportForum.Id = 51;
            this.barButtonItemSupportForum.Name = "barButtonItemSupportForum";
            this.barButtonItemSupportForum.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSupportForum_ItemClick);
            // 
            // barButtonItemOrderLicense
            // 
            this.barButtonItemOrderLicense.Caption = "Order License";
            this.barButtonItemOrderLicense.Id = 52;
            this.barButtonItemOrderLicense.Name = "barButtonItemOrderLicense";
            this.barButtonItemOrderLicense.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOrderLicense_ItemClick);
            // 
            // barButtonItemCheckForUpdates
            // 
            this.barButtonItemCheckForUpdates.Caption = "Check For Updates";
            this.barButtonItemCheckForUpdates.Id = 56;
            this.barButtonItemCheckForUpdates.Name = "barButtonItemCheckForUpdates";
            this.barButtonItemCheckForUpdates.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCheckForUpdates_ItemClick);
            // 
            // barButtonItemReleaseNotes
            // 
            this.barButtonItemReleaseNotes.Caption = "Release Notes";
            this.barButtonItemReleaseNotes.Id = 53;
            this.barButtonItemReleaseNotes.Name = "barButtonItemReleaseNotes";
            this.barButtonItemReleaseNotes.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemReleaseNotes_ItemClick);
            // 
            // barButtonItemAbout
            // 
            this.barButtonItemAbout.Caption = "About";
            this.barButtonItemAbout.Id = 55;
            this.barButtonItemAbout.Name = "barButtonItemAbout";
            this.barButtonItemAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAbout_ItemClick);
            // 
            // barButtonItemStatistics
            // 
            this.barButtonItemStatistics.Caption = "Statistics";
            this.barButtonItemStatistics.Id = 110;
            this.barButtonItemStatistics.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F3);
            this.barButtonItemStatistics.Name = "barButtonItemStatistics";
            this.barButtonItemStatistics.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            this.barButtonItemStatistics.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemStatistics_ItemClick);
            // 
            // barLinkContainerItem1
            // 
            this.barLinkContainerItem1.Id = 19;
            this.barLinkContainerItem1.Name = "barLinkContainerItem1";
            // 
            // barStaticItemProductName
            // 
            this.barStaticItemProductName.Caption = "TelraLix Desktop";
            this.barStaticItemProductName.Id = 14;
            this.barStaticItemProductName.ItemAppearance.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(140)))), ((int)(((byte)(192)))));
            this.barStaticItemProductName.ItemAppearance.Normal.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.barStaticItemProductName.ItemAppearance.Normal.Options.UseBackColor = true;
            this.barStaticItemProductName.ItemAppearance.Normal.Options.UseFont = true;
            this.barStaticItemProductName.LeftIndent = 15;
            this.barStaticItemProductName.Name = "barStaticItemProductName";
            this.barStaticItemProductName.VisibleInSearchMenu = false;
            // 
            // barDockingMenuItem1
            // 
            this.barDockingMenuItem1.Caption = "View";
            this.barDockingMenuItem1.Id = 18;
            this.barDockingMenuItem1.Name = "barDockingMenuItem1";
            // 
            // skinPaletteDropDownButtonItem1
            // 
            this.skinPaletteDropDownButtonItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.skinPaletteDropDownButtonItem1.Id = 21;
            this.skinPaletteDropDownButtonItem1.Name = "skinPaletteDropDownButtonItem1";
            // 
            // skinDropDownButtonItem1
            // 
            this.skinDropDownButtonItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.skinDropDownButtonItem1.Id = 22;
            this.skinDropDownButtonItem1.Name = "skinDropDownButtonItem1";
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "RDP";
            this.barButtonItem3.Id = 126;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "SSH";
            this.barButtonItem4.Id = 127;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "ICA";
            this.barButtonItem5.Id = 128;
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "barButtonItem6";
            this.barButtonItem6.Description = "RDP";
            this.barButtonItem6.Id = 129;
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // skinBarSubItem1
            // 
            this.skinBarSubItem1.Caption = "Skins";
            this.skinBarSubItem1.Id = 32;
            this.skinBarSubItem1.Name = "skinBarSubItem1";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 81);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(2);
            this.barDockControlTop.Size = new System.Drawing.Size(1178, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 583);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(2);
            this.barDockControlBottom.Size = new System.Drawing.Size(1178, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 81);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(2);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 502);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1178, 81);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(2);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 502);
            // 
            // documentManager1
            // 
            this.documentManager1.BarAndDockingController = this.barAndDockingController1;
            this.documentManager1.ContainerControl = this.xtraUserControl1;
            this.documentManager1.MenuManager = this.barManager1;
            this.documentManager1.ShowThumbnailsInTaskBar = DevExpress.Utils.DefaultBoolean.False;
            this.documentManager1.View = this.tabbedView1;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.tabbedView1});
            // 
            // tabbedView1
            // 
            this.tabbedView1.AllowResetLayout = DevExpress.Utils.DefaultBoolean.True;
            this.tabbedView1.AppearancePage.Header.Options.UseFont = true;
            this.tabbedView1.AppearancePage.HeaderActive.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.tabbedView1.AppearancePage.HeaderActive.Options.UseFont = true;
            this.tabbedView1.AppearancePage.HeaderSelected.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.tabbedView1.AppearancePage.HeaderSelected.Options.UseFont = true;
            this.tabbedView1.DocumentProperties.AllowPin = true;
            this.tabbedView1.EnableFreeLayoutMode = DevExpress.Utils.DefaultBoolean.True;
            this.tabbedView1.FloatDocumentsAlwaysOnTop = DevExpress.Utils.DefaultBoolean.False;
            this.tabbedView1.FloatingDocumentContainer = DevExpress.XtraBars.Docking2010.Views.FloatingDocumentContainer.DocumentsHost;
            this.tabbedView1.UseDocumentSelector = DevExpress.Utils.DefaultBoolean.True;
            // 
            // backgroundWorkerInitEnvironment
            // 
            this.backgroundWorkerInitEnvironment.WorkerReportsProgress = true;
            // 
            // Desktop
            // 
            this.AllowMdiBar = true;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(229, 235, 255);
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1178, 606);
            this.Controls.Add(this.xtraUserControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Controls.Add(this.toolbarFormControl1);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("Desktop.IconOptions.Icon")));
            this.IsMdiContainer = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(798, 598);
            this.Name = "Desktop";
            this.ShowText = false;
            this.ToolbarFormControl = this.toolbarFormControl1;
            this.Load += new System.EventHandler(this.Desktop_Load);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarFormControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditQuickConnect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
