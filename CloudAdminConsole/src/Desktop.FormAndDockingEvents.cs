/*
 * Finishes the desktop's start-up once the environment-loading background worker completes, and
 * handles the main form, docking, tab and quick-connect events that follow. The completion handler
 * applies the layout and security settings and builds the navigation. It attaches the form's event
 * handlers once, then runs the optional syncs, timers and command-line actions. The status-bar
 * username caption doubles as the progress text until the login name replaces it.
 * CurrentEnvironmentLoaded, set partway through start-up, gates saving the window profile on
 * resize. ResetUserLayout links the layout-version checks to the bar layout restored on the next
 * start-up. m_IgnoreClickOnTabSelectTreeView links window rotation to panel activation.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;

using CloudAdminAPI.Helper;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;


using CommonUIHelper;

using CloudAdminAPI;
using CloudAdminAPI.User;

using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;
using LayoutSettings = CloudAdminCommon.DataObjects.LayoutSettings;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Security;

using CloudAdminUI.Dialogs;
using DevExpress.XtraBars.ToolbarForm;
using System.Collections.Concurrent;
using System.ServiceModel.Channels;
using System.Threading;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using CloudAdminDataAccess;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Interfaces;
using CloudAdminAPI.Interfaces;
using System.Runtime.Caching;

#endregion

namespace CloudAdminConsole
{
    public partial class Desktop : DevExpress.XtraBars.ToolbarForm.ToolbarForm
    {
        #region BackgroundWorker - RunWorkerCompleted

        private void backgroundWorkerInitEnvironment_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Both settings objects are read once here, so changes made later in this handler do
            // not reach these locals.
            InternalSettings internalSettings = ConfigDataAccessor.InternalSettings;
            LayoutSettings layoutSettings = ConfigDataAccessor.LayoutSettings;

            // Visible or not status bar
            barStatus.Visible = !layoutSettings.HideStatusBar;

            // Citrix style turns on the default border effect and thick form borders; without it
            // the designer's border settings stay in place.
            if (layoutSettings.UseCitrixStyle)
            {
                // Special: Citrix Style
                FormBorderEffect = FormBorderEffect.Default;
                WindowsFormsSettings.FormThickBorder = true;
            }

            // The title starts without a tab name; DockManager1_ActivePanelChanged later adds the
            // active panel's text when ShowActiveTabInWindowTitle is set.
            SetAppTitle(string.Empty);

            // Read storange list of images, plugin implementations are read later
            ImagesAccessor.AddStoredImagesToList();

            // Global security
            SetGlobalSecurity();

            // Hands the tree IP-sort filter option to the API layer before the navigation trees
            // are built below.
            CloudAdminAPI.Access.ApiSettings.ExtendedSortIpInTreeNodeName = ConfigDataAccessor.FilterSettings.SortIpInTree;

            // Adjust to current environment
            barButtonItemSecurityGroups.Enabled = (EnvironmentAccessor.CurrentEnvironment.EnvironmentType != EnvironmentTypes.Saas &&
                                                   DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.SecurityGroupsAdmin) &&
                                                   ConfigDataAccessor.PermissionsSettings.ActivatePermissions);
            barButtonItemAssignedSecurityGroups.Enabled = ConfigDataAccessor.PermissionsSettings.ActivatePermissions;
            barButtonItemUserAccounts.Enabled = (EnvironmentAccessor.CurrentEnvironment.EnvironmentType != EnvironmentTypes.Saas &&
                                                 DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.UserAccountsAdmin));

            // Protection mode buttons are only adjusted in SaaS environments.
            if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.Saas)
            {
                SetProtectionModeButtons();
            }

            // Show Busy-Cursor
            barStaticItemUsername.Caption = Properties.Resources.InitStatus_BuildingNavigation;

            // CONNECTION MANAGER INIT
            ConnectionManagerAccessor.ConnectionManager.Initialize(this);

            // Main Navigation and Overviews
            CreateOverviewControl();
            // Each caption change marks the next start-up stage for the user while this handler
            // runs on the UI thread.
            barStaticItemUsername.Caption = Properties.Resources.InitStatus_SetLayout;

            LoadWorkingProfiles();

            AddMainFormEvents();

            AddPluginAdministraionMenuItems();

            // From here on MainForm_Resize stores the window geometry in the profile.
            CurrentEnvironmentLoaded = true;

            // Old lists are emptied before being replaced, so any code still holding the previous
            // list instances sees them empty.
            if (m_LastConnectedSessions != null)
            {
                m_LastConnectedSessions.Clear();
            }
            m_LastConnectedSessions = new List<ConnStateParams>();
            barSubItemLastConnected.ItemLinks.Clear();

            if (m_LastDisconnectedSessions != null)
            {
                m_LastDisconnectedSessions.Clear();
            }
            m_LastDisconnectedSessions = new List<ConnStateParams>();
            barSubItemLastConnected.ItemLinks.Clear();

            // Enable or disable plugin environments
            PlugInAccessor.EnvironmentLoadPreCompleted();

            // A pending ResetUserLayout, set by a rejected layout version in a BeforeLoadLayout
            // handler, discards the stored bar layout for this start-up.
            string barLayoutToLoad = internalSettings.BarLayout;
            if (DataAccessor.ResetUserLayout)
            {
                barLayoutToLoad = string.Empty;
            }
            // The flag is cleared before restoring, so the reset applies only once unless a
            // BeforeLoadLayout handler sets it again during the restore.
            DataAccessor.ResetUserLayout = false;

            RestoreBarLayout(barLayoutToLoad);

            tabbedView1.DocumentProperties.ShowPinButton = ConfigDataAccessor.LayoutSettings.ShowPinOnTab;

            // AskForSync wins over RunAutoSync; when both are set, the user is asked and no
            // automatic sync runs.
            if (ConfigDataAccessor.StartupCacheSettings.AskForSync)
            {
                // Question the user for startup sync
                AskAndExecuteStartupSync();
            }
            else if (ConfigDataAccessor.StartupCacheSettings.RunAutoSync)
            {
                barStaticItemUsername.Caption = Properties.Resources.InitStatus_PerformStartupSync;
                // Automatic startup sync
                ExecuteAutoStartupSync();
            }

            barStaticItemUsername.Caption = Properties.Resources.InitStatus_SessionWatcher;

            // INICIALIZE SESSION WATCHER
            DataAccessor.InitializeSessionWatcher();

            // Once the session watcher is running, the status caption switches from progress text
            // to the logged-in user's full name.
            barStaticItemUsername.Caption = Properties.Resources.StatusBar_UserLogin + vCCUser.GetUserIdentity().FullName;

            // If we are online (not startet in offline mode) we ask for syncronization after starting
            if (DataAccessor.Offline)
            {
                // Enable or disable the Offline-Mode
                SwitchOfflineMode(true);
            }
            else
            {
                // The offline-sync dialog appears only when online, when post-start sync is
                // requested, and when offline changes exist; the trees are refreshed only if the
                // dialog returns OK.
                if (DataAccessor.PerformSyncAfterProgramStart && DataAccessor.OfflineChangesExists())
                {
                    using (OfflineSync dlg = new OfflineSync())
                    {
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // Refresh data tree-lists
                            RefreshTreeLists(true);
                        }
                    }
                }
            }

            // RefreshInterval is in minutes and is converted to milliseconds, for example 5
            // becomes 5 * 1000 * 60 = 300000; zero or less leaves the timer stopped.
            if (ConfigDataAccessor.ApplicationSettings.RefreshInterval > 0)
            {
                // Timer handling
                m_RefreshTimer.Interval = ConfigDataAccessor.ApplicationSettings.RefreshInterval * 1000 * 60;
                m_RefreshTimer.Start();
            }

            // Lock-status polling needs both tracking enabled and a positive interval, converted
            // from minutes exactly as for the refresh timer.
            if (ConfigDataAccessor.LockStatusSettings.ActivateTracking && 
                ConfigDataAccessor.LockStatusSettings.RefreshInterval > 0)
            {
                // Timer handling
                m_RefreshLockStatusTimer.Interval = ConfigDataAccessor.LockStatusSettings.RefreshInterval * 1000 * 60;
                m_RefreshLockStatusTimer.Start();
            }

            // The navigation control gets focus only if CreateOverviewControl produced one.
            if (m_NavigationControl != null)
            {
                m_NavigationControl.Select();
                m_NavigationControl.Focus();
            }

            // Read-only mode only disables menu items after they were set up above; nothing
            // re-enables them here.
            if (ConfigDataAccessor.RunInReadOnlyMode)
            {
                SetReadOnlyMode();
            }

            if (m_CmdLineArgs != null && !string.IsNullOrEmpty(m_CmdLineArgs.SetLicenseUrl))
            {
                // The settings object is modified and then assigned back through
                // ConfigDataAccessor, so the accessor receives the new licence location.
                CommonEnvSettings commonEnvSettings = ConfigDataAccessor.CommonEnvSettings;
                commonEnvSettings.LicLocation = m_CmdLineArgs.SetLicenseUrl;
                ConfigDataAccessor.CommonEnvSettings = commonEnvSettings;
            }

            if (m_CmdLineArgs != null && !string.IsNullOrEmpty(m_CmdLineArgs.SetLicenseAutoCheck))
            {
                try
                {
                    CommonEnvSettings commonEnvSettings = ConfigDataAccessor.CommonEnvSettings;
                    // Convert.ToBoolean accepts only "True" or "False" in any letter case; any
                    // other text throws, the empty catch swallows it, and the stored setting is
                    // left unchanged.
                    commonEnvSettings.AutoCheckLicense = Convert.ToBoolean(m_CmdLineArgs.SetLicenseAutoCheck);
                    ConfigDataAccessor.CommonEnvSettings = commonEnvSettings;
                }
                catch(Exception)
                {

                }
            }

            if (m_CmdLineArgs != null && !string.IsNullOrEmpty(m_CmdLineArgs.ActionCommand))
            {
                StartActionCommand(m_CmdLineArgs);
                // Clearing the arguments makes the command-line action run only once, even if this
                // handler runs again.
                m_CmdLineArgs = null;
            }

            // Plugins are told the environment is complete only after layout, syncs, timers and
            // command-line actions have been applied.
            PlugInAccessor.EnvironmentLoadCompleted();

            Cursor = Cursors.Default;
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        #endregion

        #region SetReadOnlyMode
        /// <summary>
        /// Disables the environment manager, account, import and data optimizer menu items; it does
        /// not touch any other command.
        /// </summary>
        private void SetReadOnlyMode()
        {
            barButtonItemEnvironmentManager.Enabled = false;
            barButtonItemEnvUserAccount.Enabled = false;
            barButtonItemImport.Enabled = false;
            barButtonItemDataOptimizer.Enabled = false;
        }
        #endregion

        #region BackgroundWorker - ProgressChanged

        private void backgroundWorkerInitEnvironment_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Only string progress states are shown; other UserState values, including null, leave
            // the caption unchanged.
            if (e.UserState is string status)
            {
                barStaticItemUsername.Caption = status;
            }
        }
        #endregion

        #region MainForm_FormClosing

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When CloseCurrentEnvironment returns false, the close is cancelled and nothing below
            // runs, so no offline data or profile is written.
            if (!CloseCurrentEnvironment())
            {
                e.Cancel = true;
                return;
            }

            // Offline data is saved on exit only for an online Production environment with
            // SaveOfflineDataOnExit set and m_DoNotSaveOfflineFile clear; a failure is reported as
            // a message and closing continues.
            if (ConfigDataAccessor.ApplicationSettings.SaveOfflineDataOnExit &&
                EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.Production &&
                !DataAccessor.Offline && 
                !m_DoNotSaveOfflineFile)
            {
                try
                {
                    DataAccessor.SaveCurrentDataToOfflineFile();
                }
                catch (Exception exc)
                {
                    CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Error, Properties.Resources.ErrorOnSaveOfflineOnExit, exc);
                }
            }
            else if (DataAccessor.Offline)
            {
                // Special if in offline-mode don't ask and save Offline-Data
                DataAccessor.SaveCurrentDataToOfflineFile();
            }

            // With saving on exit turned off, an online Production session deletes any existing
            // offline file instead of leaving it behind.
            if (!ConfigDataAccessor.ApplicationSettings.SaveOfflineDataOnExit &&
                EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.Production &&
                !DataAccessor.Offline &&
                DataAccessor.ExistOfflineFile())
            {
                DataAccessor.DeleteOfflineFile();
            }

            // Remove token cache file
            if (ConfigDataAccessor.EntraIdSettings.AppSettings.NoCaching)
            {
                EntraIdTokenCacheHelper.RemoveTokenCacheFile();
            }

            // The window geometry and whether the session ended offline are stored in the profile
            // before it is saved.
            ProfileAccessor.Profile.MainWindow = WindowsFormPropertiesHelper.SaveWindowProperties(this);

            ProfileAccessor.Profile.OfflineExit = DataAccessor.Offline;
            ProfileAccessor.SaveProfile();

        }
        #endregion

        #region MainForm_Resize
        private void MainForm_Resize(object sender, EventArgs e)
        {
            // Die Fenstergrösse und Position nur speichen, wenn die ganze
            // Form Initialisiert ist.
            if (CurrentEnvironmentLoaded)
            {
                // The profile is written on every Resize event after start-up, so dragging a
                // border saves it repeatedly.
                ProfileAccessor.Profile.MainWindow = WindowsFormPropertiesHelper.SaveWindowProperties(this);
                ProfileAccessor.SaveProfile();
            }
        }
        #endregion

        #region AddMainFormEvents
        private void AddMainFormEvents()
        {
            // The flag makes the whole block run at most once, so later calls attach no duplicate
            // handlers and do not restart the session watcher or the update check.
            if (m_AddEventsForMainForm)
            {
                m_AddEventsForMainForm = false;

                m_RefreshTimer.Tick += M_RefreshTimer_Tick;
                m_RefreshLockStatusTimer.Tick += M_RefreshLockStatusTimer_Tick;

                // Events from controls to main form
                dockManager1.PopupMenuShowing += DockManager1_PopupMenuShowing;
                dockManager1.ClosingPanel += DockManager1_ClosingPanel;
                dockManager1.BeforeLoadLayout += DockManager1_BeforeLoadLayout;
                dockManager1.ClosedPanel += DockManager1_ClosedPanel;
                dockManager1.ActivePanelChanged += DockManager1_ActivePanelChanged;
                dockManager1.StartDocking += DockManager1_StartDocking;
                dockManager1.EndDocking += DockManager1_EndDocking;

                tabbedView1.CustomDrawTabHeader += TabbedView1_CustomDrawTabHeader;
                tabbedView1.DocumentAdded += TabbedView1_DocumentAdded;
                tabbedView1.DocumentClosing += TabbedView1_DocumentClosing;
                tabbedView1.DocumentSelected += TabbedView1_DocumentSelected;
                tabbedView1.DocumentDeselected += TabbedView1_DocumentDeselected;
                tabbedView1.Floating += TabbedView1_Floating;
                tabbedView1.EndFloating += TabbedView1_EndFloating;
                tabbedView1.PopupMenuShowing += TabbedView1_PopupMenuShowing;

                Resize += MainForm_Resize;

                barSubItemConnections.Popup += BarSubItemConnections_Popup;
                barSubItemFavorites.Popup += BarSubItemFavorites_Popup;
                barSubItemLayouts.Popup += BarSubItemLayouts_Popup;
                barSubItemViews.Popup += BarSubItemViews_Popup;
                barSubItemExtApps.Popup += BarSubItemExtApps_Popup;

                timerRotateWindows.Tick += timerRotateWindows_Tick;
                barCheckItemRotateWindows.CheckedChanged += BarCheckItemRotateWindows_CheckedChanged;

                barManager1.BeforeLoadLayout += BarManager1_BeforeLoadLayout;

                repositoryItemButtonEditQuickConnect.ButtonClick += RepositoryItemButtonEditQuickConnect_ButtonClick;
                repositoryItemButtonEditQuickConnect.KeyPress += RepositoryItemButtonEditQuickConnect_KeyPress;
                repositoryItemButtonEditQuickConnect.KeyDown += RepositoryItemButtonEditQuickConnect_KeyDown;

                // The SessionListChanged handler is attached before StartWatching, so the first
                // list change is already delivered.
                SessionWatcher.Instance.SessionListChanged += SessionListChanged;
                SessionWatcher.Instance.StartWatching();

                // Check for Updates
                var updateChecker = new Helper.UpdateChecker(this);
                updateChecker.CheckForUpdate();

                // The global key hook depends on ExtendedShortcuts at this moment only; changing
                // the setting later does not attach or detach it.
                if (ConfigDataAccessor.ApplicationSettings.ExtendedShortcuts)
                {
                    CommonUIHelper.UserActivityMonitor.HookManager.KeyDown += HookManager_KeyDown;
                }
            }
        }

        private void RepositoryItemButtonEditQuickConnect_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter connects to the typed text and is marked handled even when the field is empty.
            if (e.KeyChar == '\r')
            {
                if (barEditItemQuickConnect.EditValue != null)
                {
                    GetQuickConnectParamsAndConnect(barEditItemQuickConnect.EditValue.ToString());
                }
                e.Handled = true;
            }
        }

        private void RepositoryItemButtonEditQuickConnect_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The editor's own value is read, because the bar item gets it only when the editor
            // posts it.
            BaseEdit editor = sender as BaseEdit;
            object value = editor != null ? editor.EditValue : barEditItemQuickConnect.EditValue;
            string server = value == null ? string.Empty : value.ToString();

            // The second button opens a protocol menu built anew on each click; any other button
            // connects directly with the current protocol.
            if (e.Button == repositoryItemButtonEditQuickConnect.Buttons[1])
            {
                // Connect via protocol: a menu of the registered protocols; the chosen one is
                // stored as the toolbar protocol (ProtocolMenuItem_ItemClick) and then used to connect.
                PopupMenu protocolMenu = new PopupMenu();
                protocolMenu.Manager = barManager1;
                foreach (ConnectionProtocolProperties protocol in CloudAdminAPI.Access.ConnectionProtocolsAccessor.GetAllProtocols().OfType<ConnectionProtocolProperties>())
                {
                    BarButtonItem item = new BarButtonItem(barManager1, protocol.ProtocolName);
                    item.Tag = protocol;
                    item.ImageOptions.SvgImage = protocol.SvgImage;
                    // The two handlers run in the order they were attached: the chosen protocol is
                    // stored first, so GetQuickConnectParamsAndConnect then reads it.
                    item.ItemClick += ProtocolMenuItem_ItemClick;
                    // The server text is captured when the button is clicked, not when the menu
                    // item is chosen.
                    item.ItemClick += (s, args) =>
                    {
                        if (!string.IsNullOrEmpty(server))
                        {
                            GetQuickConnectParamsAndConnect(server);
                        }
                    };
                    protocolMenu.AddItem(item);
                }
                protocolMenu.ShowPopup(Control.MousePosition);
            }
            else if (!string.IsNullOrEmpty(server))
            {
                GetQuickConnectParamsAndConnect(server);
            }
        }

        private void RepositoryItemButtonEditQuickConnect_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape empties the quick connect field.
            if (e.KeyCode == Keys.Escape)
            {
                BaseEdit editor = sender as BaseEdit;
                if (editor != null)
                {
                    // Both the editor and the bar item are cleared, because either may hold the
                    // value that later connect calls read.
                    editor.EditValue = string.Empty;
                }
                barEditItemQuickConnect.EditValue = string.Empty;
                e.Handled = true;
            }
        }

        private void GetQuickConnectParamsAndConnect(string server)
        {
            // Each space-separated word becomes its own connection, so "srv1 srv2" opens two
            // floating sessions; a doubled space yields an empty entry that is passed on like the
            // others.
            foreach (string destination in server.Split(' '))
            {
                ConnectionParameter connectionParameter = new ConnectionParameter();
                connectionParameter.BaseItem = new BaseItem();
                // Every quick connection shares the ID_FOR_QUICKCONNECT item id instead of a tree
                // item's id.
                connectionParameter.BaseItem.ItemId = GlobalIds.ID_FOR_QUICKCONNECT;
                connectionParameter.BaseItem.Text = destination;

                connectionParameter.ConnectionProperties = new ConnectionProperties();
                connectionParameter.ConnectionProperties.Destination = destination;
                connectionParameter.BaseItem.ImageId = ImageIds.Connection;

                // The protocol is the one last chosen in the toolbar menu (see ProtocolMenuItem_ItemClick).
                connectionParameter.Protocol = ConfigDataAccessor.InternalSettings.QuickConnectToolbarProtocol;
                connectionParameter.ConnectionProperties.Protocol = connectionParameter.Protocol;

                connectionParameter.DisplayProperties = new DisplayProperties();
                // The placement is set both on the parameter and in its display properties to
                // DefaultFloating.
                connectionParameter.ConnPlace = ConnectionPlace.DefaultFloating;
                connectionParameter.DisplayProperties.ConnectionPlace = ConnectionPlace.DefaultFloating;

                ConnectionManagerAccessor.ConnectionManager.Connect(connectionParameter);
            }
        }

        #endregion

        /// <summary>
        /// The tag is cast unchecked, so this handler relies on the protocol items built in
        /// RepositoryItemButtonEditQuickConnect_ButtonClick carrying a ConnectionProtocolProperties
        /// tag. The settings are read, changed and written back as a whole.
        /// </summary>
        void ProtocolMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            InternalSettings internalSettings = ConfigDataAccessor.InternalSettings;

            internalSettings.QuickConnectToolbarProtocol = ((ConnectionProtocolProperties)e.Item.Tag).Protocol;

            ConfigDataAccessor.InternalSettings = internalSettings;
        }

        private void barButtonItemEnvUserAccount_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (DialogAccountSettings dlg = new DialogAccountSettings())
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// A panel that ends up floating gives its float form the panel's own icon.
        /// </summary>
        private void DockManager1_EndDocking(object sender, EndDockingEventArgs e)
        {
            DevExpress.XtraBars.Docking.FloatForm floatForm = e.Panel.FloatForm;
            if (floatForm != null)
            {
                floatForm.IconOptions.Assign(e.Panel.ImageOptions);
            }
        }

        /// <summary>
        /// A stored bar layout with any version other than "2" is rejected. ResetUserLayout makes
        /// the next start-up skip the stored layout. In silent mode no check is made and the layout
        /// loads whatever its version.
        /// </summary>
        private void BarManager1_BeforeLoadLayout(object sender, LayoutAllowEventArgs e)
        {
            if (e.PreviousVersion != "2" && !ConfigDataAccessor.RunInSilentMode)
            {
                XtraMessageBox.Show(this, Properties.Resources.Desktop_LayoutWrongVersion, CloudAdminAPI.Access.ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                DataAccessor.ResetUserLayout = true;

                e.Allow = false;
                m_WrongLayoutVersion = true;
            }
        }

        /// <summary>
        /// The dock layout accepts only a layout stored without a version; any non-empty previous
        /// version is rejected the same way, again except in silent mode.
        /// </summary>
        private void DockManager1_BeforeLoadLayout(object sender, LayoutAllowEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.PreviousVersion) && !ConfigDataAccessor.RunInSilentMode)
            {
                XtraMessageBox.Show(this, Properties.Resources.Desktop_LayoutWrongVersion, CloudAdminAPI.Access.ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                DataAccessor.ResetUserLayout = true;

                e.Allow = false;
                m_WrongLayoutVersion = true;
            }
        }

        /// <summary>
        /// With DeactivateDocking, drag-docking is cancelled only for panels whose active control
        /// is a connection document; other panels dock as usual.
        /// </summary>
        private void DockManager1_StartDocking(object sender, DockPanelCancelEventArgs e)
        {
            // Check for accepable containter type
            if (ConfigDataAccessor.ConnectionSettings.DeactivateDocking)
            {
                if (e.Panel.ActiveControl is IConnectionDocument)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The check item toggles on whether the timer is running. Starting needs an open
        /// connection, otherwise the check is taken back. While rotating,
        /// m_IgnoreClickOnTabSelectTreeView stops panel activation from moving the tree focus.
        /// </summary>
        private void BarCheckItemRotateWindows_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (timerRotateWindows.Enabled == false)
            {
                if (ConnectionManagerAccessor.ConnectionManager.HasOpenedConnection(false))
                {
                    timerRotateWindows.Interval = ConfigDataAccessor.ConnectionSettings.RotatingOverviewInterval;
                    timerRotateWindows.Start();
                    m_IgnoreClickOnTabSelectTreeView = true;
                }
                else
                {
                    barCheckItemRotateWindows.Checked = false;
                }
            }
            else
            {
                m_IgnoreClickOnTabSelectTreeView = false;
                if (timerRotateWindows.Enabled)
                {
                    timerRotateWindows.Stop();
                }
            }
        }

        /// <summary>
        /// Starts a single rotation pass by setting m_RotateWindowsOnce for the tick handler. It
        /// does nothing without an open connection or while the timer already runs.
        /// </summary>
        public void RotateWindowsOnce()
        {
            if (!ConnectionManagerAccessor.ConnectionManager.HasOpenedConnection(false))
            {
                return;
            }

            if (timerRotateWindows.Enabled == false)
            {
                m_RotateWindowsOnce = true;
                timerRotateWindows.Interval = ConfigDataAccessor.ConnectionSettings.RotatingOverviewInterval;
                m_IgnoreClickOnTabSelectTreeView = true;
                timerRotateWindows.Start();
            }
        }

        private void DockManager1_ActivePanelChanged(object sender, ActivePanelChangedEventArgs e)
        {
            // A null panel means nothing is active; the title and selections are left as they
            // were.
            if (e.Panel == null)
            {
                return;
            }

            if (ConfigDataAccessor.ApplicationSettings.ShowActiveTabInWindowTitle)
            {
                SetAppTitle(e.Panel.Text);
            }
            else
            {
                SetAppTitle(string.Empty);
            }

            if (e.Panel.ActiveControl is IConnectionDocument connectionDocument)
            {
                // The tree focus follows the activated connection tab only when the setting is on,
                // no rotation is running, and the document has a base item whose id can be
                // focused.
                if (ConfigDataAccessor.ConnectionSettings.ClickOnTabSelectItemInTreeView &&
                    !m_IgnoreClickOnTabSelectTreeView &&
                    connectionDocument.ConnectionParameter != null &&
                    connectionDocument.ConnectionParameter.BaseItem != null)
                {
                    FocusedNodeId = connectionDocument.ConnectionParameter.BaseItem.ItemId;
                }

                // DocumentSelected is called for every activated connection document, whether or
                // not the tree focus was moved.
                connectionDocument.DocumentSelected();
            }

            if (e.Panel.ActiveControl is IXtraTreeBaseControl xtraTreeBaseControl)
            {
                m_LastSelectedTreeView = xtraTreeBaseControl;
                FindControl findControl = null;
                // The scan keeps the last FindControl among the tree list's child controls.
                foreach (Control control in m_LastSelectedTreeView.TreeList.Controls)
                {
                    if (control is FindControl)
                    {
                        findControl = control as FindControl;
                    }
                }

                // The find box gets focus only when the find panel is visible, the tree itself is
                // not focused and no rotation is running.
                if (!m_IgnoreClickOnTabSelectTreeView && 
                    findControl != null && 
                    m_LastSelectedTreeView.TreeList.IsFindPanelVisible &&
                    !m_LastSelectedTreeView.TreeList.Focused)
                {
                    findControl.Focus();
                }

                SetEditMenuState();
            }
        }

        private void SetEditMenuState()
        {
        }

        private void TabbedView1_EndFloating(object sender, DocumentEventArgs e)
        {
        }

        #region TabbedView1_Floating

        private void TabbedView1_Floating(object sender, DocumentEventArgs e)
        {
            try
            {
                // Only a connection document is told it is floating; other documents and lookup
                // errors are logged without rethrowing.
                Control docControl = DockHelper.GetFirstControlOfDocument(e.Document);
                if (docControl != null)
                {
                    if (docControl is IConnectionDocument connectionDocument)
                    {
                        connectionDocument.DocumentFloating();
                    }
                }
            }
            catch (Exception ex)
            {
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Error, "Event Error - Floating", ex, false);
            }
        }
        #endregion

        #region DockManager1_ClosedPanel

        /// <summary>
        /// Dispose the closed documents.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DockManager1_ClosedPanel(object sender, DockPanelEventArgs e)
        {
            if (ConfigDataAccessor.ActiveLogging)
            {
                TraceHelper.LogTraceEntry("Desktop-DockManagerClosePanel-Start - " + e.Panel.Text);
            }

            try
            {
                // The child controls are detached before the panel itself is disposed.
                if (e.Panel != null && e.Panel.Controls != null)
                {
                    e.Panel.Controls.Clear();
                    e.Panel.Dispose();
                }
            }
            catch (Exception ex)
            {
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Error, "Event Error - ClosedPanel", ex, false);
            }

            if (ConfigDataAccessor.ActiveLogging)
            {
                TraceHelper.LogTraceEntry("Desktop-DockManagerClosePanel-End");
            }
        }
        #endregion

        #region TabbedView1_DocumentAdded

        private void TabbedView1_DocumentAdded(object sender, DocumentEventArgs e)
        {
            try
            {
                // New tabs get m_ImageForNewTab at 16x16 when one is set; otherwise they keep
                // whatever image the view assigns.
                if (m_ImageForNewTab != null)
                {
                    e.Document.ImageOptions.SvgImage = m_ImageForNewTab;
                    e.Document.ImageOptions.SvgImageSize = new Size(16, 16);
                }
            }
            catch (Exception ex)
            {
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Error, "Event Error - DocumentAdded", ex, false);
            }
        }
        #endregion

        #region Settings handling

        #region LayoutSettingsChanged

        public void LayoutSettingsChanged()
        {
            // Show colored Tabs
            ShowColoredTab = ConfigDataAccessor.LayoutSettings.ShowColoredTab;
            AdjustGradientColor = ConfigDataAccessor.LayoutSettings.AdjustGradientColor;
            GradientColor = ConfigDataAccessor.LayoutSettings.GradientColor;

            // Add Description to Node Text
            AddDescriptionToNodeText = ConfigDataAccessor.LayoutSettings.AddDescriptionToNodeText;
        }
        #endregion

        #endregion
    }
}
