/*
 * Part of the main Desktop form. It handles global keyboard shortcuts, the product caption,
 * toolbar enabling, startup folder sync, and restoring saved bar and docking layouts together with
 * their connection tabs. RestoreBarLayout and RestoreDockingLayout share one sequence: clear
 * delayed connections, fill m_RestoreConnections, set m_RestoreActionActive, load the layout into
 * barManager1, run RestoreDockingControls, then start delayed connections. RestoreBarLayout fills
 * m_RestoreConnections and m_DoNotRestoreConnections through ReadRestoreConnections.
 * RestoreDockingControls reads both lists to decide which connection tabs to reconnect and which
 * to remove. While m_RestoreActionActive is true, SetAppTitle does nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Helper;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminConsole.Properties;
using Resources = CloudAdminConsole.Properties.Resources;
using CloudAdminUI.DockControls;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.ToolbarForm;
using DevExpress.XtraEditors;
using CloudAdminAPI.BaseIds;
using CloudAdminCommon;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminCommon.Properties;
using CommonUIHelper;
using CloudAdminUI.Dialogs;
using CommonHelper.Helper;
using CloudAdminDataAccess;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils.Menu;

namespace CloudAdminConsole
{
    public partial class Desktop : ToolbarForm, IConnectionPanel, CloudAdminAPI.Interfaces.IDesktop
    {
        #region HookManager

        /// <summary>
        /// Handles keys from the global hook, and only while IsVrdOrSubWindowActive returns true.
        /// Alt+Right and Alt+Left pick the next or previous tab. Each Ctrl+Shift+Alt+letter
        /// combination runs the matching toolbar button handler with a null sender and null event
        /// data. Tab switching and the letter shortcuts are checked one after the other, but no key
        /// matches both.
        /// </summary>
        private void HookManager_KeyDown(object sender, KeyEventArgs e)
        {
            if (IsVrdOrSubWindowActive())
            {
                BaseDocument newActiveDocument = null;
                // For example, Alt+Right sets newActiveDocument from FindNextTab. If that returns
                // null, nothing is activated below.
                if ((e.KeyCode == Keys.Right) && (e.Alt))
                {
                    newActiveDocument = FindNextTab();
                }
                else
                {
                    if ((e.KeyCode == Keys.Left) && (e.Alt))
                    {
                        newActiveDocument = FindPreviousTab();
                    }
                }

                // Each letter needs Control, Shift and Alt all held. For example, Ctrl+Shift+Alt+Q
                // runs the QuickConnect handler, while Ctrl+Alt+Q does nothing.
                if ((e.KeyCode == Keys.Q) && (e.Control) && (e.Shift) && (e.Alt))
                {
                    barButtonItemQuickConnect_ItemClick(null, null);
                }
                else
                {
                    if ((e.KeyCode == Keys.O) && (e.Control) && (e.Shift) && (e.Alt))
                    {
                        barButtonItemOverview_ItemClick(null, null);
                    }
                    else
                    {
                        if ((e.KeyCode == Keys.N) && (e.Control) && (e.Shift) && (e.Alt))
                        {
                            barButtonItemNavigation_ItemClick(null, null);
                        }
                        else
                        {
                            if ((e.KeyCode == Keys.F) && (e.Control) && (e.Shift) && (e.Alt))
                            {
                                barButtonItemFind_ItemClick(null, null);
                            }
                            else
                            {
                                if ((e.KeyCode == Keys.H) && (e.Control) && (e.Shift) && (e.Alt))
                                {
                                    barButtonItemConnectionHistory_ItemClick(null, null);
                                }
                                else
                                {
                                    if ((e.KeyCode == Keys.K) && (e.Control) && (e.Shift) && (e.Alt))
                                    {
                                        barButtonItemComponentsCheck_ItemClick(null, null);
                                    }
                                    else
                                    {
                                        if ((e.KeyCode == Keys.M) && (e.Control) && (e.Shift) && (e.Alt))
                                        {
                                            barButtonItemMessages_ItemClick(null, null);
                                        }
                                        else
                                        {
                                            if ((e.KeyCode == Keys.U) && (e.Control) && (e.Shift) && (e.Alt))
                                            {
                                                barButtonItemLayoutsViews_ItemClick(null, null);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Activation goes through the controller of the view that owns the document, so
                // the tab is activated in its own document manager.
                if (newActiveDocument != null)
                {
                    newActiveDocument.Manager.View.Controller.Activate(newActiveDocument);
                }
            }
        }

        /// <summary>
        /// Attaches/Detaches Hookmanager's KeyDown event handler.
        /// </summary>
        /// <param name="on">true if attaching the handler</param>
        public void OnChangeHookManager(bool on)
        {
            // Every call with true subscribes another delegate, so two such calls make the handler
            // run twice per key. Each call with false removes one subscription.
            if (on)
            {
                UserActivityMonitor.HookManager.KeyDown += new KeyEventHandler(HookManager_KeyDown);
            }
            else
            {
                UserActivityMonitor.HookManager.KeyDown -= new KeyEventHandler(HookManager_KeyDown);
            }
        }

        #endregion //Hookmanager

        #region OverviewControl

        /// <summary>
        /// Before m_OverviewControl exists, the new size is dropped rather than stored.
        /// </summary>
        public void OnChangeThumbnailSize(ThumbnailSize thumbnailSize)
        {
            if (m_OverviewControl != null)
            {
                m_OverviewControl.ChangeThumbnailSize(thumbnailSize);
            }
        }

        #endregion //OverviewControl

        /// <summary>
        /// The window Text gets only "environment - program name". The bar item also gets the
        /// active content and the read-only marker. Example: environment "Prod" with content "Srv1"
        /// gives Text "Prod - &lt;name&gt;" and caption "Prod - &lt;name&gt; - Srv1", plus "
        /// [READ-ONLY]" in read-only mode. Exceptions are swallowed, so a failure after the first
        /// assignment leaves the caption half built.
        /// </summary>
        private void SetAppTitle(string activeContent)
        {
            // During a layout restore the call is dropped, and the title keeps its old value until
            // a later call.
            if (m_RestoreActionActive) return;
            try
            {
                barStaticItemProductName.Caption = EnvironmentAccessor.CurrentEnvironment.EnvironmentName + " - " + ProgramName.Fullname;
                Text = barStaticItemProductName.Caption;
                if (!string.IsNullOrEmpty(activeContent))
                {
                    barStaticItemProductName.Caption += " - " + activeContent;
                }
                // The back colour is set only when a custom colour is enabled and given. Otherwise
                // the previous colour is kept, not reset. ColorTranslator.FromHtml throws on a
                // string it cannot parse, and that exception ends up in the empty catch.
                if (ConfigDataAccessor.LayoutSettings.CustomEnvironmentNameColor && !string.IsNullOrEmpty(ConfigDataAccessor.LayoutSettings.EnvironmentNameColor))
                {
                    barStaticItemProductName.ItemAppearance.Normal.BackColor = ColorTranslator.FromHtml(ConfigDataAccessor.LayoutSettings.EnvironmentNameColor);
                }
                if (ConfigDataAccessor.RunInReadOnlyMode)
                {
                    barStaticItemProductName.Caption += " [READ-ONLY]";
                }
            }
            catch (Exception)
            {
                #region intentionally left blank

                // intentionally left blank

                #endregion //intentionally left blank
            }
        }

        /// <summary>
        /// The button state changes at once. The tree refresh is queued with BeginInvoke, so it
        /// runs on the UI thread only after the current message has been handled.
        /// </summary>
        public void SetPermissionsActive(bool active)
        {
            barButtonItemSecurityGroups.Enabled = active;
            // the trees are read again under the new setting once the settings are stored
            BeginInvoke((Action)(() => RefreshTreeLists()));
        }

        /// <summary>
        /// Sets the wait cursor on the form and globally, then clears the data cache before the
        /// worker starts, so the worker does not read cached data. The UI culture is passed so the
        /// worker thread can use the same culture. BackgroundWorker.RunWorkerAsync throws if the
        /// worker is still busy.
        /// </summary>
        private void InitializeCurrentEnvironment()
        {
            Cursor = Cursors.WaitCursor;
            Cursor.Current = Cursors.WaitCursor;
            DataAccessor.ClearCache();
            backgroundWorkerInitEnvironment.RunWorkerAsync(Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Matches each restored dock panel by ID. Known tool-window GUIDs are rebuilt through
        /// their Create methods; any other panel is treated as a saved connection tab and
        /// reconnected from m_RestoreConnections. Panels that must go are collected in
        /// dockPanelRemovals and removed only after the enumeration of dockManager1.Panels has
        /// finished. A failure on one panel removes that panel and logs a message, and the loop
        /// carries on.
        /// </summary>
        private void RestoreDockingControls()
        {
            var dockPanelRemovals = new List<DockPanel>();

            #region RestoreConnections

            // A panel matching any session in the do-not-restore list by TabId is listed once. The
            // break stops the scan at the first match.
            if ((m_DoNotRestoreConnections != null) && (m_DoNotRestoreConnections.Count > 0))
            {
                foreach (DockPanel dockPanel in dockManager1.Panels)
                {
                    foreach (ConnStateParams param in m_DoNotRestoreConnections)
                    {
                        if (dockPanel.ID == param.TabId)
                        {
                            dockPanelRemovals.Add(dockPanel);
                            break;
                        }
                    }
                }
            }
            // These tabs are removed before the passes, so they are neither rebuilt nor connected.
            foreach (DockPanel dockPanel in dockPanelRemovals)
            {
                dockManager1.RemovePanel(dockPanel);
            }
            dockPanelRemovals.Clear();

            #endregion //RestoreConnections

            // Pass 0 handles only visible panels. Pass 1 has no visibility filter and goes over
            // every panel, including those already handled in pass 0.
            for (var pass = 0; pass < 2; pass++)
            {
                var reApplyLayout = false;

                foreach (DockPanel dockPanel in dockManager1.Panels)
                {
                    try
                    {
                        // A panel whose first child is itself a DockPanel is a container. Only its
                        // child panels are handled, when the loop reaches them.
                        if (dockPanel.Controls != null && (dockPanel.Controls.Count > 0) && (dockPanel.Controls[0] is DockPanel))
                        {
                            continue;
                        }

                        // first pass - check for all visible dock panels to varify layout setting
                        if (pass == 0)
                        {
                            // Hidden panels wait for pass 1. One visible panel is enough to make
                            // the form process pending messages after this pass.
                            if (dockPanel.Visibility != DockVisibility.Visible) continue;
                            reApplyLayout = true;
                        }

                        // Panels shown as MDI documents are recreated floating and all others
                        // docked right. Only the Create methods that take a style use this value.
                        var dockingStyle = dockPanel.IsMdiDocument ? DockingStyle.Float : DockingStyle.Right;

                        #region restore internal panels

                        // The navigation, layouts and quick connect windows are rebuilt without a
                        // docking style. The other tool windows get the style computed above.
                        if (dockPanel.ID == GUID_NAVIGATION_WINDOW)
                        {
                            CreateNavigationDockPanel();
                        }
                        else

                        if (dockPanel.ID == GUID_LAYOUTSVIEWS_WINDOW)
                        {
                            CreateLayoutsDockPanel();
                        } else

                        if (dockPanel.ID == GUID_QUICKCONNECT_WINDOW)
                        {
                            CreateQuickConnectDockPanel();
                        }
                        else

                        if (dockPanel.ID == GUID_ERRORLOG_WINDOW)
                        {
                            CreateErrorLogDockPanel(dockingStyle);
                        }
                        else

                        if (dockPanel.ID == GUID_CHANGELOG_WINDOW)
                        {
                            CreateChangeLogDockPanel(dockingStyle);
                        }
                        else

                        if (dockPanel.ID == GUID_SECURITYLOG_WINDOW)
                        {
                            CreateSecurityLogDockPanel(dockingStyle);
                        }
                        else

                        if (dockPanel.ID == GUID_HISTORY_WINDOW)
                        {
                            CreateHistoryLogDockPanel(dockingStyle);
                        }
                        else

                        if (dockPanel.ID == GUID_MESSAGES_WINDOW)
                        {
                            CreateMessagesDockPanel(dockingStyle);
                        }
                        else

                        if (dockPanel.ID == GUID_RELEASENOTES_WINDOW)
                        {
                            CreateReleaseNotesDockPanel(dockingStyle);
                        }
                        else

                        if (dockPanel.ID == GUID_LOGBOOK_WINDOW)
                        {
                            // Unlike the other tool windows, the restored logbook panel is also
                            // put on the removal list, in addition to the CreateLogbookDockPanel
                            // call.
                            dockPanelRemovals.Add(dockPanel);
                            CreateLogbookDockPanel(dockingStyle);
                        }
                        else

                        if (dockPanel.ID == GUID_OBJECTDETAILS_WINDOW)
                        {
                            CreateObjectDetailsDockPanel(dockingStyle);
                        }
                        else

                        if (dockPanel.ID == GUID_OVERVIEW_WINDOW)
                        {
                            CreateOverviewDockPanel(dockingStyle);
                        }
                        else

                        if (dockPanel.ID == GUID_FIND_WINDOW)
                        {
                            CreateFindItemsDockPanel(dockingStyle);
                        }
                        else

                        #endregion //restore internal panels

                        {
                            // Every panel that is not a known tool window is a connection tab.
                            // With neither a user-started restore nor restore-on-start enabled, it
                            // is dropped without connecting.
                            if (!ConfigDataAccessor.RestoreLayoutByUserAction && !ConfigDataAccessor.ConnectionSettings.RestoreSessionsOnStart)
                            {
                                dockPanelRemovals.Add(dockPanel);
                                // connection disabled via config.xml
                                continue;
                            }
                            // When the list has entries but none matches this panel's ID, the
                            // panel is neither connected nor removed.
                            if ((m_RestoreConnections != null) && (m_RestoreConnections.Count > 0))
                            {
                                foreach (ConnStateParams csParams in m_RestoreConnections)
                                {
                                    if (dockPanel.ID == csParams.TabId)
                                    {
                                        // Credentials, monitor, place and protocol are taken from
                                        // the saved state. DelayConnect is set, and both restore
                                        // methods call StartDelayedConnections once this method
                                        // has returned.
                                        var connOpts = new ConnectionOptions
                                        {
                                            SetCreds = true,
                                            CredentialsId = csParams.CredId,
                                            SetMonitor = true,
                                            Monitor = csParams.Monitor,
                                            SetPlace = true,
                                            Place = csParams.Place,
                                            SetProtocol = true,
                                            Protocol = csParams.Protocol,
                                            TabId = csParams.TabId,
                                            DoNotSetLocation = true,
                                            DelayConnect = true
                                        };
                                        IConnectionDocument conDoc = null;
                                        // For an external application entry, the saved ItemId
                                        // becomes the ExtAppId of a pseudo connection.
                                        if (csParams.ExtApp)
                                        {
                                            connOpts.StartPseudoConnApp = true;
                                            connOpts.ExtAppId = csParams.ItemId;
                                        }

                                        // set official icon, by default is "empty"
                                        var dockDocument = DockHelper.GetBaseDocumentById(tabbedView1,
                                                                                          dockPanel.ID);

                                        // A quick-connect session is rebuilt from its stored
                                        // server through GetQcConnParams. It is connected with a
                                        // new default ConnectionOptions, so the connOpts built
                                        // above, with its TabId and DelayConnect, are not used for
                                        // it.
                                        if (!string.IsNullOrEmpty(csParams.QcServer))
                                        {
                                            if (
                                                !ConnectionManagerAccessor.ConnectionManager.Connect(
                                                    GetQcConnParams(csParams),
                                                    new ConnectionOptions(), out conDoc,
                                                    dockPanel))
                                            {
                                                dockPanelRemovals.Add(dockPanel);
                                            }
                                        }
                                        else
                                        {
                                            // The tab icon is set to the saved item's image at
                                            // 16x16, but only when both the tab document and the
                                            // item exist.
                                            var baseItem = DataAccessor.BaseItemGet(csParams.ItemId);
                                            if ((dockDocument != null) && (baseItem != null))
                                            {
                                                dockDocument.ImageOptions.SvgImageSize = new Size(16, 16);
                                                dockDocument.ImageOptions.SvgImage = ImagesAccessor.GetSvgImage(baseItem.ImageId);
                                            }

                                            // Application items are started through the external
                                            // application manager instead of connecting. An item
                                            // that no longer exists (null) falls through to
                                            // Connect. A failed start or connect removes the tab.
                                            if ((baseItem != null) && baseItem.NodeTypeId == NodeTypeIds.Application)
                                            {
                                                if (!ExtAppManagerAccessor.ExtAppManager.Start(baseItem.ItemId, Guid.Empty, false))
                                                {
                                                    dockPanelRemovals.Add(dockPanel);
                                                }
                                            }
                                            else
                                            {
                                                if (!ConnectionManagerAccessor.ConnectionManager.Connect(csParams.ItemId, connOpts, out conDoc, dockPanel))
                                                {
                                                    dockPanelRemovals.Add(dockPanel);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                dockPanelRemovals.Add(dockPanel);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The panel is removed and the error logged as information. The loop then
                        // goes on with the next panel.
                        dockPanelRemovals.Add(dockPanel);
                        MessagesAccessor.Messages.AddMessage(this, MessageTypes.Information,
                                         Resources.Error_Restore_DockingLayout_Panel, ex);
                    }
                }
                // Only pass 0 can set this flag, so pending UI messages are processed at most
                // once, between the two passes.
                if (reApplyLayout)
                {
                    Application.DoEvents();
                }
            }

            // connections already started will throw an error
            // in DockHelper.AddDockControlpanel because of
            // Path=="//panelContainer0.Selected" which causes
            // property restoredLayout not being set
            // so workaround is to remove them first
            // before restoring the layout (which we did before!)
            foreach (DockPanel dockPanel in dockPanelRemovals)
            {
                dockManager1.RemovePanel(dockPanel);
            }
        }

        /// <summary>
        /// Builds quick-connect parameters from a saved session state. It takes custom credentials
        /// from QcUser and QcPwd when QcUseCustomCreds is set. Otherwise it uses the stored
        /// credential id, but only if that id names a Credential item; in any other case no
        /// credentials are set. The destination is then split from an optional trailing port.
        /// </summary>
        private ConnectionParameter GetQcConnParams(ConnStateParams csParams)
        {
            var connParams = new ConnectionParameter(CloudAdminDataAccess.GlobalIds.ID_DEFAULT_CONNECTION)
            {
                QuickConnect = true,
                DoNotAddQCItem = true
            };

            if (csParams.QcUseCustomCreds)
            {
                // QcUser is split into user name and domain by DomainUserHelper. The password is
                // never prompted for.
                connParams.CredentialsParameter = new CredentialsParameter
                {
                    CredentialsProperties = new CredentialsProperties()
                    {
                        Username = DomainUserHelper.GetUsernameFromDomainUsername(csParams.QcUser),
                        Domain = DomainUserHelper.GetDomainFromDomainUsername(csParams.QcUser),
                        Password = csParams.QcPwd,
                        AlwaysPromptForPassword = false
                    }
                };
                connParams.UseCustomCredsInQuickConnect = true;
                connParams.CredentialsParameter.BaseItem = new CloudAdminAPI.DataObjects.BaseItem
                {
                    Private = false
                };
            }
            else
            {
                var credBaseItem = DataAccessor.BaseItemGet(csParams.CredId);
                if ((credBaseItem != null) &&
                    (credBaseItem.NodeTypeId == NodeTypeIds.Credential))
                {
                    connParams.CredentialsParameter = StandardItemHelper.GetCredentials(csParams.CredId);

                    if (connParams.ConnectionCredentialsProperties == null)
                    {
                        connParams.ConnectionCredentialsProperties = new AssignedCredentialsProperties();
                    }
                    connParams.ConnectionCredentialsProperties.CredentialsId = csParams.CredId;
                }
            }

            connParams.BaseItem.ItemId = CloudAdminDataAccess.GlobalIds.ID_FOR_QUICKCONNECT;

            var connDest = csParams.QcServer;

            string dest;
            var customPort = string.Empty;
            if (connDest != string.Empty)
            {
                var lastColon = connDest.LastIndexOf(':');
                var lastSlash = connDest.LastIndexOf("//", StringComparison.Ordinal);
                if (lastColon == lastSlash - 1)
                {
                    dest = connDest;
                }
                else if (lastColon < 0)
                {
                    dest = connDest;
                }
                else
                {
                    dest = connDest.Substring(0, lastColon);
                    customPort = connDest.Substring(lastColon + 1);
                }
            }
            else
            {
                dest = connDest;
            }
            var protocol = csParams.Protocol;

            connParams.BaseItem.Text = dest;
            connParams.BaseItem.ImageId = ImageIds.Connection;
            if (connParams.ConnectionProperties == null)
            {
                connParams.ConnectionProperties = new ConnectionProperties();
            }
            connParams.ConnectionProperties.Destination = dest;
            connParams.Protocol = protocol;
            connParams.ConnectionProperties.Protocol = protocol;
            if (connParams.DisplayProperties == null)
            {
                connParams.DisplayProperties = new DisplayProperties();
            }
            connParams.ConnPlace = csParams.Place;
            if (customPort != string.Empty)
            {
                // Int32.Parse throws on a non-numeric or too large port, such as "host:abc".
                // Inside RestoreDockingControls that exception removes the tab.
                connParams.Port = Int32.Parse(customPort);
            }
            connParams.QuickConnect = true;

            // Without a custom port, CustomPort gets whatever Port already held.
            connParams.CustomPort = connParams.Port;
            
            return connParams;
        }

        /// <summary>
        /// Enables or disables every sub menu, button and docking menu link in the title bar. It
        /// also shows or hides every bar in barManager1. ReadRestoreConnections turns these off
        /// while its restore dialog is open and back on afterwards.
        /// </summary>
        private void SetToolbarMenuStates(bool enable)
        {
            foreach (var link in toolbarFormControl1.TitleItemLinks)
            {
                if (link is BarSubItemLink)
                {
                    ((BarSubItemLink)link).Item.Enabled = enable;
                }
                if (link is BarButtonItemLink)
                {
                    ((BarButtonItemLink)link).Item.Enabled = enable;
                }
                if (link is BarDockingMenuItemLink)
                {
                    ((BarDockingMenuItemLink)link).Item.Enabled = enable;
                }
            }

            foreach (var bar in barManager1.Bars)
            {
                ((Bar)bar).Visible = enable;
            }
        }

        /// <summary>
        /// For each connection folder and credential folder, adds the first property entry whose id
        /// is one of the listed sync types. Folders without one are skipped, and List.Find keeps
        /// only one entry per folder. The lists passed in are appended to, not replaced, so they
        /// must not be null.
        /// </summary>
        private void GetAllSyncFolders(ref List<PropertiesItemData> propsConnSync, ref List<PropertiesItemData> propsCredSync)
        {
            var connFolders = DataAccessor.BaseItemGetFromNodeType(NodeTypeIds.FolderConnections);
            var credFolders = DataAccessor.BaseItemGetFromNodeType(NodeTypeIds.FolderCredentials);

            var connFolderSyncTypes = new List<Guid>
            {
                NodeRolePropertyIds.Sync_Folder_ActiveDirectory,
                NodeRolePropertyIds.Sync_Folder_Csv,
                NodeRolePropertyIds.VMware_Folder_Sync,
                NodeRolePropertyIds.HyperV_Folder_Sync,
                NodeRolePropertyIds.Sync_ConnectionFolder_Beyond
            };

            var credFolderSyncTypes = new List<Guid>
            {
                NodeRolePropertyIds.Sync_CredFolder_1Password,
                NodeRolePropertyIds.Sync_CredFolder_Beyond,
                NodeRolePropertyIds.Sync_CredFolder_Bitwarden,
                NodeRolePropertyIds.Sync_CredFolder_CyberArk,
                NodeRolePropertyIds.Sync_CredFolder_KeePass,
                NodeRolePropertyIds.Sync_CredFolder_Keeper,
                NodeRolePropertyIds.Sync_CredFolder_PasswordManagerPro,
                NodeRolePropertyIds.Sync_CredFolder_PasswordSafe,
                NodeRolePropertyIds.Sync_CredFolder_Pleasant,
                NodeRolePropertyIds.Sync_CredFolder_TeamPassword,
                NodeRolePropertyIds.Sync_CredFolder_Delinea,
                NodeRolePropertyIds.Sync_CredFolder_Topicus,
                NodeRolePropertyIds.Sync_CredFolder_Passbolt,
                NodeRolePropertyIds.Sync_CredFolder_PasswordDepot,
            };


            foreach (IBaseItem folder in connFolders)
            {
                // Connection folders are checked only against connection sync types, and
                // credential folders only against credential sync types.
                var syncProps = folder.PropertiesData.Find(cp => connFolderSyncTypes.Contains(cp.PropertiesId));
                if (syncProps != null)
                {
                    propsConnSync.Add(syncProps);
                }
            }
            foreach (IBaseItem folder in credFolders)
            {
                var syncProps = folder.PropertiesData.Find(cp => credFolderSyncTypes.Contains(cp.PropertiesId));
                if (syncProps != null)
                {
                    propsCredSync.Add(syncProps);
                }
            }
        }

        /// <summary>
        /// Syncs every folder found, connection folders first and then credential folders, each
        /// with the folder's ItemId, its sync property and false.
        /// </summary>
        private void ExecuteAutoStartupSync()
        {
            var propsConnSync = new List<PropertiesItemData>();
            var propsCredSync = new List<PropertiesItemData>();

            GetAllSyncFolders(ref propsConnSync, ref propsCredSync);

            foreach (var prop in propsConnSync)
            {
                PlugInAccessor.SyncFolder(this, prop.ItemId, prop, false);
            }
            foreach (var prop in propsCredSync)
            {
                PlugInAccessor.SyncFolder(this, prop.ItemId, prop, false);
            }
        }

        /// <summary>
        /// No sync is called here. The lists are handed to StartupSyncListDialog, and its result is
        /// not read. The dialog is not shown at all when no sync folder exists.
        /// </summary>
        private void AskAndExecuteStartupSync()
        {
            List<PropertiesItemData> propsConnSync = new List<PropertiesItemData>();
            List<PropertiesItemData> propsCredSync = new List<PropertiesItemData>();

            GetAllSyncFolders(ref propsConnSync, ref propsCredSync);

            var count = propsConnSync.Count + propsCredSync.Count;
            if (count > 0)
            {
                // show startup sync list
                using (var dlg = new StartupSyncListDialog())
                {
                    dlg.ConnFolderSyncList = propsConnSync;
                    dlg.CredFolderSyncList = propsCredSync;
                    dlg.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Splits the saved sessions in InternalSettings into m_RestoreConnections and
        /// m_DoNotRestoreConnections. It may ask the user first through a list dialog or a yes/no
        /// box. Once at least one session was a candidate, the stored list is cleared, so the same
        /// sessions are not offered again at the next start.
        /// </summary>
        private void ReadRestoreConnections()
        {
            m_RestoreConnections = null;
            var intSettings = ConfigDataAccessor.InternalSettings;
            var restoreConnections = new List<ConnStateParams>();

            if (m_DoNotRestoreConnections == null)
            {
                m_DoNotRestoreConnections = new List<ConnStateParams>();
            }
            m_DoNotRestoreConnections.Clear();
            List<Guid> ids;
            // The id list used to exclude entries is internalIds when RestoreQcSessions is on, and
            // internalIdsWithQc when it is off.
            if (ConfigDataAccessor.ConnectionSettings.RestoreQcSessions)
            {
                ids = internalIds;
            }
            else
            {
                ids = internalIdsWithQc;
            }
            foreach (var connState in intSettings.RestoreConnections)
            {
                // With restore-on-start off, every saved session goes to the do-not-restore list.
                // RestoreDockingControls then removes those tabs.
                if (ids.Contains(connState.ItemId) || !ConfigDataAccessor.ConnectionSettings.RestoreSessionsOnStart)
                {
                    // don't restore connected sessions in future anymore
                    m_DoNotRestoreConnections.Add(connState);
                    continue;
                }
                restoreConnections.Add(connState);
            }

            // restoreConnections is never null here, so only its count matters. With no
            // candidates, m_RestoreConnections stays null and the settings are not written back.
            if ((restoreConnections != null) && (restoreConnections.Count != 0))
            {
                if (m_RestoreConnections == null)
                {
                    m_RestoreConnections = new List<ConnStateParams>();
                }

                if (ConfigDataAccessor.ConnectionSettings.RestoreSessionsWithoutPrompt)
                {
                    foreach (var conn in restoreConnections)
                    {
                        m_RestoreConnections.Add(conn);
                    }
                }
                else if (ConfigDataAccessor.ConnectionSettings.ShowRestoreConnectionList)
                {
                    // The dialog is modeless and polled every 100 ms with DoEvents until it sets a
                    // DialogResult, so this call blocks while the UI keeps running. Menus and bars
                    // are off in the meantime.
                    SetToolbarMenuStates(false);
                    var dlg = new RestoreConnectionListDialog
                    {
                        ConnectionList = restoreConnections
                    };
                    dlg.Show(this);
                    while (dlg.DialogResult == DialogResult.None)
                    {
                        Thread.Sleep(100);
                        Application.DoEvents();
                    }
                    dlg.Close();
                    SetToolbarMenuStates(true);

                    // On OK, the dialog's list replaces m_RestoreConnections and its removed
                    // entries become do-not-restore. Any other result sends all candidates to
                    // do-not-restore and empties the restore list.
                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        m_RestoreConnections = dlg.ConnectionList;
                        foreach (var removedItem in dlg.DoNotRestoreList)
                        {
                            m_DoNotRestoreConnections.Add(removedItem);
                        }
                    }
                    else
                    {
                        foreach (var connState in restoreConnections)
                        {
                            m_DoNotRestoreConnections.Add(connState);
                        }
                        m_RestoreConnections.Clear();
                    }
                }
                else
                {
                    // The box shows the candidate count. Answering No leaves m_RestoreConnections
                    // empty, and unlike the dialog path it adds nothing to the do-not-restore
                    // list.
                    var result = XtraMessageBox.Show(this, String.Format(Resources.MessageBox_RestoreDiscSess_Warning, restoreConnections.Count),
                                                     ProgramName.Fullname,
                                                     MessageBoxButtons.YesNo,
                                                     MessageBoxIcon.Warning);
                    if (result == DialogResult.Yes)
                    {
                        foreach (var conn in restoreConnections)
                        {
                            m_RestoreConnections.Add(conn);
                        }
                    }
                }

                // only interessted in QC prompt in this moment, connections will be
                // opened in RestoreDockingControls()
                intSettings.RestoreConnections.Clear();
                // The settings object is assigned back so the cleared list is stored.
                ConfigDataAccessor.InternalSettings = intSettings;
            }
        }

        #region IDesktop

        /// <summary>
        /// The caption is rebuilt through SetAppTitle without active content before the layout is
        /// saved, and the earlier caption is put back afterwards. The saved XML is read back from
        /// the stream with a StreamReader.
        /// </summary>
        public string SaveBarLayoutToXml()
        {
            var caption = barStaticItemProductName.Caption;
            SetAppTitle(string.Empty);
            string layout;
            using (var stream = new MemoryStream())
            {
                barManager1.SaveLayoutToStream(stream);
                stream.Position = 0;
                using (var reader = new StreamReader(stream))
                {
                    layout = reader.ReadToEnd();
                }
            }
            barStaticItemProductName.Caption = caption;
            return layout;
        }

        /// <summary>
        /// Restores dockmanager's layout from the given xml-string.
        /// </summary>
        /// <param name="layoutXml">contains the layout configuration</param>
        /// <param name="restoreConnections">if != null then layout should automatically try to restore connections</param>
        public void RestoreDockingLayout(string layoutXml, List<ConnStateParams> restoreConnections)
        {
            // The caller's list is copied, so clearing m_RestoreConnections in the finally block
            // does not empty the caller's list.
            try
            {
                m_RestoreConnections = new List<ConnStateParams>();
                if (restoreConnections != null)
                {
                    foreach (var conn in restoreConnections)
                    {
                        m_RestoreConnections.Add(conn);
                    }
                }

                // Delayed connections left from earlier are dropped first. Only tabs connected by
                // this restore are started afterwards.
                ConnectionManagerAccessor.ConnectionManager.ClearDelayedConnections();

                using (var stream = new MemoryStream())
                using (var sw = new StreamWriter(stream))
                {
                    sw.Write(layoutXml);
                    sw.Flush();
                    stream.Position = 0;
                    // The flag is set just before loading and reset in finally, even after the
                    // early return below, so title updates are suppressed only during the restore.
                    m_RestoreActionActive = true;
                    barManager1.RestoreLayoutFromStream(stream);
                    // When the layout version was wrong, saved connections are discarded and
                    // RestoreBarLayout with an empty string only creates the navigation panel.
                    // Returning here skips StartDelayedConnections.
                    if (m_WrongLayoutVersion)
                    {
                        m_WrongLayoutVersion = false;
                        if (m_RestoreConnections != null)
                        {
                            m_RestoreConnections.Clear();
                        }
                        RestoreBarLayout(string.Empty);
                        return;
                    }
                    RestoreDockingControls();
                    m_RestoreActionActive = false;
                }

                // Delayed connections are started only when the caller passed at least one
                // session.
                if ((restoreConnections != null) && (restoreConnections.Count > 0))
                {
                    ConnectionManagerAccessor.ConnectionManager.StartDelayedConnections();
                }
            }
            catch (Exception ex)
            {
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Information,
                                 Resources.Error_Restore_DockingLayout, ex);
            }
            finally
            {
                // After this, m_RestoreConnections is null until the next restore fills it.
                m_RestoreActionActive = false;
                if (m_RestoreConnections != null)
                {
                    m_RestoreConnections.Clear();
                }
                m_RestoreConnections = null;
            }
        }

        /// <summary>
        /// Restores barmanager's layout from the given xml-string.
        /// </summary>
        /// <param name="xml">contains the layout configuration</param>
        public void RestoreBarLayout(string xml)
        {
            // An empty string gives the default layout, with only the navigation panel. Both
            // restore methods fall back to this when the layout version is wrong.
            if (string.IsNullOrEmpty(xml))
            {
                CreateNavigationDockPanel();
                return;
            }

            using (var stream = new MemoryStream())
            using (var sw = new StreamWriter(stream))
            {
                sw.Write(xml);
                sw.Flush();
                stream.Position = 0;
                try
                {
                    // The order matters. Old delayed connections are cleared, then the saved
                    // sessions are sorted (possibly prompting the user) before the layout loads,
                    // because RestoreDockingControls reads m_RestoreConnections and
                    // m_DoNotRestoreConnections.
                    ConnectionManagerAccessor.ConnectionManager.ClearDelayedConnections();
                    ReadRestoreConnections();
                    m_RestoreActionActive = true;
                    barManager1.RestoreLayoutFromStream(stream);
                    if (m_WrongLayoutVersion)
                    {
                        m_WrongLayoutVersion = false;
                        if (m_RestoreConnections != null)
                        {
                            m_RestoreConnections.Clear();
                        }
                        // The nested call gets an empty string and returns at its first check, so
                        // the recursion goes only one level deep.
                        RestoreBarLayout(string.Empty);
                        return;
                    }
                    RestoreDockingControls();
                    ConnectionManagerAccessor.ConnectionManager.StartDelayedConnections();
                }
                catch (Exception ex)
                {
                    MessagesAccessor.Messages.AddMessage(this, MessageTypes.Information,
                                     Resources.Error_Restore_DockingLayout, ex);
                }
                finally
                {
                    // Unlike RestoreDockingLayout, m_RestoreConnections is not cleared here and
                    // keeps the list set by ReadRestoreConnections.
                    m_RestoreActionActive = false;
                }
            }
        }

        #endregion //IDesktop
    }
}
