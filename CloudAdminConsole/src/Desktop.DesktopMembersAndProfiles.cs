/*
 * Handles the main console window's reactions to connection documents opening and closing, the
 * dock panels it opens, the protection-mode switch and the working-profile menu. When a connection
 * opens or closes, the item's tree node and every favorites node that points at it get a new
 * image, and the layout and restorable connections may be saved at once. Most settings changes
 * read a settings object from ConfigDataAccessor, change it and assign it back. Tool panels such
 * as the overview and the logs are created on first use, kept in fields and shown again under a
 * fixed panel id. The working-profile menu is rebuilt from the stored profiles, and its check
 * marks and the navigation tree's profile banner both follow
 * InternalSettings.ActiveWorkingProfile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminConsole.Helper;
using CloudAdminResources;
using CloudAdminUI.DockControls;
using CloudAdminUI.Dialogs;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars.Docking;
using prileno.vSIT2;

namespace CloudAdminConsole
{
    public partial class Desktop : DevExpress.XtraBars.ToolbarForm.ToolbarForm, IConnectionPanel, IDesktop
    {
        #region Private Methoden

        /// <summary>
        /// Runs when a connection document closes. It resets node images back to the item's own
        /// ImageId, reversing what OnConnected set, and may save the layout afterwards.
        /// </summary>
        private void DocumentClosing(IConnectionDocument connDoc)
        {
            if (ConfigDataAccessor.ActiveLogging)
            {
                TraceHelper.LogTraceEntry("Desktop-DocumentClosing-Start - " + connDoc.Title);
            }
			// An empty ItemId has no tree node to update. The reset happens only when the
			// connection manager reports exactly one opened connection for the item. With two or
			// more, the nodes keep their connected image.
			if(connDoc.ConnectionParameter.BaseItem.ItemId != Guid.Empty 
				&& ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(connDoc.ConnectionParameter.BaseItem.ItemId).Count == 1)
			{
				ChangeNodeImage(connDoc.ConnectionParameter.BaseItem.ItemId, connDoc.ConnectionParameter.BaseItem.ImageId);
				
				// The same item can also appear in the favorites tree, so each favorites entry for
				// this ItemId gets the same image as the main node.
				IList<IBaseItem> favoritesItems = DataAccessor.SearchFavoritesItem(connDoc.ConnectionParameter.BaseItem.ItemId);
				foreach (IBaseItem item in favoritesItems)
					ChangeNodeImage(item.ItemId, connDoc.ConnectionParameter.BaseItem.ImageId);
			}
            if (ConfigDataAccessor.ActiveLogging)
            {
                TraceHelper.LogTraceEntry("Desktop-DocumentClosing-End - " + connDoc.Title);
            }
            // Saving happens only when immediate saving is turned on in the application settings
            // and is not paused in ConfigDataAccessor. OnConnected uses the same two conditions.
            if (!ConfigDataAccessor.PauseSaveLayoutAndConnectionsImmediately && ConfigDataAccessor.ApplicationSettings.SaveLayoutAndConnectionsImmediately)
            {
                SaveLayoutAndConnectionSettings();
                if (ConfigDataAccessor.ActiveLogging)
                {
                    TraceHelper.LogTraceEntry("Desktop-DocumentClosing-Layout saved - " + connDoc.Title);
                }
            }
        }

        /// <summary>
        /// Runs once a connection document reports that it is connected. It marks the nodes as
        /// connected, switches to full screen if the connection asks for it, and may save the
        /// layout.
        /// </summary>
        private void OnConnected(IConnectionDocument connDoc)
        {
			// The connected icon is skipped for items without an id, and when the connection
			// settings turn it off. In that case DocumentClosing still resets the image, which
			// simply puts back the image the node already had.
			if(connDoc.ConnectionParameter.BaseItem.ItemId != Guid.Empty
				&& !ConfigDataAccessor.ConnectionSettings.DoNotShowConnectedIconInTreeView)
			{
				ChangeNodeImage(connDoc.ConnectionParameter.BaseItem.ItemId, BaseIds.ImageIds.Connection_Connected);
				
				IList<IBaseItem> favoritesItems = DataAccessor.SearchFavoritesItem(connDoc.ConnectionParameter.BaseItem.ItemId);
				foreach (IBaseItem item in favoritesItems)
					ChangeNodeImage(item.ItemId, BaseIds.ImageIds.Connection_Connected);
			}
			
            // Full screen is entered only for documents that have a client control and whose
            // ConnectionParameter.ConnPlace is FullScreen. Other placements stay in their dock
            // panel.
            if (connDoc.ClientControl != null && connDoc.ConnectionParameter.ConnPlace == ConnectionPlace.FullScreen)
            {
                connDoc.ClientControl.FullScreen();
            }
            if (!ConfigDataAccessor.PauseSaveLayoutAndConnectionsImmediately && ConfigDataAccessor.ApplicationSettings.SaveLayoutAndConnectionsImmediately)
            {
                SaveLayoutAndConnectionSettings();
            }
        }

        /// <summary>
        /// Stores the current bar layout as XML in InternalSettings. When sessions are restored on
        /// start, it also stores the connection manager's list of connections to restore. Assigning
        /// the changed settings back to ConfigDataAccessor.InternalSettings is what puts the update
        /// in place.
        /// </summary>
        public void SaveLayoutAndConnectionSettings()
        {
            InternalSettings settings = ConfigDataAccessor.InternalSettings;
            settings.BarLayout = DesktopAccessor.DesktopInterface.SaveBarLayoutToXml();

            // With RestoreSessionsOnStart turned off, RestoreConnections is left untouched, so it
            // keeps whatever value it had before.
            if (ConfigDataAccessor.ConnectionSettings.RestoreSessionsOnStart)
            {
                settings.RestoreConnections = ConnectionManagerAccessor.ConnectionManager.GetRestoreConnectionExtAppOptions();
            }
            ConfigDataAccessor.InternalSettings = settings;
        }

        /// <summary>
        /// Does nothing while the navigation control has not been loaded. The call then silently
        /// has no effect.
        /// </summary>
        public void ChangeNodeImage(Guid itemId, Guid imageId)
        {
            if (m_NavigationControl != null)
            {
                m_NavigationControl.ChangeNodeImage(itemId, imageId);
            }
        }

        #endregion

        #region Public Methoden

        #region IDesktop Members

        /// <summary>
        /// Reuses the overview toolbar handler, so the overview opens as a filled document panel.
        /// It returns the single shared OverviewControl, which is created on first use.
        /// </summary>
        public IOverviewDocument AddNewOverviewDocument()
        {
            barButtonItemOverview_ItemClick(null, null);
            return m_OverviewControl;
        }

        /// <summary>
        /// The returned control is not placed anywhere yet. StartExtApp gives it a dock panel when
        /// it starts the application.
        /// </summary>
        public IExtAppDocument AddNewExtAppDocument()
        {
            return new ExternalAppControl();
        }

        /// <summary>
        /// Starts without a specific credential by passing Guid.Empty as credId.
        /// </summary>
        public void StartExtApp(IExtAppDocument document, ExtAppParameter extappParams, bool noArgs)
        {
            StartExtApp(document, extappParams, noArgs, Guid.Empty);
        }

        /// <summary>
        /// Places an ExternalAppControl in a new document panel and starts the external application
        /// in it. Any other document type is ignored. Exceptions are not passed on to the caller:
        /// they are added to the message list, with the inner exception's message as detail, or an
        /// empty string if there is none.
        /// </summary>
        public void StartExtApp(IExtAppDocument document, ExtAppParameter extappParams, bool noArgs, Guid credId)
        {
            try
            {
                if (document != null)
                {
                    DockPanel panel;

                    ExternalAppControl eac = document as ExternalAppControl;

                    if (eac != null)
                    {
                        // Every start uses a fresh Guid, so each launch gets its own panel. The
                        // singleton tool panels below instead reuse a fixed id.
                        panel = AddOrActivateDockPanelDocument(Guid.NewGuid(), (Control)document,
                                                               extappParams.BaseItem.Text,
                                                               ImagesAccessor.GetSvgImage(extappParams.BaseItem.ImageId),
                                                               new Size(800, 600));

                        // This is an exact, case-sensitive filename match. Any other name,
                        // including a path or different casing, goes through Start followed by
                        // Grab.
                        if (extappParams.ExtAppProperties.Filename == "sdl-freerdp.exe")
                        {
                            eac.StartFreeRDP(extappParams, panel);
                        }
                        else
                        {
                            eac.Start(extappParams, panel, noArgs, credId);
                            eac.Grab(extappParams);
                        }

                        // A history entry is added only after the start call has returned without
                        // throwing.
                        DataAccessor.AddConnectionHistoryItem(extappParams);
                    }
                }
            }
            catch (Exception ex)
            {
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, ex.Message, ex.InnerException != null ? ex.InnerException.Message : String.Empty, ex);
            }
        }

        /// <summary>
        /// Opening and closing an update batch with nothing in between is used only to make the
        /// tabbed view redraw its tabs once.
        /// </summary>
        public void RedrawTabs()
        {
            tabbedView1.BeginUpdate();
            tabbedView1.EndUpdate();
        }

        /// <summary>
        /// Reopens the overview in the place it was used last. It is docked to the left if its
        /// panel exists and is not an MDI document. Otherwise it becomes a filled document, which
        /// is also what happens when the panel has never been created.
        /// </summary>
        public void GotoOverview()
        {
            DevExpress.XtraBars.Docking.DockingStyle style = DevExpress.XtraBars.Docking.DockingStyle.Fill;

            if (dockPanelOverview != null && !dockPanelOverview.IsMdiDocument)
            {
                style = DevExpress.XtraBars.Docking.DockingStyle.Left;
            }

            CreateOverviewDockPanel(style);
        }

        public List<Guid> GetAssignedGroupsForCurrentUser()
        {
           return CloudAdminCommon.Access.DataAccessor.AssignedGroups;
        }

        public void OnChangeSysTrayIcon(SysTrayIconNotificationTypes sysTrayIcon)
        {
        }

        public void OnChangeStatusBar(bool hide)
        {
            barStatus.Visible = !hide;
		}        

        /// <summary>
        /// Finds the tree control that shows the item. If the item has no assigned node, a fresh
        /// copy of the item is looked up through DataAccessor. If neither has a node, the main
        /// navigation control is used.
        /// </summary>
        private XtraTreeBase GetTreeBaseForItem(IBaseItem item)
        {
            TreeListNode node = item.GetAssignedNode();
            if (node == null)
            {
                node = DataAccessor.BaseItemGet(item.ItemId).GetAssignedNode();
            }

            if (node == null)
            {
                return m_NavigationControl;
            }

            // Walks up from the node's TreeList through its parent controls and returns the first
            // XtraTreeBase. The loop stops at the control that has no parent without checking it,
            // and the method then returns null.
            for (Control parent = node.TreeList; parent.Parent != null; parent = parent.Parent)
            {
                XtraTreeBase treeBase = parent as XtraTreeBase;
                if (treeBase != null)
                {
                    return treeBase;
                }
            }
            return null;
        }

        /// <summary>
        /// Opens the properties dialog with the tree that actually holds the item. Null items and
        /// items with an empty id are ignored. OK refreshes the find window, because the item's
        /// shown data may have changed.
        /// </summary>
        public void OpenPropertiesDialog(IBaseItem baseItem)
        {
            if (baseItem == null || baseItem.ItemId.Equals(Guid.Empty))
            {
                return;
            }

            using (CustomPropertiesDialog dialog = new CustomPropertiesDialog(baseItem, GetTreeBaseForItem(baseItem)))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    CheckFindWindowRefresh();
                }
            }
        }

        /// <summary>
        /// Unlike the overload above, an empty ItemId is accepted when createCredOutside is true.
        /// The dialog always uses the main navigation control and is owned by this form. The result
        /// is LastCreatedGuid on OK, and Guid.Empty if the dialog is cancelled or nothing is
        /// opened.
        /// </summary>
        public Guid OpenPropertiesDialog(IWin32Window owner, IBaseItem baseItem, bool createCredOutside)
        {
            if (baseItem == null || (baseItem.ItemId.Equals(Guid.Empty) && !createCredOutside))
            {
                return Guid.Empty;
            }

            using (CustomPropertiesDialog dialog = new CustomPropertiesDialog(baseItem, m_NavigationControl))
            {
                dialog.CreateCredOutside = createCredOutside;

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    CheckFindWindowRefresh();
                    return dialog.LastCreatedGuid;
                }
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Prefers the tree the user selected last. Otherwise it returns the core navigation
        /// control, loading it first if needed. RefreshCurrentNode and RefreshNode therefore always
        /// act on this tree.
        /// </summary>
        public IXtraTreeBaseControl GetCurrentNavigationTree()
        {
            if (m_LastSelectedTreeView != null)
            {
                return m_LastSelectedTreeView;
            }

            if (m_NavigationControl == null)
            {
                LoadCoreNavigationControl();
            }


            return m_NavigationControl;
        }

        public void RefreshCurrentNode(IBaseItem baseItem)
        {
            GetCurrentNavigationTree().RefreshCurrentNode(baseItem);
        }

        public void RefreshNode(IBaseItem baseItem)
        {
            GetCurrentNavigationTree().RefreshNode(baseItem);
        }

        /// <summary>
        /// If the messages panel has not been created, it is opened only when
        /// ShowStatusMessagesInWindow is set. Otherwise nothing happens. An existing panel just
        /// reloads its list.
        /// </summary>
        public void RefreshMessages()
        {
            if (m_MessagesControl == null)
            {
                if (ConfigDataAccessor.LayoutSettings.ShowStatusMessagesInWindow)
                {
                    this.barButtonItemMessages_ItemClick(null, null);
                }
            }
            else
            {
                m_MessagesControl.RefreshList();
            }
        }

        public void StopRotateWindows()
        {
            if (timerRotateWindows.Enabled)
            {
                timerRotateWindows.Stop();
            }
        }

        #endregion

        /// <summary>
        /// Uses the main navigation tree. The overload below needs a tree control that is not null,
        /// because it reaches straight into its TreeListBuilder and TreeList.
        /// </summary>
        public void RefreshNodeChilds(IBaseItem baseItem)
        {
            RefreshNodeChilds(baseItem, m_NavigationControl);
        }

        public void RefreshNodeChilds(IBaseItem baseItem, XtraTreeBase treeControl)
        {
            treeControl.TreeListBuilder.RefreshNodeChilds(treeControl.TreeList.Nodes, baseItem);
        }

        #endregion

        #region Private Methoden
        #region public Hilfsmethoden

        /// <summary>
        /// The find results are reloaded only when the find panel exists, is visible and has its
        /// control. A hidden find window is not refreshed.
        /// </summary>
        private void CheckFindWindowRefresh()
        {
            if (dockPanelFind != null && dockPanelFind.Visible && m_FindControl != null)
            {
                m_FindControl.RefreshContent();
            }
        }

        #endregion

        #region Methoden fuer PWD Aendern

        /// <summary>
        /// Switches the environment's protection method and restarts the application when the
        /// switch succeeds. The buttons are reset at the end in every path that does not return
        /// early, including a cancelled confirmation, an unchanged value and an exception.
        /// </summary>
        private void ChangeProtectionMode(EnvironmentProtectionTypes val)
        {
            // While m_SetProtectionModeButtonsByCode is set, the method returns at once and does
            // not reset the buttons either.
            if (m_SetProtectionModeButtonsByCode)
            {
                return;
            }

            EnvironmentProtectionTypes oldVal = EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection;

            // A path that returns early inside the try, such as a cancelled ChangeLoginPwdBefore
            // or password dialog, resets the buttons itself before it returns.
            if (oldVal != val)
            {
                if (XtraMessageBox.Show(this, Properties.Resources.ChangeProtectionMethod_Question, ProgramName.Fullname, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    try
                    {
                        String newInfo = String.Empty;

                        // ChangeLoginPwdBefore runs before any new protection is set up, and
                        // DataAccessor.ChangeLoginPwdAfter runs after it. If the "before" step
                        // returns false, nothing has been changed yet.
                        if (!DataAccessor.ChangeLoginPwdBefore())
                        {
                            SetProtectionModeButtons();
                            return;
                        }

                        // WindowsAccount and StandardPassword keep newInfo empty. Only the two
                        // password modes store data in ProtectionInfo.
                        if (val == EnvironmentProtectionTypes.WindowsAccount)
                        {
                            vSecureIT2.Initialize();
                        }
                        else if (val == EnvironmentProtectionTypes.StandardPassword)
                        {
                            vSecureIT2.InitializeWithStandardPwd();
                            newInfo = string.Empty;
                        }
                        else if (val == EnvironmentProtectionTypes.UsernamePassword || val == EnvironmentProtectionTypes.EnvironmentPassword)
                        {
                            using (DialogChangePwd dialog = new DialogChangePwd())
                            {
                                dialog.AllowEmptyPwd = false;
                                // An empty password is refused by the dialog. Cancelling it leaves
                                // vSecureIT2 as it was and returns after resetting the buttons.
                                if (dialog.ShowDialog() == DialogResult.OK)
                                {
                                    vSecureIT2.InitializeWithPwd(dialog.NewPassword);
                                    // The bytes returned for the fixed check string are stored
                                    // Base64-encoded as ProtectionInfo. The password itself is not
                                    // stored in these settings.
                                    newInfo = Convert.ToBase64String(vSecureIT2.SetClearTextPassword("MyPwdCheck"));
                                    // In EnvironmentPassword mode the new password is also handed
                                    // to DataAccessor, before the old mode's clean-up below.
                                    if (val == EnvironmentProtectionTypes.EnvironmentPassword)
                                    {
                                        DataAccessor.ChangeEnvPassword(dialog.NewPassword);
                                    }
                                }
                                else
                                {
                                    SetProtectionModeButtons();
                                    return;
                                }
                            }
                        }

                        // The old environment password is cleared once the new protection is set
                        // up, so switching away from EnvironmentPassword leaves none behind.
                        if (oldVal == EnvironmentProtectionTypes.EnvironmentPassword)
                        {
                            DataAccessor.ChangeEnvPassword(string.Empty);
                        }

                        DataAccessor.ChangeLoginPwdAfter();

                        // The new mode is written in three places: InternalSettings,
                        // EnvironmentSettings, and the environment entry in EnvironmentAccessor.
                        // Each one is read, changed and assigned or added back.
                        InternalSettings settings = ConfigDataAccessor.InternalSettings;
                        settings.ProtectionType = val;
                        settings.ProtectionInfo = newInfo;
                        ConfigDataAccessor.InternalSettings = settings;

                        EnvironmentSettings envSettings = ConfigDataAccessor.EnvironmentSettings;
                        envSettings.ProtectionMode = val;
                        ConfigDataAccessor.EnvironmentSettings = envSettings;

                        // The environment entry is removed before its protection value changes and
                        // then added back with the new value. The current environment's property
                        // is set as well.
                        EnvironmentData environment = EnvironmentAccessor.CurrentEnvironment;
                        EnvironmentAccessor.RemoveEnvironment(environment);
                        environment.EnvironmentProtection = val;
                        EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection = val;
                        EnvironmentAccessor.AddEnvironment(environment);

                        // Restarting is the last step, so every stored setting already holds the
                        // new mode when the application starts again.
                        RestartApp();
                    }
                    catch (Exception ex)
                    {
                        MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, Properties.Resources.ChangeProtectionMethod_Error, ex);
                    }
                }
            }
            SetProtectionModeButtons();
        }
        #endregion

        #region Arbeitsprofile

        /// <summary>
        /// Rebuilds the working-profile menu from scratch on every call. A "None" entry with a null
        /// Tag comes first, then the profiles in the order their Sort produces, and then the check
        /// marks are set again.
        /// </summary>
        private void LoadWorkingProfiles()
        {
            List<WorkingProfileSettings> profiles = ConfigDataAccessor.WorkingProfileSettings;
            profiles.Sort();

            barSubItemWorkingProfiles.ItemLinks.Clear();

            BarCheckItem noneItem = new BarCheckItem() { Caption = CloudAdminResources.Resources.ComboBox_None, Tag = null, Visibility = BarItemVisibility.OnlyInRuntime };
            noneItem.ItemClick += WPItem_Click;
            barSubItemWorkingProfiles.ItemLinks.Add(noneItem);
            if (profiles != null)
            {
                // Only the first profile starts a new link group, which separates the profiles
                // from the "None" entry. Later profiles join that group.
                bool startNewGroup = true;
                foreach (WorkingProfileSettings profile in profiles)
                {
                    BarCheckItem item = new BarCheckItem() { Caption = profile.Name, Tag = profile, Visibility = BarItemVisibility.OnlyInRuntime };
                    item.ItemClick += WPItem_Click;
                    barSubItemWorkingProfiles.ItemLinks.Add(item, startNewGroup);
                    startNewGroup = false;
                }
            }

            SetActiveWorkingProfile();
        }

        /// <summary>
        /// Checks the menu entry that matches ActiveWorkingProfile and updates the navigation
        /// tree's profile banner. For example, if the active id is profile B's Id, only B is
        /// checked and the banner shows B's name. If the active id is Guid.Empty, only "None" is
        /// checked and the banner is turned off.
        /// </summary>
        private void SetActiveWorkingProfile()
        {
            Guid activeProfileId = ConfigDataAccessor.InternalSettings.ActiveWorkingProfile;

            // Entries in ItemLinks can be either a BarCheckItem or a BarCheckItemLink, so both
            // forms are unwrapped to the item. Anything else is skipped.
            foreach (object link in barSubItemWorkingProfiles.ItemLinks)
            {
                BarCheckItem item = null;

                BarCheckItem actLink = link as BarCheckItem;
                if (actLink != null)
                {
                    item = actLink;
                }
                else
                {
                    BarCheckItemLink actLinkItem = link as BarCheckItemLink;
                    if (actLinkItem != null)
                    {
                        item = actLinkItem.Item;
                    }
                }

                if (item != null)
                {
                    item.Checked = item.Tag != null ? ((WorkingProfileSettings)item.Tag).Id.Equals(activeProfileId) : Guid.Empty.Equals(activeProfileId);
                }
            }

            if (m_NavigationControl != null)
            {
                if (Guid.Empty.Equals(activeProfileId))
                {
                    m_NavigationControl.SetWorkingProfile(false, String.Empty);
                }
                else
                {
                    // If no stored profile has the active id, SetWorkingProfile is not called and
                    // the banner keeps its previous state. It is called once for each profile
                    // whose Id matches.
                    foreach (WorkingProfileSettings existingProfile in ConfigDataAccessor.WorkingProfileSettings)
                    {
                        if (existingProfile.Id.Equals(activeProfileId))
                        {
                            m_NavigationControl.SetWorkingProfile(true,
                                                                  String.Format(Properties.Resources.WorkingProfiles_ActiveWP, existingProfile.Name));
                        }
                    }
                }
            }
        }

        #endregion
        #endregion

        #region ComponetEvents
        /// <summary>
        /// Stores the clicked profile's Id as the active profile, or Guid.Empty for "None", and
        /// then refreshes the checks and the banner. Events whose arguments are not
        /// ItemClickEventArgs are ignored.
        /// </summary>
        private void WPItem_Click(object sender, EventArgs e)
        {
            ItemClickEventArgs caller = e as ItemClickEventArgs;
            if (caller == null)
            {
                return;
            }

            InternalSettings settings = ConfigDataAccessor.InternalSettings;

            if (caller.Item.Tag == null)
            {
                settings.ActiveWorkingProfile = Guid.Empty;
            }
            else
            {
                // If the Tag is not a WorkingProfileSettings, the cast throws and the active
                // profile falls back to Guid.Empty, the same as choosing "None".
                try
                {
                    settings.ActiveWorkingProfile = ((WorkingProfileSettings)caller.Item.Tag).Id;
                }
                catch (Exception)
                {
                    settings.ActiveWorkingProfile = Guid.Empty;
                }
            }
            ConfigDataAccessor.InternalSettings = settings;

            SetActiveWorkingProfile();
        }

        #region BarItem Click Events

        /// <summary>
        /// OK from the environment manager closes the current environment and runs the login again.
        /// A successful login sets up the chosen environment, and a failed one exits the
        /// application. Retry restarts the application, and any other result changes nothing.
        /// </summary>
        private void barButtonItemEnvironmentManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (EnvironmentManager EnvMgr = new EnvironmentManager(false))
            {
                DialogResult dlgResult = EnvMgr.ShowDialog();
                if (dlgResult == DialogResult.OK)
                {
                    CloseCurrentEnvironment();
                    if (EnvironmentLogin.Login(false, new CmdLineArguments()))
                    {
                        InitializeCurrentEnvironment();
                    }
                    else
                    {
                        ExitApp();
                    }
                }
                else if (dlgResult == DialogResult.Retry)
                {
                    RestartApp();
                }
            }
        }

        /// <summary>
        /// The profile menu is rebuilt after the dialog closes, whatever result it returns, so
        /// edits made in the dialog show up right away.
        /// </summary>
        private void BarSubItemWorkingProfiles_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (WorkingProfilesDialog dialog = new WorkingProfilesDialog())
            {
                dialog.ShowDialog(this);
            }
            LoadWorkingProfiles();
        }
        #endregion

        #region BarItem Click Events

        /// <summary>
        /// The navigation data is reloaded only when the import wizard ends with OK. This needs
        /// m_NavigationControl to be loaded.
        /// </summary>
        private void barButtonItemImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (ImportWizard wizard = new ImportWizard())
            {
                if (wizard.ShowDialog() == DialogResult.OK)
                {
                    m_NavigationControl.RefreshData(true, true);
                }
            }
        }

        private void barButtonItemExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (ExportWizard wizard = new ExportWizard())
            {
                wizard.ShowDialog();
            }
        }

        private void barButtonItemPortableVersion_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (PortableVersionForm dialog = new PortableVersionForm())
            {
                dialog.ShowDialog();
            }
        }

        private void barButtonItemExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExitApp();
        }

        private void barButtonItemOverview_ItemClick(object sender, ItemClickEventArgs e)
        {
            CreateOverviewDockPanel(DevExpress.XtraBars.Docking.DockingStyle.Fill);
        }

        /// <summary>
        /// Creates the overview control once and registers it with the connection manager when it
        /// is created. Later calls reuse it, so the registration happens only once.
        /// </summary>
        private void CreateOverviewControl()
        {
            if (m_OverviewControl == null)
            {
                m_OverviewControl = new OverviewControl();
                ConnectionManagerAccessor.ConnectionManager.InitOverviewDocument(m_OverviewControl);
            }
        }

        /// <summary>
        /// Fill shows the overview as a tabbed document. Any other style docks it at that side.
        /// Both paths pass the fixed GUID_OVERVIEW_WINDOW id, which ties repeated calls to the same
        /// panel.
        /// </summary>
        private void CreateOverviewDockPanel(DevExpress.XtraBars.Docking.DockingStyle style)
        {
            CreateOverviewControl();
            if (style == DevExpress.XtraBars.Docking.DockingStyle.Fill)
            {
                dockPanelOverview = AddOrActivateDockPanelDocument(GUID_OVERVIEW_WINDOW, m_OverviewControl,
                                                                   Properties.Resources.OverviewDocument_Title, Properties.Resources.SelectTable,
                                                                   new Size(800, 600));
            }
            else
            {
                dockPanelOverview = AddOrActivateDockPanel(GUID_OVERVIEW_WINDOW, m_OverviewControl,
                                                           Properties.Resources.OverviewDocument_Title, Properties.Resources.SelectTable, style,
                                                           new Size(800, 600));
            }
        }

        /// <summary>
        /// Same pattern as the overview: the control is created on first use and shown under a
        /// fixed id, either as a document (Fill) or as a docked panel. The log data is reloaded
        /// each time this runs, even when the panel was already open.
        /// </summary>
        private void CreateErrorLogDockPanel(DevExpress.XtraBars.Docking.DockingStyle style)
        {
            if (m_ErrorLogControl == null)
            {
                m_ErrorLogControl = new ErrorLogControl();
            }
            if (style == DevExpress.XtraBars.Docking.DockingStyle.Fill)
            {
                AddOrActivateDockPanelDocument(GUID_ERRORLOG_WINDOW, m_ErrorLogControl, Properties.Resources.ErrorLogDialog_Title, Properties.Resources.Log_Error, new System.Drawing.Size(800, 600));
            }
            else
            {
                AddOrActivateDockPanel(GUID_ERRORLOG_WINDOW, m_ErrorLogControl, Properties.Resources.ErrorLogDialog_Title, Properties.Resources.Log_Error, style, new System.Drawing.Size(800, 600));
            }

            m_ErrorLogControl.RefreshData();
        }

        /// <summary>
        /// Same as the error log panel, with the change log control created once and its data
        /// reloaded on each call.
        /// </summary>
        private void CreateChangeLogDockPanel(DevExpress.XtraBars.Docking.DockingStyle style)
        {
            if (m_ChangeLogControl == null)
            {
                m_ChangeLogControl = new ChangeLogControl(false);
            }
            if (style == DevExpress.XtraBars.Docking.DockingStyle.Fill)
            {
                AddOrActivateDockPanelDocument(GUID_CHANGELOG_WINDOW, m_ChangeLogControl, Properties.Resources.ChangeLogDialog_Title, Properties.Resources.Log_Change, new System.Drawing.Size(800, 600));
            }
            else
            {
                AddOrActivateDockPanel(GUID_CHANGELOG_WINDOW, m_ChangeLogControl, Properties.Resources.ChangeLogDialog_Title, Properties.Resources.Log_Change, style, new System.Drawing.Size(800, 600));
            }

            m_ChangeLogControl.RefreshData();
        }

        /// <summary>
        /// Same as the error log panel, for the security log.
        /// </summary>
        private void CreateSecurityLogDockPanel(DevExpress.XtraBars.Docking.DockingStyle style)
        {
            if (m_SecurityLogControl == null)
            {
                m_SecurityLogControl = new SecurityLogControl();
            }
            if (style == DevExpress.XtraBars.Docking.DockingStyle.Fill)
            {
                AddOrActivateDockPanelDocument(GUID_SECURITYLOG_WINDOW, m_SecurityLogControl, Properties.Resources.SecurityLogDialog_Title, Properties.Resources.Log_Security, new System.Drawing.Size(800, 600));
            }
            else
            {
                AddOrActivateDockPanel(GUID_SECURITYLOG_WINDOW, m_SecurityLogControl, Properties.Resources.SecurityLogDialog_Title, Properties.Resources.Log_Security, style, new System.Drawing.Size(800, 600));
            }

            m_SecurityLogControl.RefreshData();
        }

        /// <summary>
        /// Same as the error log panel, for the history control.
        /// </summary>
        private void CreateHistoryLogDockPanel(DevExpress.XtraBars.Docking.DockingStyle style)
        {
            if (m_HistoryControl == null)
            {
                m_HistoryControl = new HistoryControl(false);
            }
            if (style == DevExpress.XtraBars.Docking.DockingStyle.Fill)
            {
                AddOrActivateDockPanelDocument(GUID_HISTORY_WINDOW, m_HistoryControl, Properties.Resources.HistoryDialog_Title, Properties.Resources.Log_History, new System.Drawing.Size(800, 600));
            }
            else
            {
                AddOrActivateDockPanel(GUID_HISTORY_WINDOW, m_HistoryControl, Properties.Resources.HistoryDialog_Title, Properties.Resources.Log_History, style, new System.Drawing.Size(800, 600));
            }

            m_HistoryControl.RefreshData();
        }

        /// <summary>
        /// Unlike the log panels, this does not reload the list. RefreshMessages does that for an
        /// existing control.
        /// </summary>
        private void CreateMessagesDockPanel(DevExpress.XtraBars.Docking.DockingStyle style)
        {
            if (m_MessagesControl == null)
            {
                m_MessagesControl = new MessagesControl();
            }
            if (style == DevExpress.XtraBars.Docking.DockingStyle.Fill)
            {
                AddOrActivateDockPanelDocument(GUID_MESSAGES_WINDOW, m_MessagesControl, Properties.Resources.MessagesDialog_Title, Properties.Resources.Log_Messages, new System.Drawing.Size(800, 600));
            }
            else
            {
                AddOrActivateDockPanel(GUID_MESSAGES_WINDOW, m_MessagesControl, Properties.Resources.MessagesDialog_Title, Properties.Resources.Log_Messages, style, new System.Drawing.Size(800, 600));
            }
        }

        /// <summary>
        /// Reuses the object details panel and switches it to its logbook view.
        /// CreateObjectDetailsDockPanel must set m_ObjectDetailsControl before the call that
        /// follows it.
        /// </summary>
        private void CreateLogbookDockPanel(DevExpress.XtraBars.Docking.DockingStyle style)
        {
            this.CreateObjectDetailsDockPanel(style);
            m_ObjectDetailsControl.ShowLogbook();
        }

        /// <summary>
        /// Opens the object details panel as a filled document and switches it to its history view.
        /// </summary>
        public void CreateAndShowHistoryDockPanel()
        {
            this.CreateObjectDetailsDockPanel(DevExpress.XtraBars.Docking.DockingStyle.Fill);
            m_ObjectDetailsControl.ShowHistory();
        }

        #endregion

        #endregion
    }
}
