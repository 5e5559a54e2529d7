/*
 * The partial class is the main desktop window of the console. It builds the designer controls,
 * sets the UI language and skin from the stored profile, registers itself with the API layer and
 * loads the current environment. It also wires handlers for the init and offline-reconnect
 * workers, form closing, loading and Windows session end, and restores the saved window placement
 * on Load. The selection properties read or change nodes in whichever navigation tree
 * GetCurrentNavigationTree returns, converting between nodes and item ids through each node's Tag.
 * The constructor must run InitializeComponent before any wiring, because the workers, timers and
 * bar items are designer fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

using CloudAdminCommon.Helper;
using CloudAdminCommon.Access;
using DevExpress.XtraBars.ToolbarForm;
using CloudAdminAPI.DataObjects;
using System.Linq;
using DevExpress.Utils.Menu;
using Microsoft.Win32;

namespace CloudAdminConsole
{
    public partial class Desktop : ToolbarForm, CloudAdminCommon.Interfaces.IConnectionPanel, CloudAdminAPI.Interfaces.IDesktop
    {
        #region Global Variables...
        /// <summary>
        /// Value of the Win32 WM_ACTIVATEAPP message, which Windows sends when activation moves
        /// between windows of different applications.
        /// </summary>
        internal const int WM_ACTIVATEAPP = 0x1C;

        /// <summary>
        /// Connection states kept for the sessions most recently connected and disconnected.
        /// </summary>
        private List<ConnStateParams> m_LastConnectedSessions;
        private List<ConnStateParams> m_LastDisconnectedSessions;

        private bool m_WrongLayoutVersion = false;
        private CloudAdminUI.DockControls.ObjectOverviewControl m_ObjectDetailsControl;
        private CloudAdminUI.DockControls.OverviewControl m_OverviewControl;
        private CloudAdminUI.DockControls.ComponentsCheckControl m_ComponentCheckControl;
        private CloudAdminUI.DockControls.FindControl m_FindControl;
        private CloudAdminUI.DockControls.NavigationControl m_NavigationControl;
        private CloudAdminUI.DockControls.LayoutsViewsControl m_LayoutsViewsControl;
        private CloudAdminUI.DockControls.MessagesControl m_MessagesControl;
        private CloudAdminUI.DockControls.QuickConnectControl m_QuickConnectControl;
        private CloudAdminUI.DockControls.HistoryControl m_HistoryControl;
        private CloudAdminUI.DockControls.ErrorLogControl m_ErrorLogControl;
        private CloudAdminUI.DockControls.ChangeLogControl m_ChangeLogControl;
        private CloudAdminUI.DockControls.SecurityLogControl m_SecurityLogControl;
        private CloudAdminUI.DockControls.ReleaseNotesControl m_ReleaseNotesControl;
        /// <summary>
        /// Tree control that last had the selection, kept so later actions can refer back to it.
        /// </summary>
        private CloudAdminCommon.Interfaces.IXtraTreeBaseControl m_LastSelectedTreeView;

        private DevExpress.Utils.Svg.SvgImage m_ImageForNewTab;
        private DockPanel dockPanelObjectDetails;
        private DockPanel dockPanelOverview;
        private DockPanel dockPanelFind;
        private DockPanel dockPanelQuickConnect;
        private DockPanel dockPanelNavigation;

        /// <summary>
        /// Flag and first panel used while cycling through docked windows with timerRotateWindows.
        /// </summary>
        private bool m_RotateWindowsOnce = false;
        private DockPanel m_FirstRotateWindow = null;

        private bool m_RestoreActionActive = false;
        private bool m_DoNotSaveOfflineFile = false;
        /// <summary>
        /// When true, the FocusedNodeId setter focuses the node without calling tree.Select(), so
        /// keyboard focus stays where it is.
        /// </summary>
        private bool m_IgnoreClickOnTabSelectTreeView;

        Color m_OldStatusBarBackColor;
        private bool CurrentEnvironmentLoaded = false;
        /// <summary>
        /// Set while the protection-mode check items are being changed in code, so their change
        /// handlers can tell this apart from a user click.
        /// </summary>
        private bool m_SetProtectionModeButtonsByCode = false;

        private CmdLineArguments m_CmdLineArgs;
        /// <summary>
        /// 60000 is one minute in milliseconds, the unit of the Windows Forms
        /// timer interval.
        /// </summary>
        private const int MinuteMilliseconds = 60000;
        private PropertyInfo reasonInfo;

        /// <summary>
        /// Public access to m_DoNotSaveOfflineFile; the property only reads and writes the field.
        /// </summary>
        public bool DoNotSaveOfflineFile { get => m_DoNotSaveOfflineFile; set => m_DoNotSaveOfflineFile = value; }

        #region Profile and Settings
        /// <summary>
        /// Ids of internal entries: the empty id, the built-in help and web link ids and the
        /// release notes window. GUID_RELEASENOTES_WINDOW must be static or const, because a field
        /// initializer cannot reference instance members.
        /// </summary>
        private readonly List<Guid> internalIds = new List<Guid>()
        { 
            Guid.Empty, 
            CloudAdminCommon.Access.ConnectionManager.ID_FOR_INTERNAL_HELPLINKS, 
            CloudAdminCommon.Access.ConnectionManager.ID_FOR_INTERNAL_WEBLINKS,
            GUID_RELEASENOTES_WINDOW
        };
        /// <summary>
        /// Same ids as internalIds plus the quick connect id. It is the variant to use when quick
        /// connect entries are also treated as internal.
        /// </summary>
        private readonly List<Guid> internalIdsWithQc = new List<Guid>()
        {
            Guid.Empty,
            CloudAdminCommon.Access.ConnectionManager.ID_FOR_INTERNAL_HELPLINKS,
            CloudAdminCommon.Access.ConnectionManager.ID_FOR_INTERNAL_WEBLINKS,
            CloudAdminDataAccess.GlobalIds.ID_FOR_QUICKCONNECT,
            GUID_RELEASENOTES_WINDOW
        };
        private List<ConnStateParams> m_RestoreConnections;
        private List<ConnStateParams> m_DoNotRestoreConnections;
        private bool m_SaveLayoutData = true;
        /// <summary>
        /// Ids of the 15 standard dock windows, from components check to release notes. The release
        /// notes id also appears in both internal id lists.
        /// </summary>
        private readonly List<Guid> STANDARD_WINDOWS_GUID = new List<Guid>
        { 
            GUID_COMPONENTS_WINDOW, 
            GUID_LOGBOOK_WINDOW, 
            GUID_FIND_WINDOW, 
            GUID_MESSAGES_WINDOW, 
            GUID_QUICKCONNECT_WINDOW, 
            GUID_HISTORY_WINDOW, 
            GUID_OVERVIEW_WINDOW, 
            GUID_NAVIGATION_WINDOW, 
            GUID_LAYOUTSVIEWS_WINDOW,
            GUID_ERRORLOG_WINDOW, 
            GUID_CHANGELOG_WINDOW, 
            GUID_SECURITYLOG_WINDOW, 
            GUID_CONNECTIONSTATE_WINDOW,
            GUID_OBJECTDETAILS_WINDOW,
            GUID_RELEASENOTES_WINDOW
        };
        #endregion
        #region Timers & Event Handling
        /// <summary>
        /// Both timers are created by field initializers, so they already exist when the
        /// constructor body runs.
        /// </summary>
        private System.Windows.Forms.Timer m_RefreshTimer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer m_RefreshLockStatusTimer = new System.Windows.Forms.Timer();
        private bool m_AddEventsForMainForm = true;
        /// <summary>
        /// Settings for coloring document tabs; an empty GradientColor means no gradient color is
        /// set.
        /// </summary>
        private string GradientColor = string.Empty;
        private bool ShowColoredTab = false;
        private bool AdjustGradientColor = false;
        #endregion
        #endregion

        #region Designer Controls
        private System.ComponentModel.IContainer components;
        private ToolbarFormControl toolbarFormControl1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarLinkContainerItem barLinkContainerItem1;
        private BarDockControl barDockControl3;
        private ToolbarFormManager barManager1;
        private Bar barEdit;
        private Bar barStatus;
        private BarAndDockingController barAndDockingController1;
        private BarDockControl barDockControl1;
        private BarDockControl barDockControl2;
        private BarDockControl barDockControl4;
        private BarSubItem barSubItemEnvironment;
        private BarButtonItem barButtonItemEnvironmentManager;
        private BarSubItem barSubItemEncryptionMode;
        private BarButtonItem barButtonItemImport;
        private BarButtonItem barButtonItemExport;
        private BarButtonItem barButtonItemPortableVersion;
        private BarButtonItem barButtonItemExit;
        private BarSubItem barSubItemEdit;
        private BarSubItem barSubItemAdministration;
        private BarButtonItem barButtonItemDefaultConnProps;
        private BarButtonItem barButtonItemLayoutsViews;
        private BarSubItem barSubItemLogs;
        private BarButtonItem barButtonItemQuickConnect;
        private BarButtonItem barButtonItemFind;
        private BarButtonItem barButtonItemDataOptimizer;
        private BarSubItem barSubItemTools;
        private BarButtonItem barButtonItemSettings;
        private BarButtonItem barButtonItemResetLayout;
        private BarButtonItem barButtonItemResetQCHistory;
        private Bar barAdministration;
        private BarStaticItem barStaticItemProductName;
        private SkinBarSubItem skinBarSubItem1;
        private BarSubItem barButtonItemNew;
        private BarButtonItem barButtonItemRename;
        private BarButtonItem barButtonItemRemove;
        private BarButtonItem barButtonItemCut;
        private BarButtonItem barButtonItemCopy;
        private BarButtonItem barButtonItemPaste;
        private BarButtonItem barButtonItemRefresh;
        private BarSubItem barSubItemLogs1;
        private BarButtonItem barButtonItemErrorLog;
        private BarButtonItem barButtonItemChangeLog;
        private BarButtonItem barButtonItemConnectionHistory;
        private BarButtonItem barButtonItemSecurityLog;
        private BarButtonItem barButtonItemMessages;
        private BarButtonItem barButtonItemLogbook;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView1;
        private CustomDockManager dockManager1;
        private BarDockingMenuItem barDockingMenuItem1;
        private BarButtonItem barButtonItemComponentsCheck;
        private BarSubItem barSubItemHelp;
        private BarButtonItem barButtonItemViewHelp;
        private BarButtonItem barButtonItemSupportForum;
        private BarButtonItem barButtonItemOrderLicense;
        private BarButtonItem barButtonItemCheckForUpdates;
        private BarButtonItem barButtonItemReleaseNotes;
        private BarButtonItem barButtonItemAbout;
        private BarButtonItem barButtonItemUserAccounts;
        private BarButtonItem barButtonItemAssignedSecurityGroups;
        private BarButtonItem barButtonItemSecurityGroups;
        private BackgroundWorker backgroundWorkerOfflineReconnect;
        private BackgroundWorker backgroundWorkerInitEnvironment;
        private System.Windows.Forms.Timer timerRotateWindows;
        private System.Windows.Forms.Timer timeOfflineReconnect;
        private BarStaticItem barStaticItemUsername;
        private BarStaticItem barStaticItemDebugInfo;
        private BarButtonItem barButtonItemOffline;
        private BarCheckItem barCheckItemProtectionModeEnvironmentPwd;
        private BarCheckItem barCheckItemProtectionModeWindowsAccount;
        private BarCheckItem barCheckItemProtectionModeUsernamePwd;
        private BarCheckItem barCheckItemProtectionModeStandardPwd;
        private ToolTipController toolTipController;
        private BarButtonItem barButtonItemProperties;
        private BarButtonItem barButtonItemNavigation;
        private BarButtonItem barButtonItemOverview;
        private BarButtonItem barButtonItemMoveUp;
        private BarButtonItem barButtonItemMoveDown;
        private BarButtonItem barButtonItemMultiEditChilds;
        private BarSubItem barSubItemWorkingProfiles;
        private Bar barEnvironment;
        private BarSubItem barSubItemOffline;
        private BarButtonItem barButtonItemConfigureReconnect;
        private Bar barQuickAcess;
        private BarSubItem barSubItemFavorites;
        private BarButtonItem barButtonItemFavTest;
        private BarSubItem barSubItemConnections;
        private BarButtonItem barButtonItemConnTest;
        private BarSubItem barSubItemLayouts;
        private BarButtonItem barButtonItemLayoutTemp;
        private BarSubItem barSubItemViews;
        private BarButtonItem barButtonItem1;
        private BarSubItem barSubItemExtApps;
        private BarButtonItem barButtonItem2;
        private BarCheckItem barCheckItemRotateWindows;
        private SkinPaletteDropDownButtonItem skinPaletteDropDownButtonItem1;
        private SkinDropDownButtonItem skinDropDownButtonItem1;
        private BarButtonItem barButtonItemResetGridAndFilter;
        private XtraUserControl xtraUserControl1;
        private BarButtonItem barButtonItemIconConverter;
        private BarSubItem barSubItemLastConnected;
        private BarSubItem barSubItemLastDisconnected;
        private BarButtonItem barButtonItemStatistics;
        private BarSubItem barSubItemCollapseExpand;
        private BarButtonItem barButtonItemCollapseAll;
        private BarButtonItem barButtonItemCollapseSelected;
        private BarButtonItem barButtonItemExpandAll;
        private BarButtonItem barButtonItemExpandSelected;
        private BarButtonItem barButtonItemResetLastUsedCreds;
        private BarButtonItem barButtonItemUndo;
        private BarButtonItem barButtonItemEnvUserAccount;
        private BarButtonItem barButtonItemObjectOverview;
        private BarButtonItem barButtonItemObjectOverview2;
        private BarButtonItem barButtonItemResetEntraAccount;
        private BarEditItem barEditItemQuickConnect;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditQuickConnect;
        private BarButtonItem barButtonItem3;
        private BarButtonItem barButtonItem4;
        private BarButtonItem barButtonItem5;
        private BarButtonItem barButtonItem6;
        #endregion

        #region Native Methods
        /// <summary>
        /// Returns the id of the thread that created hWnd and writes the owning process id to
        /// lpdwProcessId. Used with GetForegroundWindow, it can tell which process owns the active
        /// window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId", SetLastError = true)]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

        /// <summary>
        /// Returns the handle of the window the user is currently working in, or zero if there is
        /// none.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
        private static extern IntPtr GetForegroundWindow();
        #endregion

        #region Properties
        /// <summary>
        /// Exposes the form itself as an IWin32Window, for example as the owner of dialogs shown
        /// through the API.
        /// </summary>
        public System.Windows.Forms.IWin32Window MainWindow { get { return this; } }
        /// <summary>
        /// Returns the tree list of the navigation tree
        /// </summary>
        public DevExpress.XtraTreeList.TreeList NavigationTreeList { get { return m_NavigationControl.TreeList; } }
        /// <summary>
        /// Set-only. The value goes to the tree builders of the navigation and layouts/views
        /// controls, skipping either one that is still null. The form does not store the value, so
        /// only builders that exist at the time of the call receive it.
        /// </summary>
        public bool AddDescriptionToNodeText
        {
            set
            {
                if (m_NavigationControl != null)
                    m_NavigationControl.TreeListBuilder.m_AddDescriptionToNodeText = value;
                if (m_LayoutsViewsControl != null)
                    m_LayoutsViewsControl.TreeListBuilder.m_AddDescriptionToNodeText = value;
            }
        }
        /// <summary>
        /// return the tabbed view of the main form
        /// </summary>
        public DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView CurrentTabbedView
        {
            // The tabbed view of documentManager1, in which the document tabs are opened.
            get { return tabbedView1; }
        }

        #endregion

        /// <summary>
        /// Creates the form without InitializeComponent or any of the setup below, so all designer
        /// fields stay null.
        /// </summary>
        public Desktop(bool doNothing)
        {
        }

        /// <summary>
        /// Create Main Window and initialize environment
        /// </summary>
        /// <param name="cmdLineArguments"></param>
        public Desktop(CmdLineArguments cmdLineArguments)
        {
            // Must come first: every designer field used below, such as the background workers,
            // timers and bar items, is null until this call creates it.
            InitializeComponent();
            // Kept for use after construction.
            m_CmdLineArgs = cmdLineArguments;

            // Sets the UI culture of the current thread from the profile's LCID before
            // LocalizeControls, so resource lookups return text in that language.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(ProfileAccessor.Profile.LCID);

            // The init-environment worker handlers are attached before
            // InitializeCurrentEnvironment runs below, so they are in place if that call starts
            // the worker.
            backgroundWorkerInitEnvironment.DoWork += new DoWorkEventHandler(backgroundWorkerInitEnvironment_DoWork);
            backgroundWorkerInitEnvironment.ProgressChanged += new ProgressChangedEventHandler(backgroundWorkerInitEnvironment_ProgressChanged);
            backgroundWorkerInitEnvironment.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerInitEnvironment_RunWorkerCompleted);

            // Applies localized texts to the controls, using the UI culture set above.
            LocalizeControls();

            // MaxSubMenuLevel is static, so this depth limit applies to every DevExpress popup
            // menu in the process.
            DXPopupMenu.MaxSubMenuLevel = 10;  // set more than just 1

            // ServicePointManager is process-wide, so this callback applies to all its TLS
            // connections. It accepts a server certificate only when policyErrors equals None. An
            // exception from this step is caught and ignored, and construction continues.
            try
            {
                System.Net.ServicePointManager.ServerCertificateValidationCallback +=
                (sender, certificate, chain, policyErrors) => policyErrors == System.Net.Security.SslPolicyErrors.None;
            }
            catch (Exception)
            {

            }

            // Any exception from these three steps is reported to the messages list as an
            // initialization error. The constructor then goes on, so the event wiring below still
            // happens.
            try
            {
                // give some base methods to CloudAdminAPI
                CloudAdminAPI.Access.DesktopAccessor.DesktopInterface = this;

                // set skin
                UserLookAndFeel.Default.SetSkinStyle(ProfileAccessor.Profile.SkinName, ProfileAccessor.Profile.SkinPalette);

                // Loads the current environment; this runs inside the try block above.
                InitializeCurrentEnvironment();
            }
            catch (Exception exc)
            {
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Error, Properties.Resources.Error_Initialize_Desktop, exc);
            }

            // add event handling for working profiles
            barSubItemWorkingProfiles.ItemClick += new ItemClickEventHandler(BarSubItemWorkingProfiles_ItemClick);

            // The closing handler is attached here; the Load handler restores the window
            // placement.
            FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
            this.Load += Desktop_Load;

            // SessionEnding is a static event raised when Windows logs off or shuts down.
            // Subscribing to it keeps the event holding a reference to this form.
            Microsoft.Win32.SystemEvents.SessionEnding += new SessionEndingEventHandler(SystemEvents_SessionEnding);

            // The offline reconnect timer and its worker are wired together: the Tick handler, the
            // DoWork handler and the completion handler are attached here.
            timeOfflineReconnect.Tick += new EventHandler(timeOfflineReconnect_Tick);
            backgroundWorkerOfflineReconnect.DoWork += new DoWorkEventHandler(backgroundWorkerOfflineReconnect_DoWork);
            backgroundWorkerOfflineReconnect.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorkerOfflineReconnect_RunWorkerCompleted);
        }

        /// <summary>
        /// Restores the stored position and size of the main window
        /// </summary>
        private void Desktop_Load(object sender, EventArgs e)
        {
            // Restores the saved window properties, then checks them against the available
            // screens, for example when a monitor has been removed. Both steps are skipped if the
            // profile has no saved main window.
            if (ProfileAccessor.Profile.MainWindow != null)
                WindowsFormPropertiesHelper.LoadWindowPropertiesFull(this, ProfileAccessor.Profile.MainWindow);

            if (ProfileAccessor.Profile.MainWindow != null)
                WindowsFormPropertiesHelper.CheckForValidScreen(this, ProfileAccessor.Profile.MainWindow);

            // Runs after the restore, so the maximized setting overrides the restored window
            // state.
            if (ProfileAccessor.Profile.OpenMainWindowMaximized)
                WindowState = FormWindowState.Maximized;
        }

        #region Timer Methods

        //Called when the application is idle and not doing anything
        private static void Application_Idle(object sender, EventArgs e)
        {
            //If the timer isn't already enabled
            if (!IdleTimer.Enabled)
            {
                //Enable the timer.
                IdleTimer.Start();
            }
        }

        //Called when the idle timer has elapsed
        private static void TimeDone(object sender, EventArgs e)
        {
            //Disable the timer
            IdleTimer.Stop();

            MessageBox.Show("Show logon sreen again?!?");

        }



        #endregion

        #region Profiles

        #endregion
        #region Actions
        /// <summary>
        /// True if any open form of the application is shown modally (Form.Modal), for example
        /// through ShowDialog.
        /// </summary>
        private static bool AnyModalOpen()
        {
            return System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Any(f => f.Modal);
        }

        #region Get focused and selected Items
        /// <summary>
        /// Id of the first node in the selection, taken from its Tag. Every node's Tag must be an
        /// IBaseItem; with no tree list or an empty selection the result is Guid.Empty.
        /// </summary>
        public Guid SelectedNodeId
        {
            get
            {
                var tree = this.GetCurrentNavigationTree().TreeList;
                if (tree == null)
                    return System.Guid.Empty;

                if (tree.Selection.Count == 0)
                    return System.Guid.Empty;

                return ((CloudAdminAPI.Interfaces.IBaseItem)tree.Selection[0].Tag).ItemId;

            }
            // Looks up the node by id with TreeListHelper.GetNodeById and makes it the only
            // selected node. An unknown id leaves the selection unchanged; focus is not moved.
            set
            {
                var tree = this.GetCurrentNavigationTree().TreeList;
                if (tree == null)
                    return;

                TreeListNode node = TreeListHelper.GetNodeById(tree.Nodes, value);
                if (node != null)
                {
                    tree.ClearSelection();
                    tree.Selection.SelectNode(node);
                }
            }
        }
        /// <summary>
        /// Id of the focused node, which can differ from the selected one. Returns Guid.Empty if
        /// there is no tree list or no focused node.
        /// </summary>
        public Guid FocusedNodeId
        {
            get
            {
                var tree = this.GetCurrentNavigationTree().TreeList;
                if (tree == null)
                    return System.Guid.Empty;

                if (tree.FocusedNode == null)
                    return System.Guid.Empty;

                return ((CloudAdminAPI.Interfaces.IBaseItem)tree.FocusedNode.Tag).ItemId;

            }
            // Makes the node the only selected node and focuses it, then focuses the first column.
            // This needs the tree to have at least one column; an unknown id changes nothing.
            set
            {
                DevExpress.XtraTreeList.TreeList tree = this.GetCurrentNavigationTree().TreeList;

                if (tree == null)
                    return;
                TreeListNode node = TreeListHelper.GetNodeById(tree.Nodes, value);
                if (node != null)
                {
                    tree.Selection.Clear();
                    tree.Selection.Add(node);
                    tree.FocusedNode = node;
                    // Only takes keyboard focus when the change is not coming from a tab click
                    // (m_IgnoreClickOnTabSelectTreeView false).
                    if (!this.m_IgnoreClickOnTabSelectTreeView)
                        tree.Select();
                    tree.FocusedColumn = tree.Columns[0];
                }
            }
        }
        /// <summary>
        /// Returns teh currently selected tree list node
        /// </summary>
        public TreeListNode SelectedNode
        {
            // First selected node, or null when there is no tree list or nothing is selected.
            get
            {
                var tree = this.GetCurrentNavigationTree().TreeList;
                if (tree == null)
                    return null;

                if (tree.Selection.Count == 0)
                    return null;

                return tree.Selection[0];
            }
            // A null value is ignored rather than clearing the selection. The node is expected to
            // belong to the current tree.
            set
            {
                TreeList tree = GetCurrentNavigationTree().TreeList;
                if (tree == null)
                    return;
                if (value != null)
                {
                    tree.ClearSelection();
                    tree.Selection.SelectNode(value);
                }
            }
        }
        /// <summary>
        /// Returns all selected nodes from the current node tree
        /// </summary>
        public TreeListMultiSelection SelectedNodes
        {
            // Returns the tree's live selection collection, not a copy, so it changes as the
            // selection changes. Returns null when there is no tree list.
            get
            {
                var tree = this.GetCurrentNavigationTree().TreeList;
                if (tree == null)
                    return null;

                return tree.Selection;
            }
        }
        /// <summary>
        /// Builds a new list of item ids in selection order. It is empty rather than null when
        /// there is no tree list, and every selected node's Tag must be an IBaseItem.
        /// </summary>
        public List<Guid> SelectedNodeIds
        {
            get
            {
                List<Guid> ids = new List<Guid>();
                var tree = this.GetCurrentNavigationTree().TreeList;
                if (tree == null) return ids;
                foreach (TreeListNode node in tree.Selection)
                {
                    ids.Add(((CloudAdminAPI.Interfaces.IBaseItem)node.Tag).ItemId);
                }
                return ids;
            }
        }
        #endregion

        #region IConnectionPanel Member
        #endregion
        #endregion

        /// <summary>
        /// Turns off the advanced title painting of the toolbar form.
        /// </summary>
        protected override bool SupportAdvancedTitlePainting
        {
            get { return false; }
        }


        #region Create and destroy environment...
        /// <summary>
        /// Flag with a public property for other code to read and set; nothing in this class reads
        /// it.
        /// </summary>
        private bool m_DoNotStartAgain = false;
        public bool DoNotStartAgain { get { return m_DoNotStartAgain; } set { m_DoNotStartAgain = value; } }
        #endregion
    }
}
