/*
 * Opens, docks and brings back the console's tool windows, and connects the main menu's commands
 * to those windows, to modal dialogs, to settings resets and to protection-mode changes. Each
 * Create...DockPanel method builds its control once into a field. It then passes the control to
 * AddOrActivateDockPanel for docked or floating panels, or to AddOrActivateDockPanelDocument for
 * tabs in tabbedView1. Both helpers look a panel up by a fixed Guid in dockManager1, so asking
 * again reuses the existing panel instead of adding a second one. The find window searches the
 * navigation control's tree, so LoadCoreNavigationControl runs before that tree is handed over.
 * TreeSelectionChanged copies the current navigation tree's menu state onto the toolbar and
 * rebuilds the New submenu.
 */
using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Security;
using CloudAdminCommon;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminConsole.Helper;
using CloudAdminDataAccess;
using CloudAdminResources;
using CloudAdminUI.Dialogs;
using CloudAdminUI.DockControls;
using CommonHelper;
using CommonHelper.Helper;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CloudAdminConsole {
	public partial class Desktop : DevExpress.XtraBars.ToolbarForm.ToolbarForm, IConnectionPanel, IDesktop {
		/// <summary>
		/// Keeps one overview control across calls. Fill opens it as a tab and any other style
		/// docks it with that style. Once the panel exists, the navigation tree's selected item is
		/// pushed into the control, but only when a node is selected, its item resolves and the
		/// panel is visible.
		/// </summary>
		private void CreateObjectDetailsDockPanel(DevExpress.XtraBars.Docking.DockingStyle style) {
			if (m_ObjectDetailsControl == null) {
				m_ObjectDetailsControl = new ObjectOverviewControl();
			}
			m_ObjectDetailsControl.Text = CloudAdminConsole.Properties.Resources.DialogLogbook_Title;
			if (style == DockingStyle.Fill) {
				dockPanelObjectDetails = AddOrActivateDockPanelDocument(GUID_OBJECTDETAILS_WINDOW, m_ObjectDetailsControl, CloudAdminConsole.Properties.Resources.DialogObjectDetails_Title, SvgImages.Detailed, new Size(800, 600));
			} else {
				dockPanelObjectDetails = AddOrActivateDockPanel(GUID_OBJECTDETAILS_WINDOW, m_ObjectDetailsControl, CloudAdminConsole.Properties.Resources.DialogObjectDetails_Title, SvgImages.Detailed, style, new Size(800, 600));
			}
			if (m_ObjectDetailsControl != null) {
				// A selected node id equal to Guid.Empty skips the item lookup and leaves the
				// control's current item unchanged.
				Guid sel = Guid.Empty;
				if (!sel.Equals(m_NavigationControl.GetSelectedNodeId())) {
					IBaseItem baseItem = m_NavigationControl.GetSelectedNodeBaseItem();
					if (baseItem != null && m_ObjectDetailsControl != null && dockPanelObjectDetails.Visible) {
						m_ObjectDetailsControl.SetCurrentItem(baseItem);
					}
				}
			}
		}

		/// <summary>
		/// Follows the same create-once and Fill-or-dock pattern as the details panel, but the
		/// returned panel is not kept. RefreshData runs on every call, so reactivating an existing
		/// tab also reloads its data.
		/// </summary>
		private void CreateComponentsCheckDockPanel(DevExpress.XtraBars.Docking.DockingStyle style) {
			if (m_ComponentCheckControl == null) {
				m_ComponentCheckControl = new ComponentsCheckControl();
			}
			if (style == DockingStyle.Fill) {
				AddOrActivateDockPanelDocument(GUID_COMPONENTS_WINDOW, m_ComponentCheckControl, CloudAdminConsole.Properties.Resources.DialogComponentsCheck_Title, SvgImages.Task, new Size(800, 600));
			} else {
				AddOrActivateDockPanel(GUID_COMPONENTS_WINDOW, m_ComponentCheckControl, CloudAdminConsole.Properties.Resources.DialogComponentsCheck_Title, SvgImages.Task, style, new Size(800, 600));
			}
			m_ComponentCheckControl.RefreshData();
		}

		/// <summary>
		/// Creates the navigation control once and sets the active working profile only on that
		/// first creation. The tree is initialized through a separate IsInitialized check, so a
		/// control that exists but has no tree yet still gets one. Callers that need
		/// m_NavigationControl.TreeList go through here first.
		/// </summary>
		private void LoadCoreNavigationControl() {
			if (m_NavigationControl == null) {
				m_NavigationControl = new NavigationControl();
				SetActiveWorkingProfile();
			}
			if (!m_NavigationControl.IsInitialized) {
				m_NavigationControl.InitializeTree();
			}
		}

		/// <summary>
		/// Uses the same Fill-or-dock choice as the other panels, but unlike the components check
		/// it triggers no data refresh when the panel is reactivated.
		/// </summary>
		private void CreateReleaseNotesDockPanel(DevExpress.XtraBars.Docking.DockingStyle style) {
			if (m_ReleaseNotesControl == null) {
				m_ReleaseNotesControl = new ReleaseNotesControl();
			}
			if (style == DockingStyle.Fill) {
				AddOrActivateDockPanelDocument(GUID_RELEASENOTES_WINDOW, m_ReleaseNotesControl, CloudAdminConsole.Properties.Resources.ReleaseNotesDisplayname, SvgImages.about, new Size(800, 600));
			} else {
				AddOrActivateDockPanel(GUID_RELEASENOTES_WINDOW, m_ReleaseNotesControl, CloudAdminConsole.Properties.Resources.ReleaseNotesDisplayname, SvgImages.about, style, new Size(800, 600));
			}
		}

		/// <summary>
		/// Always docks on the left with a 300x800 float size. The "&amp;" menu mnemonic marker is
		/// stripped from the command text so that it doesn't show in the panel caption.
		/// </summary>
		private void CreateNavigationDockPanel() {
			LoadCoreNavigationControl();
			dockPanelNavigation = AddOrActivateDockPanel(GUID_NAVIGATION_WINDOW, m_NavigationControl, CloudAdminConsole.Properties.Resources.Command_Navigation.Replace("&", string.Empty), SvgImages.Navigation, DockingStyle.Left, new System.Drawing.Size(300, 800));
		}

		/// <summary>
		/// Creates and initializes the layouts tree the same way as the navigation tree, then docks
		/// it on the right with the caption's "&amp;" removed.
		/// </summary>
		private void CreateLayoutsDockPanel() {
			if (m_LayoutsViewsControl == null) {
				m_LayoutsViewsControl = new LayoutsViewsControl();
			}
			if (!m_LayoutsViewsControl.IsInitialized) {
				m_LayoutsViewsControl.InitializeTree();
			}
			AddOrActivateDockPanel(GUID_LAYOUTSVIEWS_WINDOW, m_LayoutsViewsControl, CloudAdminConsole.Properties.Resources.Command_LayoutsViews.Replace("&", string.Empty), CloudAdminConsole.Properties.Resources.columntotalsposition, DockingStyle.Right, new System.Drawing.Size(300, 800));
		}

		/// <summary>
		/// bNoPanelExists is worked out before any activation. It is true when the find panel is
		/// missing, not visible, or neither a tab nor floating. Only in that case is the saved
		/// FindWindow screen position and size applied afterwards, so a panel that is already shown
		/// stays where the user left it.
		/// </summary>
		private void CreateFindItemsDockPanel(DevExpress.XtraBars.Docking.DockingStyle style) {
			bool bNoPanelExists = false;
			if (dockPanelFind == null || dockPanelFind.Visibility != DockVisibility.Visible || (!dockPanelFind.IsMdiDocument && dockPanelFind.FloatForm == null)) {
				bNoPanelExists = true;
			}
			// When the panel is already visible it is only brought forward and the search field
			// gets focus. Nothing is rebuilt.
			if (CheckDockPanelExists(dockPanelFind, m_FindControl)) {
				m_FindControl.FocusSearchField();
				return;
			}
			// The find control searches the navigation tree. On its first creation the navigation
			// control is loaded and its TreeList is handed over, so the two share one tree.
			if (m_FindControl == null) {
				m_FindControl = new FindControl();
				LoadCoreNavigationControl();
				m_FindControl.TreeList = m_NavigationControl.TreeList;
			}
			// The find window is always opened as a tabbed document.
			dockPanelFind = AddOrActivateDockPanelDocument(GUID_FIND_WINDOW, m_FindControl, CloudAdminConsole.Properties.Resources.FindDialog_Title, CloudAdminConsole.Properties.Resources.Action_Search, new Size(800, 600));
			m_FindControl.FocusSearchField();
			if (bNoPanelExists) {
				CloudAdminCommon.Helper.WindowsFormPropertiesHelper.SetDockPanelScreenAndSize(dockPanelFind, ProfileAccessor.Profile.FindWindow);
			}
		}

		/// <summary>
		/// Uses the same guard as the find panel. bNoPanelExists is recorded before
		/// CheckDockPanelExists can bring an existing panel forward.
		/// </summary>
		private void CreateQuickConnectDockPanel() {
			bool bNoPanelExists = false;
			if (dockPanelQuickConnect == null || dockPanelQuickConnect.Visibility != DockVisibility.Visible || (!dockPanelQuickConnect.IsMdiDocument && dockPanelQuickConnect.FloatForm == null)) {
				bNoPanelExists = true;
			}
			if (CheckDockPanelExists(dockPanelQuickConnect, m_QuickConnectControl)) {
				return;
			}
			if (m_QuickConnectControl == null) {
				m_QuickConnectControl = new QuickConnectControl();
			}
			System.Drawing.Size sizeToSet;
			// Uses the last saved width and height when the profile has a QuickConnectWindow
			// record. Otherwise it falls back to 400x300.
			if (ProfileAccessor.Profile.QuickConnectWindow != null) {
				sizeToSet = new System.Drawing.Size(ProfileAccessor.Profile.QuickConnectWindow.LastWidth, ProfileAccessor.Profile.QuickConnectWindow.LastHeight);
			} else {
				sizeToSet = new System.Drawing.Size(400, 300);
			}
			dockPanelQuickConnect = AddOrActivateDockPanel(GUID_QUICKCONNECT_WINDOW, m_QuickConnectControl, CloudAdminConsole.Properties.Resources.Command_QuickConnect.Replace("&", string.Empty), CloudAdminConsole.Properties.Resources.QuickConnect, DockingStyle.Float, sizeToSet);
			// The saved screen position and size are applied only when the panel had to be shown
			// fresh, never to one already visible.
			if (bNoPanelExists) {
				CloudAdminCommon.Helper.WindowsFormPropertiesHelper.SetDockPanelScreenAndSize(dockPanelQuickConnect, ProfileAccessor.Profile.QuickConnectWindow);
			}
		}
		private void barButtonItemNavigation_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			CreateNavigationDockPanel();
		}

		private void barButtonItemLayoutsViews_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			CreateLayoutsDockPanel();
		}

		private void barButtonItemQuickConnect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			CreateQuickConnectDockPanel();
		}

		private void barButtonItemFind_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			CreateFindItemsDockPanel(DevExpress.XtraBars.Docking.DockingStyle.Fill);
		}
		/// <summary>
		/// Returns true only when the panel is not null, visible and not disposed, and the control
		/// is not null. A floating panel brings its FloatForm to the front, while a tabbed or
		/// docked panel is brought forward and shown. Callers read false as a signal to build or
		/// re-add the panel.
		/// </summary>
		public bool CheckDockPanelExists(DevExpress.XtraBars.Docking.DockPanel panel, System.Windows.Forms.Control ctrl) {
			if (panel != null && panel.Visible && !panel.IsDisposed && ctrl != null) {
				if (panel.IsMdiDocument == false && panel.FloatForm != null) {
					panel.FloatForm.BringToFront();
				} else {
					panel.BringToFront();
					panel.Show();
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Looks the panel up by id in dockManager1. If the panel already holds this exact control
		/// instance, it is only brought forward or shown. Otherwise the method reuses a panel with
		/// that id, or adds one with the given style, and then sets its ID, caption, float size and
		/// 16x16 SVG icon and fills it with the control.
		/// </summary>
		public DevExpress.XtraBars.Docking.DockPanel AddOrActivateDockPanel(Guid id, System.Windows.Forms.Control ctrl, string title, DevExpress.Utils.Svg.SvgImage image, DevExpress.XtraBars.Docking.DockingStyle style, System.Drawing.Size floatSize) {
			DevExpress.XtraBars.Docking.DockPanel dockPanel = CloudAdminCommon.Helper.DockHelper.GetDockPanelById(dockManager1, id);

			// Contains compares the instance. A panel that has the id but holds a different
			// control, or none, goes to the setup branch and gets ctrl added.
			if (dockPanel != null && dockPanel.Controls.Contains(ctrl)) {
				if (dockPanel.IsMdiDocument == false) {
					dockPanel.BringToFront();
					return dockPanel;
				} else {
					dockPanel.Show();
					return dockPanel;
				}
			} else {
				if (dockPanel == null) {
					dockPanel = dockManager1.AddPanel(style);
				}
				dockPanel.ID = id;
				dockPanel.Text = title;
				dockPanel.FloatSize = floatSize;
				dockPanel.ImageOptions.SvgImage = image;
				dockPanel.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
				if (ctrl != null) {
					ctrl.Dock = System.Windows.Forms.DockStyle.Fill;
					dockPanel.Controls.Add(ctrl);
				}
				dockPanel.Focus();
				dockPanel.Show();
				// After Show, a panel in auto-hide mode is collapsed back to its side tab at once
				// instead of staying slid out.
				if (dockPanel.Visibility == DockVisibility.AutoHide) {
					dockPanel.HideImmediately();
				}
				return dockPanel;
			}
		}

		/// <summary>
		/// This is the tab path. A document in tabbedView1 with this id and a first control is
		/// simply activated and its panel returned. Otherwise the method falls back to the panel
		/// lookup, sets up the panel like AddOrActivateDockPanel, and turns a non-document panel
		/// into a tab.
		/// </summary>
		private DockPanel AddOrActivateDockPanelDocument(Guid id, System.Windows.Forms.Control ctrl, string title, DevExpress.Utils.Svg.SvgImage image, System.Drawing.Size floatSize) {
			BaseDocument foundDocument = CloudAdminCommon.Helper.DockHelper.GetBaseDocumentById(tabbedView1, id);
			if (foundDocument != null && CloudAdminCommon.Helper.DockHelper.GetFirstControlOfDocument(foundDocument) != null) {
				tabbedView1.ActivateDocument(foundDocument.Control);
				return CloudAdminCommon.Helper.DockHelper.GetDockPanelOfDocument(foundDocument);
			}
			DockPanel dockPanel = CloudAdminCommon.Helper.DockHelper.GetDockPanelById(dockManager1, id);
			if (dockPanel != null && dockPanel.Controls != null && dockPanel.Controls.Contains(ctrl)) {
				dockPanel.Show();
				return dockPanel;
			} else {
				if (dockPanel == null) {
					// A new panel starts floating. It becomes an MDI tab only in the branch below.
					dockPanel = dockManager1.AddPanel(DockingStyle.Float);
				}
				dockPanel.ID = id;
				dockPanel.Text = title;
				dockPanel.FloatSize = floatSize;
				dockPanel.ImageOptions.SvgImage = image;
				dockPanel.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
				if (ctrl != null) {
					ctrl.Dock = DockStyle.Fill;
					dockPanel.Controls.Add(ctrl);
				}
				// While m_RestoreActionActive is set, the panel is not converted to a document.
				// m_ImageForNewTab holds the icon only for the length of the DockAsMdiDocument
				// call and is cleared right after, so it applies to this conversion alone.
				if (dockPanel.IsMdiDocument == false && m_RestoreActionActive == false) {
					m_ImageForNewTab = image;
					dockPanel.DockAsMdiDocument();
					m_ImageForNewTab = null;
				} else {
					// When no conversion happens, the icon is copied onto the tabbed document, if
					// one was found earlier.
					if (foundDocument != null) {
						foundDocument.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
						foundDocument.ImageOptions.SvgImage = image;
					}
				}
				dockPanel.Show();
				return dockPanel;
			}
		}

		/// <summary>
		/// The log commands each open their panel as a tab, through the Fill style.
		/// </summary>
		private void barButtonItemErrorLog_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			CreateErrorLogDockPanel(DockingStyle.Fill);
		}

		private void barButtonItemChangeLog_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			CreateChangeLogDockPanel(DockingStyle.Fill);
		}

		private void barButtonItemConnectionHistory_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			CreateHistoryLogDockPanel(DockingStyle.Fill);
		}

		private void barButtonItemSecurityLog_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			CreateSecurityLogDockPanel(DockingStyle.Fill);
		}
		private void barButtonItemMessages_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			CreateMessagesDockPanel(DockingStyle.Fill);
		}

		private void barButtonItemLogbook_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			CreateLogbookDockPanel(DockingStyle.Fill);
		}

		private void barButtonItemObjectDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			CreateObjectDetailsDockPanel(DockingStyle.Fill);
		}

		/// <summary>
		/// Both overview buttons, like the object details button, open the same details panel.
		/// </summary>
		private void barButtonItemObjectOverview_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			CreateObjectDetailsDockPanel(DockingStyle.Fill);
		}
		private void barButtonItemObjectOverview2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			CreateObjectDetailsDockPanel(DockingStyle.Fill);
		}

		private void barButtonItemComponentsCheck_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			CreateComponentsCheckDockPanel(DockingStyle.Fill);
		}

		private void barButtonItemDataOptimizer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// The dialog is modal and is disposed by the using block once it closes.
			using (DataOptimizerDialog dlg = new DataOptimizerDialog(false)) {
				dlg.ShowDialog();
			}
		}

		private void barButtonItemSettings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {

			// The settings item gets the Settings node type, an empty parent id and the localized
			// caption before it is passed to the properties dialog.
			BaseItem sett = CloudAdminCommon.Access.DataAccessor.GlobalSettingsBaseItem;
			sett.NodeTypeId = NodeTypeIds.Settings;
			sett.ParentItemId = Guid.Empty;
			sett.Text = CloudAdminConsole.Properties.Resources.Settings;

			using (CustomPropertiesDialog dialog = new CustomPropertiesDialog(sett, null, true)) {
				dialog.ShowDialog();
			}
		}

		private void barButtonItemDefaultConnProps_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CustomPropertiesDialog dialog = new CustomPropertiesDialog(GlobalIds.ID_DEFAULT_CONNECTION)) {
				dialog.ShowDialog(this);
			}
		}

		private void barButtonItemResetLayout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// After confirmation, the saved dock and bar layout strings are emptied and the
			// settings object is written back through the setter. m_SaveLayoutData is turned off
			// before the app restarts.
			if (XtraMessageBox.Show(this, CloudAdminConsole.Properties.Resources.ResetLayoutDetails, "Rocket Remote Desktop 2025 (ARM64)", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes) {
				InternalSettings settings = ConfigDataAccessor.InternalSettings;
				settings.DockLayout = string.Empty;
				settings.BarLayout = string.Empty;
				ConfigDataAccessor.InternalSettings = settings;
				m_SaveLayoutData = false;
				RestartApp();
			}
		}

		private void barButtonItemResetGridAndFilter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (XtraMessageBox.Show(this, CloudAdminConsole.Properties.Resources.ResetGridAndFilterDetails, "Rocket Remote Desktop 2025 (ARM64)", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes) {
				// Clears all saved grid and filter layouts, writes the empty list back, and sets
				// LayoutSaveHelper.DoNotSave before restarting.
				List<LayoutControlData> settings = ConfigDataAccessor.LayoutControlSettings;
				settings.Clear();
				ConfigDataAccessor.LayoutControlSettings = settings;
				LayoutSaveHelper.DoNotSave = true;
				RestartApp();
			}
		}

		private void barButtonItemResetQCHistory_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Clears the stored quick connect history. An open quick connect control is reset as
			// well, so no restart is needed.
			if (XtraMessageBox.Show(this, CloudAdminConsole.Properties.Resources.ResetQuickConnectDetails, "Rocket Remote Desktop 2025 (ARM64)", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes) {
				InternalSettings settings = ConfigDataAccessor.InternalSettings;
				settings.QuickConnectItems.Clear();
				ConfigDataAccessor.InternalSettings = settings;
				if (m_QuickConnectControl != null) {
					m_QuickConnectControl.ResetHistory();
				}
			}
		}

		private void barButtonItemResetLastUsedCreds_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Only the stored list of last used credentials is cleared and written back. No open
			// control is updated.
			if (XtraMessageBox.Show(this, CloudAdminConsole.Properties.Resources.ResetLastUsedCreds, "Rocket Remote Desktop 2025 (ARM64)", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes) {
				InternalSettings settings = ConfigDataAccessor.InternalSettings;
				settings.LastUsedCredsItems.Clear();
				ConfigDataAccessor.InternalSettings = settings;
			}
		}

		private void barButtonItemViewHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			HelpFileCaller.OpenHelpFile();
		}

		private void barButtonItemSupportForum_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			StartProcess.StartUrlProcess(CloudAdminConsole.Properties.Resources.SupportForumUrl);
		}
		private void barButtonItemOrderLicense_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ConnectionManagerAccessor.ConnectionManager.OpenUrlInTab(CloudAdminConsole.Properties.Resources.OrderLicenseUrl, CloudAdminConsole.Properties.Resources.OrderLicenseTitle);
		}
		private void barButtonItemCheckForUpdates_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			UpdateChecker updatecheck = new UpdateChecker(this);
			updatecheck.CheckUpdate();
		}

		private void barButtonItemReleaseNotes_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			CreateReleaseNotesDockPanel(DockingStyle.Fill);
		}

		private void barButtonItemAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (DialogInfoAbout dlg = new DialogInfoAbout()) {
				dlg.ShowDialog();
			}
		}

		private void barButtonItemUserAccounts_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (UsersAdministrationDialog dlg = new UsersAdministrationDialog()) {
				dlg.ShowDialog();
			}
		}

		private void barButtonItemAssignedSecurityGroups_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Builds a comma-separated list of group names. Ids whose group lookup returns null
			// are skipped, and a separator is added only after a name is already present. For
			// example, groups A and B plus one id that fails to resolve give "A, B". With no
			// groups the message shows only the details text.
			string groupnames = string.Empty;
			if (CloudAdminCommon.Access.DataAccessor.AssignedGroups != null) {
				foreach (Guid id in CloudAdminCommon.Access.DataAccessor.AssignedGroups) {
					SecurityGroup sg = CloudAdminCommon.Access.DataAccessor.SecurityGroupGet(id);
					if (sg != null) {
						if (!string.IsNullOrEmpty(groupnames)) {
							groupnames += ", ";
						}
						groupnames += sg.Groupname;
					}
				}
			}
			XtraMessageBox.Show(this, CloudAdminConsole.Properties.Resources.AssignedSecurityGroupsDetails + Environment.NewLine + Environment.NewLine + groupnames, CloudAdminConsole.Properties.Resources.AssignedSecurityGroupsHeader, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
		}

		private void barButtonItemSecurityGroups_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (SecurityGroupsAdministration dlg = new SecurityGroupsAdministration()) {
				dlg.ShowDialog();
			}
		}

		/// <summary>
		/// Each protection-mode item calls ChangeProtectionMode only when the current environment
		/// is not already in that mode, so clicking the active mode does nothing.
		/// </summary>
		private void barCheckItemProtectionModeEnvironmentPwd_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection != EnvironmentProtectionTypes.EnvironmentPassword) {
				ChangeProtectionMode(EnvironmentProtectionTypes.EnvironmentPassword);
			}
		}
		private void barCheckItemProtectionModeWindowsAccount_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection != EnvironmentProtectionTypes.WindowsAccount) {
				ChangeProtectionMode(EnvironmentProtectionTypes.WindowsAccount);
			}
		}
		private void barCheckItemProtectionModeUsernamePwd_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection != EnvironmentProtectionTypes.UsernamePassword) {
				ChangeProtectionMode(EnvironmentProtectionTypes.UsernamePassword);
			}
		}
		private void barCheckItemProtectionModeStandardPwd_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection != EnvironmentProtectionTypes.StandardPassword) {
				ChangeProtectionMode(EnvironmentProtectionTypes.StandardPassword);
			}
		}

		private void barButtonItemOffline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// The button's caption decides the direction. While it reads the switch-to-offline
			// command, confirmation switches data access offline and refreshes the trees.
			// Otherwise the same button opens the reconnect configuration.
			if (barButtonItemOffline.Caption == CloudAdminConsole.Properties.Resources.Command_SwitchToOffline) {
				if (XtraMessageBox.Show(this, CloudAdminConsole.Properties.Resources.OfflineMode_SwitchToOffline, ProgramName.Fullname, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes) {
					DataAccessor.SwitchToOffline();
					RefreshTreeLists(true);
				}
			} else {
				ConfigureOfflineReconnect();
			}
		}
		private void barButtonItemConfigureReconnect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ConfigureOfflineReconnect();
		}

		/// <summary>
		/// The reconnect timer is stopped while the dialog is open. It is restarted with the chosen
		/// interval only when the dialog returns Yes, and any other result leaves it stopped.
		/// </summary>
		private void ConfigureOfflineReconnect() {
			if (timeOfflineReconnect.Enabled) {
				timeOfflineReconnect.Stop();
			}
			using (OfflineReconnectDialog dlg = new OfflineReconnectDialog()) {
				if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Yes) {
					timeOfflineReconnect.Enabled = true;
					timeOfflineReconnect.Interval = dlg.ReconnectInterval;
					timeOfflineReconnect.Start();
				}
			}
		}
		/// <summary>
		/// Takes MenuStates from the current navigation tree, or a default TreeListNodeMenuState
		/// when there is none, and copies its enable, caption and visibility flags onto the toolbar
		/// buttons.
		/// </summary>
		public void TreeSelectionChanged() {
			IXtraTreeBaseControl xtrabaseControl = GetCurrentNavigationTree();
			TreeListNodeMenuState menustate = null;
			if (xtrabaseControl == null) {
				menustate = new TreeListNodeMenuState();
			} else {
				menustate = xtrabaseControl.MenuStates;
			}
			barButtonItemRemove.Enabled = menustate.DeleteEnabled;
			barButtonItemRemove.Caption = menustate.DeleteCaption;
			barButtonItemRename.Enabled = menustate.RenameEnabled;
			barButtonItemCopy.Enabled = menustate.CopyEnabled;
			barButtonItemCut.Enabled = menustate.CutEnabled;
			barButtonItemPaste.Enabled = menustate.PasteEnabled;
			barButtonItemProperties.Enabled = menustate.PropertiesEnabled;
			barButtonItemMultiEditChilds.Enabled = menustate.MultiEditEnabled;
			barButtonItemMultiEditChilds.Visibility = menustate.MultiEditVisible ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
			barButtonItemMoveUp.Enabled = menustate.MoveUpEnabled;
			barButtonItemMoveDown.Enabled = menustate.MoveDownEnabled;

			barButtonItemNew.Enabled = menustate.NewEnabled;
			// The dynamically added New entries are the ones whose item Tag is an INodeType. They
			// are collected before ItemLinks is cleared, then unhooked from MenuItem_ItemClick,
			// removed from barManager1 and disposed, so repeated calls don't pile up items or
			// handlers.
			List<BarItem> oldNewItems = new List<BarItem>();
			foreach (BarItemLink link in barButtonItemNew.ItemLinks) {
				if (link.Item != null && link.Item.Tag is INodeType) {
					oldNewItems.Add(link.Item);
				}
			}
			barButtonItemNew.ItemLinks.Clear();
			foreach (BarItem oldItem in oldNewItems) {
				oldItem.ItemClick -= MenuItem_ItemClick;
				barManager1.Items.Remove(oldItem);
				oldItem.Dispose();
			}
			// Synced items get no New entries. Each possible type becomes a button tagged with its
			// INodeType, and that tag is how the cleanup above recognizes these buttons on the
			// next call.
			if (menustate.IsSyncedItem == false && menustate.PossibleNewTypes != null) {
				foreach (Guid guid in menustate.PossibleNewTypes) {
					INodeType nodeType = NodeTypesAccessor.GetNodeType(guid);
					BarButtonItem menuItem = new BarButtonItem(barManager1, nodeType.Text);
					menuItem.ImageOptions.SvgImage = ImagesAccessor.GetSvgImage(nodeType.ImageId);
					menuItem.Tag = nodeType;
					menuItem.Name = "barButtonItemNew" + nodeType.Text;
					menuItem.Visibility = BarItemVisibility.OnlyInRuntime;
					menuItem.ItemClick += new ItemClickEventHandler(MenuItem_ItemClick);
					barButtonItemNew.AddItem(menuItem);
				}
			}
			// The details panel follows the tree through menustate.CurrentItemId, including when
			// the default menu state is in use.
			if (m_ObjectDetailsControl != null) {
				m_ObjectDetailsControl.SetCurrentItem(DataAccessor.BaseItemGet(menustate.CurrentItemId));
			}
		}
	}
}
