/*
 * Sets up the main window's menu texts, icons and permissions, and runs startup loading and
 * offline reconnects on background workers. LocalizeControls gives menu items their localized
 * captions and vector icons. SetGlobalSecurity then enables or hides items from per-ident
 * permission checks, the environment type and configuration flags.
 * backgroundWorkerInitEnvironment_DoWork runs on a worker thread. It initializes plug-ins, loads
 * data with the cache flags switched around plug-in setup, and reports status texts as progress.
 * While offline, a timer starts a reconnect worker, and its completion handler stops the timer and
 * leaves offline mode once reconnecting succeeds.
 */
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.ToolbarForm;
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CloudAdminAPI;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Security;
using CloudAdminConsole.Properties;
using Resources = CloudAdminConsole.Properties.Resources;
using CloudAdminResources;
using Microsoft.VisualBasic.Devices;

namespace CloudAdminConsole
{
    public partial class Desktop : ToolbarForm, CloudAdminCommon.Interfaces.IConnectionPanel, IDesktop
    {
        /// <summary>
        /// Only reads resource strings and icons and writes them into menu items, so calling it
        /// again applies the same values. It touches controls, so it must run on the thread that
        /// owns the form.
        /// </summary>
        private void LocalizeControls()
        {
            // The offline command is hidden for the CloudAdmin environment type and shown with its
            // caption for every other type. Whether it is enabled is decided later in
            // SetGlobalSecurity from the OfflineMode permission.
            if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.CloudAdmin)
            {
                barButtonItemOffline.Visibility = BarItemVisibility.Never; 
            }
            else
            {
                barButtonItemOffline.Visibility = BarItemVisibility.Always;
                barButtonItemOffline.Caption = Resources.Command_SwitchToOffline;
            }
            barDockingMenuItem1.Caption = Resources.Menu_View;
            barSubItemEnvironment.Caption = Resources.Menu_Environment;
            barSubItemEnvironment.AccessibleName = Resources.Menu_Environment;
            barSubItemEnvironment.AccessibleDescription = Resources.Menu_Environment;
            barButtonItemEnvironmentManager.Caption = Resources.Command_Environments;
            barButtonItemEnvUserAccount.Caption = Resources.Command_EnvAccountSettings;
            barSubItemEncryptionMode.Caption = Resources.Command_ProtectionMode;
            barCheckItemProtectionModeEnvironmentPwd.Caption = Resources.ProtectionMode_EnvironmentPwd;
            barCheckItemProtectionModeWindowsAccount.Caption = Resources.ProtectionMode_WindowsAccount;
            barCheckItemProtectionModeUsernamePwd.Caption = Resources.ProtectionMode_UsernamePwd;
            barCheckItemProtectionModeStandardPwd.Caption = Resources.ProtectionMode_StandardPwd;
            barButtonItemExport.Caption = Resources.Command_Export;
            barButtonItemImport.Caption = Resources.Command_Import;
            barButtonItemExit.Caption = Resources.Command_Exit;
            barButtonItemExit.ImageOptions.SvgImage = SvgImages.Exit;
            barSubItemWorkingProfiles.Caption = Resources.Command_WorkingProfiles;
            barSubItemWorkingProfiles.ImageOptions.SvgImage = SvgImages.WorkingProfiles;
            barButtonItemPortableVersion.Caption = Resources.Command_PortableVersion;
            barButtonItemPortableVersion.ImageOptions.SvgImage = SvgImages.Usb;
            barButtonItemOffline.ImageOptions.SvgImage = SvgImages.Offline;
            barButtonItemConfigureReconnect.ImageOptions.SvgImage = SvgImages.Offline;
            barSubItemLastConnected.Caption = Resources.Command_LastConnected;
            barSubItemLastConnected.ImageOptions.SvgImage = SvgImages.LastConnected;
            barSubItemLastDisconnected.Caption = Resources.Command_LastDisconnected;
            barSubItemLastDisconnected.ImageOptions.SvgImage = SvgImages.LastDisconnected;
            barSubItemAdministration.Caption = Resources.Menu_Administration;
            barButtonItemDefaultConnProps.Caption = Resources.Command_DefaultProperties;
            barButtonItemDataOptimizer.Caption = Resources.Menu_DataOptimizer;
            barButtonItemSecurityLog.Caption = Resources.Command_SecurityLog;
            barButtonItemErrorLog.Caption = Resources.Command_ErrorLog;
            barButtonItemChangeLog.Caption = Resources.Command_ChangeLog;
            barButtonItemComponentsCheck.Caption = Resources.Command_ComponentsCheck;
            barSubItemLogs.Caption = Resources.Command_Logs;
            barSubItemLogs.ImageOptions.SvgImage = SvgImages.Logs;
            barSubItemLogs1.Caption = Resources.Command_Logs;
            barSubItemLogs1.ImageOptions.SvgImage = SvgImages.Logs;
            barButtonItemOverview.Caption = Resources.Command_Overview;
            barButtonItemOverview.ImageOptions.SvgImage = Resources.SelectTable;
            barButtonItemNavigation.Caption = Resources.Command_Navigation;
            barButtonItemMessages.Caption = Resources.Command_Messages;
            barButtonItemLogbook.Caption = Resources.Command_Logbook;
            barButtonItemConnectionHistory.Caption = Resources.Command_ConnectionHistory;
            barButtonItemFind.Caption = Resources.Command_Find;

            barSubItemEdit.Caption = Resources.Menu_Edit;

            barButtonItemNew.ImageOptions.SvgImage = SvgImages.New;
            barButtonItemNew.Caption = Resources.Command_New;
            barButtonItemRemove.Caption = Resources.Command_Delete;
            barButtonItemRename.Caption = Resources.Command_Rename;
            barButtonItemCut.Caption = Resources.Command_Cut;
            barButtonItemCopy.Caption = Resources.Command_Copy;
            barButtonItemPaste.Caption = Resources.Command_Paste;
            barButtonItemMoveUp.Caption = Resources.Command_MoveUp;
            barButtonItemMoveUp.Caption = Resources.Command_MoveUp;
            barButtonItemRefresh.Caption = Resources.Command_Refresh;
            // Replace removes every ampersand from the text, so no access-key underline is shown
            // for this item. For example, a text such as "&Properties" becomes "Properties".
            barButtonItemProperties.Caption = Resources.Command_Properties.Replace("&", string.Empty);
            barButtonItemObjectOverview.Caption = Resources.Command_ObjectDetails;
            barButtonItemObjectOverview2.Caption = Resources.Command_ObjectDetails;
            barButtonItemObjectOverview.ImageOptions.SvgImage = SvgImages.Detailed;

            barSubItemCollapseExpand.Caption = Resources.MenuItem_ExpandCollapse;
            barSubItemCollapseExpand.ImageOptions.SvgImage = SvgImages.ExpandCollapse;
            barButtonItemCollapseAll.Caption = Resources.MenuItem_CollapseAll;
            barButtonItemCollapseAll.ImageOptions.SvgImage = SvgImages.CollapseAll;
            barButtonItemCollapseSelected.Caption = Resources.MenuItem_CollapseSelected;
            barButtonItemCollapseSelected.ImageOptions.SvgImage = SvgImages.Collapse;
            barButtonItemExpandAll.Caption = Resources.MenuItem_ExpandAll;
            barButtonItemExpandAll.ImageOptions.SvgImage = SvgImages.ExpandAll;
            barButtonItemExpandSelected.Caption = Resources.MenuItem_ExpandSelected;
            barButtonItemExpandSelected.ImageOptions.SvgImage = SvgImages.Expand;
            barButtonItemUndo.Caption = Resources.MenuItem_Undo;
            barButtonItemUndo.ImageOptions.SvgImage = SvgImages.Undo;
            // Undo gets its caption and icon but is hidden here, so any code that shows it must
            // set Visibility again after this method has run.
            barButtonItemUndo.Visibility = BarItemVisibility.Never;

            barSubItemTools.Caption = Resources.Menu_Tools;
            barButtonItemSettings.Caption = Resources.Command_Settings;
            barButtonItemSecurityGroups.Caption = Resources.Command_Security;
            barButtonItemSecurityGroups.ImageOptions.SvgImage = SvgImages.PeopleBlueRed;
            barButtonItemAssignedSecurityGroups.Caption = Resources.Command_AssignedSecurityGroups;
            barButtonItemUserAccounts.Caption = Resources.Command_Users;
            barButtonItemUserAccounts.ImageOptions.SvgImage = SvgImages.Persons;
            barButtonItemResetLayout.Caption = Resources.Command_ResetLayout;
            barButtonItemResetGridAndFilter.Caption = Resources.Command_ResetGridAndFilter;
            barButtonItemResetQCHistory.Caption = Resources.Command_ResetQuickConnect;
            barButtonItemResetEntraAccount.Caption = Resources.Command_ResetEntraAccount;
            barButtonItemIconConverter.Caption = Resources.Command_IconConverter;
            barButtonItemIconConverter.ImageOptions.SvgImage = SvgImages.IconConverter;

            barSubItemHelp.Caption = Resources.Menu_Help;
            barButtonItemViewHelp.Caption = Resources.Command_Help;
            barButtonItemCheckForUpdates.Caption = Resources.CheckForUpdatesTitle;
            // The leading "&" makes the first character the item's access key, and the appended
            // "..." marks a command that opens further UI.
            barButtonItemSupportForum.Caption = "&" + Resources.SupportForumTitle + "...";
            barButtonItemOrderLicense.Caption = "&" + Resources.OrderLicenseTitle + "...";
            barButtonItemReleaseNotes.Caption = Resources.ReleaseNotesDisplayname;
            barButtonItemAbout.Caption = Resources.Command_About;

            barSubItemConnections.ImageOptions.SvgImage = SvgImages.Connections_Root;
            barSubItemExtApps.ImageOptions.SvgImage = SvgImages.Applications_Root;
            barSubItemLayouts.ImageOptions.SvgImage = SvgImages.LayoutsRoot;
            barSubItemViews.ImageOptions.SvgImage = SvgImages.ViewsRoot;
            barSubItemFavorites.ImageOptions.SvgImage = SvgImages.Favorites_Root;

            barButtonItemAbout.ImageOptions.SvgImage = SvgImages.AppLogo;
        }

        /// <summary>
        /// Enabled states are computed from the current permission and configuration state. Two
        /// items, the protection mode submenu and the update check, are only ever disabled inside
        /// conditions and never re-enabled. A later call after those conditions clear therefore
        /// leaves them disabled.
        /// </summary>
        private void SetGlobalSecurity()
        {
 
            barButtonItemImport.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.ExportImport);
            // Export is tied to import's result, so both commands follow the single ExportImport
            // permission. The assignment must stay after the line above.
            barButtonItemExport.Enabled = barButtonItemImport.Enabled;
            barButtonItemPortableVersion.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.PortableVersion);
            barButtonItemOffline.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.OfflineMode);

        
            barButtonItemUserAccounts.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.UserAccountsAdmin);
            barButtonItemEnvUserAccount.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.ChangeLoginType);
            // The CloudAdmin type counts as local here. Security groups, assigned groups,
            // environment account and user accounts are hidden for it, while the protection mode
            // submenu is shown only for it, so the two sets are never visible together.
            var bIsLocalEnvironment = EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.CloudAdmin;
            barButtonItemSecurityGroups.Visibility = bIsLocalEnvironment ? BarItemVisibility.Never : BarItemVisibility.Always;
            barButtonItemAssignedSecurityGroups.Visibility = bIsLocalEnvironment ? BarItemVisibility.Never : BarItemVisibility.Always;
            barSubItemEncryptionMode.Visibility = bIsLocalEnvironment ? BarItemVisibility.Always : BarItemVisibility.Never;
            // An active portable version disables the protection mode submenu whatever the
            // environment type. Visibility is left as set on the line above.
            if (ConfigDataAccessor.PortableVersionActive)
            {
                barSubItemEncryptionMode.Enabled = false;
            }
            barButtonItemEnvUserAccount.Visibility = bIsLocalEnvironment ? BarItemVisibility.Never : BarItemVisibility.Always;
            barButtonItemUserAccounts.Visibility = bIsLocalEnvironment ? BarItemVisibility.Never : BarItemVisibility.Always;
            // Security groups are enabled only outside the local environment, and only when the
            // user holds the ident and permissions are activated in the configuration. In the
            // local environment the item stays hidden and its Enabled value is not touched.
            if (!bIsLocalEnvironment)
            {
                barButtonItemSecurityGroups.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.SecurityGroupsAdmin) && ConfigDataAccessor.PermissionsSettings.ActivatePermissions;
            }

            barButtonItemChangeLog.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.ChangeLogRead);
            barButtonItemErrorLog.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.ErrorLogRead);
            barButtonItemSecurityLog.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.SecurityLogRead);
            barButtonItemConnectionHistory.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.ConnectionHistoryRead);

            barButtonItemQuickConnect.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.QuickConnect);
            // Resetting the quick-connect history follows the quick-connect permission, so this
            // line must come after the one above.
            barButtonItemResetQCHistory.Enabled = barButtonItemQuickConnect.Enabled;
            barButtonItemLogbook.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.LogbookRead);
            // Both conditions must hold: when NoEnvironmentSwitch is true, the environment manager
            // stays disabled even for a user who holds EnvironmentManagerRead.
            barButtonItemEnvironmentManager.Enabled = !ConfigDataAccessor.NoEnvironmentSwitch && DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.EnvironmentManagerRead);
            barButtonItemDefaultConnProps.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.EditDefaultConnection);

            if (!ConfigDataAccessor.UpgradeCheckPossible())
            {
                barButtonItemCheckForUpdates.Enabled = false;
            }

            // The tooltips are assigned by button index, so the quick-connect editor must define
            // at least two buttons or this indexer throws.
            repositoryItemButtonEditQuickConnect.Buttons[0].ToolTip = Resources.FastQuickConnect_Connect;
            repositoryItemButtonEditQuickConnect.Buttons[1].ToolTip = Resources.FastQuickConnect_ConnectProtocol;
        }

        /// <summary>
        /// Pulls an auto-hide navigation panel that has slid open back out of view. It does nothing
        /// when the panel is missing or docked in any other state.
        /// </summary>
        public void CheckAutoHideForNavigation()
        {
            if (dockPanelNavigation != null && dockPanelNavigation.Visibility == DockVisibility.AutoHide)
            {
                dockPanelNavigation.HideSliding();
            }
        }

        private void CheckForPropertiesUsage()
        {
        }

        /// <summary>
        /// The argument is expected to be a CultureInfo. Setting it as this thread's UI culture
        /// makes the resource lookups below, such as the status texts, use the same language as the
        /// form, because a worker thread does not take on the form's UI culture by itself.
        /// </summary>
        private void backgroundWorkerInitEnvironment_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
          
            var culture = e.Argument as System.Globalization.CultureInfo;
            if (culture != null)
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
            // Progress is always reported as 0, and only the state object carries the status text.
            // ReportProgress throws when the worker does not have WorkerReportsProgress set.
            backgroundWorkerInitEnvironment.ReportProgress(0, Resources.InitStatus_LoadingData);

         
            // Plug-in initialization and the permission read run with caching off and the startup
            // cache flag on. Both flags are switched back before LoadAllData, so data loading runs
            // with the cache active. Moving a call across this boundary changes which mode it runs
            // in.
            DataAccessor.CacheActive = false;
            DataAccessor.StartUpCache = true;

            PlugInAccessor.Initialize();
            PlugInAccessor.InitializeExtensionPlugIns();

            // The permission flag is read while the startup flags are still set, and it is passed
            // on to LoadAllData.
            var bPermissionActive = ConfigDataAccessor.PermissionsSettings.ActivatePermissions;

            DataAccessor.StartUpCache = false;
            DataAccessor.CacheActive = true;

            ConfigDataAccessor.ReadDisableVideoRecording();
            DataAccessor.LoadAllData(bPermissionActive);



            //Remove obsolete setting - Only EnvironmentTypes.External
            if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.External &&
                !string.IsNullOrEmpty(DataAccessor.PropertiesGet(DataAccessor.GlobalSettingsBaseItem, BaseIds.NodeTypeIds.Settings, BaseIds.NodeRolePropertyIds.UserSettings_Internal, PropertiesUsageTypes.Default)))
            {
                // The record uses the same item and property id as the read above and is handed to
                // PropertiesRemove. This block only runs for the External type when that setting
                // still holds a non-empty value.
                var settingProperty = new PropertiesItemData
                {
                    ItemId = DataAccessor.GlobalSettingsBaseItem.ItemId,
                    PropertiesId = BaseIds.NodeRolePropertyIds.UserSettings_Internal,
                    UserId = System.Guid.Empty
                };
                DataAccessor.PropertiesRemove(DataAccessor.GlobalSettingsBaseItem, settingProperty);
            }
           

            // Logs are cleared after all data has been loaded and the obsolete setting has been
            // handled.
            backgroundWorkerInitEnvironment.ReportProgress(0, Resources.InitStatus_ClearLogs);
			DataAccessor.ClearProtocols();

            // A one-time step for External environments. The flag is set and written back before
            // the check runs, so it stays stored even if the check throws and the step is not
            // repeated at a later start. Assigning the value back hands the change to the
            // property's setter.
            if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.External &&
                !ConfigDataAccessor.InternalSettings.CheckForPropertiesUsage)
            {
                backgroundWorkerInitEnvironment.ReportProgress(0, Resources.InitStatus_CheckingItemUsage);
                var internalSettings = ConfigDataAccessor.InternalSettings;
                internalSettings.CheckForPropertiesUsage = true;
                ConfigDataAccessor.InternalSettings = internalSettings;
                CheckForPropertiesUsage();
            }

			// Like everything else in this method, this call runs on the worker thread.
			LayoutSettingsChanged();

            backgroundWorkerInitEnvironment.ReportProgress(0, Resources.InitStatus_PreparingDesktop);
            // Pauses the worker for 100 ms after the last status report before the work completes.
            Thread.Sleep(100);
            // Result is set only when every step has finished. An exception thrown earlier leaves
            // it unset and is delivered through RunWorkerCompletedEventArgs.Error.
            e.Result = true;
		}
        
        /// <summary>
        /// Each tick starts another reconnect attempt. Ticks keep coming until the completion
        /// handler stops the timer after a successful attempt.
        /// </summary>
        private void timeOfflineReconnect_Tick(object sender, EventArgs e)
        {
            // RunWorkerAsync throws if the worker is still busy. A tick that fires while a
            // reconnect attempt is still running is therefore skipped.
            if (!backgroundWorkerOfflineReconnect.IsBusy)
            {
                backgroundWorkerOfflineReconnect.RunWorkerAsync();
            }
        }

        /// <summary>
        /// On a false result nothing happens and the timer keeps running, so the next tick tries
        /// again.
        /// </summary>
        private void backgroundWorkerOfflineReconnect_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if ((bool)e.Result)
            {
                // The timer is stopped before the modal message box. The box keeps processing
                // messages, so without this a tick could start a new reconnect attempt while it is
                // open.
                timeOfflineReconnect.Stop();
                XtraMessageBox.Show(this, Resources.OfflineReconnect_DatabaseAvailable_Info,
                               "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Offline mode is left only after the user has dismissed the message.
                SwitchOfflineMode(false);
            }
        }

        /// <summary>
        /// Runs off the UI thread so a slow reconnect attempt does not block the window. Its bool
        /// outcome is passed to the completion handler through Result.
        /// </summary>
        private void backgroundWorkerOfflineReconnect_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            e.Result = DataAccessor.TryReconnectFromOffline();
        }
    }
}
