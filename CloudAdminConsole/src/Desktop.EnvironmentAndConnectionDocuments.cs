using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using DevExpress.XtraBars;
using DevExpress.XtraBars.ToolbarForm;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics;
using Microsoft.VisualBasic;

using CloudAdminResources;
using CommonUIHelper;
using CloudAdminCommon;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Security;
using FilterSettings = CloudAdminCommon.DataObjects.FilterSettings;
using ConnectionPlace = CloudAdminAPI.DataObjects.ConnectionPlace;
using CloudAdminCommon.Interfaces;
using CloudAdminAPI.User;
using CloudAdminUI;
using CloudAdminUI.Dialogs;
using CloudAdminUI.DockControls;

using CloudAdminCommon.Helper;
using CloudAdminConsole.Properties;
using Resources = CloudAdminConsole.Properties.Resources;
using CloudAdminDataAccess;

using CommonHelper;



namespace CloudAdminConsole
{
    public partial class Desktop : ToolbarForm, IConnectionPanel, CloudAdminAPI.Interfaces.IDesktop
	{
		#region --- Close current environment ---
		private bool CloseCurrentEnvironment()
		{
			if (ConfigDataAccessor.ActiveLogging)
			{
				TraceHelper.LogTraceEntry("CloseCurrentEnvironment - Start");
			}
			if (CurrentEnvironmentLoaded == false)
				return true;

			this.Cursor = Cursors.WaitCursor;

			//first save changes made in offline
			if (DataAccessor.Offline)
			{
				DataAccessor.SaveOfflineChanges();
				if (ConfigDataAccessor.ActiveLogging)
				{
					TraceHelper.LogTraceEntry("CloseCurrentEnvironment - After Save Offline Changes");
				}
			}

			//CLOSING THE ENVIRONMENT
			bool returnValue = true;
			DataAccessor.StartTransaction();
			try
			{
				//================INTERNAL SETTINGS SAVING===================================
				InternalSettings internalSettings = ConfigDataAccessor.InternalSettings;
				if (m_SaveLayoutData)
				{
					internalSettings.BarLayout = SaveBarLayoutToXml();
					if (m_NavigationControl != null)
					{
						internalSettings.ExpandedNodes = m_NavigationControl.GetExpandedNodeIds();
						internalSettings.LastSelectedNode = m_NavigationControl.GetFocusedNodeId();
					}
					if (m_LayoutsViewsControl != null)
					{
						internalSettings.ExpandedLayoutViewNodes = m_LayoutsViewsControl.GetExpandedNodeIds();
						internalSettings.LastSelectedLayoutViewNode = m_LayoutsViewsControl.GetFocusedNodeId();
					}
				}

                //disable timers, so no more live actions are performed
                if (timerRotateWindows.Enabled)
					timerRotateWindows.Stop();
				if (m_RefreshTimer.Enabled)
					m_RefreshTimer.Stop();
                if (m_RefreshLockStatusTimer.Enabled)
                    m_RefreshLockStatusTimer.Stop();


				internalSettings.RestoreConnections = new List<CloudAdminAPI.DataObjects.ConnStateParams>();


				//close open connections
				if (ConfigDataAccessor.ActiveLogging)
				{
					TraceHelper.LogTraceEntry("CloseCurrentEnvironment - Before disconnecting sessions");
				}
				if (ConnectionManagerAccessor.ConnectionManager.HasOpenedConnection(true))
				{
                    if (ConfigDataAccessor.ConnectionSettings.AutoDisconnectWhenProgramEnds || XtraMessageBox.Show(this, Resources.MessageBox_Exit_Warning, "Corvid Remote Desktop 2025 (ARM64)", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						if (ConfigDataAccessor.ConnectionSettings.RestoreSessionsOnStart)
						{
							internalSettings.RestoreConnections = ConnectionManagerAccessor.ConnectionManager.GetRestoreConnectionExtAppOptions();
						}

						//this disconnects all connection; all with control, without control and external applications
						ConnectionManagerAccessor.ConnectionManager.DisconnectAll(false);
					}
					else
					{
						returnValue = false;
					}
				}
				if (ConfigDataAccessor.ActiveLogging)
				{
					TraceHelper.LogTraceEntry("CloseCurrentEnvironment - After disconnecting sessions");
				}
			
				ConfigDataAccessor.InternalSettings = internalSettings;
			}
			catch (Exception ex)
			{
#if DEBUG
				var stackTrace = new StackTrace(new StackFrame(0, true));
				Debug.Print($"{stackTrace.GetFrame(0).GetFileLineNumber()} - {ex.Message}");
#endif
			}

			if (ConfigDataAccessor.ActiveLogging)
			{
				TraceHelper.LogTraceEntry("CloseCurrentEnvironment - Before closing existing DockControls");
			}

			if (returnValue)
			{
				try
				{
					if (dockManager1.Panels != null)
					{
						//first close all delegated windows
						foreach (DockPanel panel in dockManager1.Panels)
						{
							if (panel.ActiveControl is IDockControlClose)
							{
								((IDockControlClose)panel.ActiveControl).DockControlClosing();
							}
							else
							{
								//close document
								if (panel.ActiveControl != null && panel.ActiveControl is IDockControlClose)
								{
									((IDockControlClose)panel.ActiveControl).DockControlClosing();
									continue;
								}

								//... special cases
								if (panel.ActiveControl != null && panel.ActiveControl.Controls.Count > 0 && panel.ActiveControl.Controls[0] is IDockControlClose)
								{
									((IDockControlClose)panel.ActiveControl.Controls[0]).DockControlClosing();
									continue;
								}

								//... special cases
								if (panel.Controls != null && panel.Controls.Count > 0 && panel.Controls[0].Controls != null &&
									panel.Controls[0].Controls.Count > 0 && panel.Controls[0].Controls[0] is IDockControlClose)
								{
									((IDockControlClose)panel.Controls[0].Controls[0]).DockControlClosing();
								}
							}
						}

					}
				}
				catch (Exception ex)
				{
#if DEBUG
					var stackTrace = new StackTrace(new StackFrame(0, true));
					Debug.Print($"{stackTrace.GetFrame(0).GetFileLineNumber()} - {ex.Message}");
#endif
				}
			}

			if (ConfigDataAccessor.ActiveLogging)
			{
				TraceHelper.LogTraceEntry("CloseCurrentEnvironment - After closing existing DockControls");
			}

			DataAccessor.EndTransaction(true);

			if (returnValue)
			{
				if (ConfigDataAccessor.LogSettings.ActivateSecurityLog)
					DataAccessor.AddSecurityLogItem(vCCUser.GetUserIdentity().FullName, false, true);

				CurrentEnvironmentLoaded = false;

				if (m_SaveLayoutData == false)
				{
					ProfileAccessor.Profile.QuickConnectWindow = null;
					ProfileAccessor.Profile.FindWindow = null;
				}
				ProfileAccessor.Profile.SkinName = this.GetActiveLookAndFeel().ActiveSkinName;
				ProfileAccessor.Profile.SkinPalette = this.GetActiveLookAndFeel().ActiveSvgPaletteName;
				if (DataAccessor.Offline)
					ProfileAccessor.Profile.OfflineExit = true;
				ProfileAccessor.SaveProfile();
				if (ConfigDataAccessor.ActiveLogging)
				{
					TraceHelper.LogTraceEntry("CloseCurrentEnvironment - Before plugin exit");
				}
				PlugInAccessor.Exit();
				if (ConfigDataAccessor.ActiveLogging)
				{
					TraceHelper.LogTraceEntry("CloseCurrentEnvironment - After plugin exit");
				}
			}

			this.Cursor = Cursors.Default;
			return returnValue;
		}

		#endregion



		#region --- Offline/Online switch ---
		public void SwitchOfflineMode(bool offline)
		{
			this.Cursor = Cursors.WaitCursor;

			barButtonItemConfigureReconnect.Visibility = offline ? BarItemVisibility.Always : BarItemVisibility.Never;

			barButtonItemAssignedSecurityGroups.Enabled = !offline;
			barButtonItemUserAccounts.Enabled = !offline && DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.UserAccountsAdmin);
			barButtonItemSecurityGroups.Enabled = !offline && DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.SecurityGroupsAdmin) && ConfigDataAccessor.PermissionsSettings.ActivatePermissions;

			if (offline)
			{
				barButtonItemOffline.Caption = Resources.Command_SwitchToOnline;
				barButtonItemOffline.Enabled = true;
				barButtonItemEnvUserAccount.Enabled = false;
				barButtonItemImport.Enabled = false;

				m_OldStatusBarBackColor = barStatus.Appearance.BackColor;
				barStatus.Appearance.BackColor = Color.Red;
				barStatus.BarAppearance.Hovered.BackColor = Color.Red;
				barStatus.BarAppearance.Pressed.BackColor = Color.Red;

				barSubItemOffline.Visibility = BarItemVisibility.OnlyInRuntime;
                barSubItemOffline.ItemAppearance.Hovered.BackColor = Color.DarkRed;
			}
			else
			{
				barSubItemOffline.Visibility = BarItemVisibility.Never;
				barButtonItemOffline.Caption = Resources.Command_SwitchToOffline;
				barStatus.Appearance.BackColor = m_OldStatusBarBackColor;
				barStatus.BarAppearance.Hovered.BackColor = m_OldStatusBarBackColor;
				barStatus.BarAppearance.Pressed.BackColor = m_OldStatusBarBackColor;

				SetGlobalSecurity();

				//Save offline changes to database
				DataAccessor.SaveOfflineChanges();

				RefreshTreeLists();

				//ask for syncronizing
				if (DataAccessor.OfflineChangesExists())
				{
					using (OfflineSync frmOfflineSync = new OfflineSync())
					{
						if (frmOfflineSync.ShowDialog() == DialogResult.OK)
						{
							//Clears all cache
							DataAccessor.ClearCache();
							//activates the cache (caching data from database)
							DataAccessor.CacheActive = false;
							DataAccessor.StartUpCache = true;
							bool ActivatePermissions = ConfigDataAccessor.PermissionsSettings.ActivatePermissions;
							DataAccessor.StartUpCache = false;
							DataAccessor.CacheActive = true;
							if (ActivatePermissions)
							{
								DataAccessor.SecurityGroupGetAll();
								DataAccessor.SecurityAssignmentsGetAll();
							}

							RefreshTreeLists();
						}
					}
				}
			}

			this.Cursor = Cursors.Default;
		}
		#endregion

		public void RefreshTreeLists(bool setFocusOnNav = true)
		{
			if (DataAccessor.CheckDatabaseAvailability())
			{
				CloudAdminAPI.Access.ApiSettings.ExtendedSortIpInTreeNodeName = ConfigDataAccessor.FilterSettings.SortIpInTree;
				if (m_NavigationControl != null)
					m_NavigationControl.RefreshData(true, setFocusOnNav);
				if (m_LayoutsViewsControl != null)
					m_LayoutsViewsControl.RefreshData(true, false);
			}
		}

		private void SetProtectionModeButtons()
		{
			m_SetProtectionModeButtonsByCode = true;

			CloudAdminAPI.DataObjects.EnvironmentProtectionTypes currProtType = CloudAdminCommon.Access.EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection;
			barCheckItemProtectionModeEnvironmentPwd.Checked = currProtType == CloudAdminAPI.DataObjects.EnvironmentProtectionTypes.EnvironmentPassword;
			barCheckItemProtectionModeWindowsAccount.Checked = currProtType == CloudAdminAPI.DataObjects.EnvironmentProtectionTypes.WindowsAccount;
			barCheckItemProtectionModeUsernamePwd.Checked = currProtType == CloudAdminAPI.DataObjects.EnvironmentProtectionTypes.UsernamePassword;
			barCheckItemProtectionModeStandardPwd.Checked = currProtType == CloudAdminAPI.DataObjects.EnvironmentProtectionTypes.StandardPassword;

			m_SetProtectionModeButtonsByCode = false;
		}

		#region --- timerRotateWindows_Tick ---
		private void timerRotateWindows_Tick(object sender, EventArgs e)
		{
			DockPanel ActivePanel = dockManager1.ActivePanel;
			BaseDocument activeDocument = tabbedView1.ActiveDocument;
			if (ActivePanel == null && activeDocument != null)
				ActivePanel = DockHelper.GetDockPanelOfDocument(activeDocument);
			ReadOnlyPanelCollection panels = dockManager1.Panels;
			if (panels.Count > 0)
			{
				for (int i = panels.Count - 1; i >= 0; i--)
				{
					if (panels[i] == ActivePanel)
					{
						//found panel, check previous panel, if it's visible
						int index = i;
						bool previousPanelFound = false;
						DockPanel previousPanel = null;
						do
						{
							index--;
							if (index < 0)
								index = panels.Count - 1;
							if (index == i) //break if whole loop in
								break;
							previousPanel = panels[index];
							if (previousPanel.Visible == true && STANDARD_WINDOWS_GUID.Contains(previousPanel.ID) == false)
								previousPanelFound = true;
						}
						while (previousPanelFound == false);

						//show previous panel
						if (previousPanelFound == true && index != i)
						{
							if (m_RotateWindowsOnce == true)
							{
								m_FirstRotateWindow = previousPanel;
								m_RotateWindowsOnce = false;
							}
							else if (m_FirstRotateWindow == previousPanel) //round trip -> stop
							{
								timerRotateWindows.Stop();
								m_FirstRotateWindow = null;
								m_IgnoreClickOnTabSelectTreeView = false;
								GotoOverview();
								return;
							}
							previousPanel.Show();
							return;
						}
					}
				}
			}
		}
		#endregion
		#region --- WndProc ---
		protected override void WndProc(ref Message m)
		{

			if (m.Msg == CloudAdminCommon.NativeMethod.WM_DEVICECHANGE)
			{
				foreach (var connDoc in ConnectionManagerAccessor.ConnectionManager.ConnectionDocuments)
				{
					if (connDoc.ClientControl is IClientControlHandleWindowMessages)
					{
						((IClientControlHandleWindowMessages)connDoc.ClientControl).HandleWindowMessages(ref m);
					}
				}
            }
 			base.WndProc(ref m);
		}
		#endregion


		public void RefreshQuickConnect()
		{
			if (m_QuickConnectControl != null)
				m_QuickConnectControl.LoadData();
		}

        private DevExpress.Utils.Svg.SvgImage GetConnectionImage(ConnectionParameter connectionParams)
        {
            if (connectionParams.BaseItem.ItemId == ConnectionManager.ID_FOR_INTERNAL_WEBLINKS) { return SvgImages.Protocol_Http; }
            if (connectionParams.BaseItem.ItemId == ConnectionManager.ID_FOR_INTERNAL_HELPLINKS) { return SvgImages.Help; }
            return (ImagesAccessor.GetSvgImage(connectionParams.BaseItem.ImageId));
        }

        private void SetCustomTabColor(CustomDockPanel dockPanel, ConnectionParameter connectionParams)
		{
			if (ConfigDataAccessor.LayoutSettings.ShowColoredTab == true)
			{
				ConnectionControl resultConnectionControl = null;
				List<IConnectionDocument> connectedList = null;
				bool newWindowIsChecked = false;

				Guid parentConnId = Guid.Empty;

				try
				{
					if (connectionParams.SpecialParameters != null)
					{
						newWindowIsChecked = connectionParams.SpecialParameters.ContainsKey("NewWindowOnly");
						if (connectionParams.SpecialParameters.ContainsKey("ParentConnId"))
							parentConnId = new Guid(connectionParams.SpecialParameters["ParentConnId"].ToString());
					}
				}
				catch (Exception ex)
				{
#if DEBUG
					var stackTrace = new StackTrace(new StackFrame(0, true));
					Debug.Print($"{stackTrace.GetFrame(0).GetFileLineNumber()} - {ex.Message}");
#endif
				}


				if ((newWindowIsChecked) && (!parentConnId.Equals(Guid.Empty)))
				{
					// Look for the connection to the parent. This will be the color to apply
					connectedList = ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(parentConnId);
				}
				else
				{
					var objectId = Guid.Empty;
					if ((!objectId.Equals(connectionParams.BaseItem.ItemId) &&
						(!GlobalIds.ID_FOR_QUICKCONNECT.Equals(connectionParams.BaseItem.ItemId))))
					{
						connectedList = ConnectionManagerAccessor.ConnectionManager.GetOpenedConnections(connectionParams.BaseItem.ItemId);
					}
				}

				if ((connectedList != null) && (connectedList.Count > 0))
					resultConnectionControl = (ConnectionControl)connectedList[0];

				Color colorForTab;
				if ((resultConnectionControl != null) && newWindowIsChecked)
				{
					CustomDockPanel panel = resultConnectionControl.DockPanel as CustomDockPanel;
					if (panel != null)
					{
						colorForTab = panel.CustomBackColor;
					}
					else
					{
						colorForTab = resultConnectionControl.DockPanel.BackColor;
					}
				}
				else
				{
					if (connectionParams.DisplayProperties.TabColor.Equals(string.Empty) || (connectionParams.DisplayProperties.TabColor.ToLower().Equals("random")))
					{
						colorForTab = RandomColorGenerator.GetRandomColorFromSet();
					}
					else
					{
						colorForTab = IconGenerator.ColorFromHex(connectionParams.DisplayProperties.TabColor);
					}
				}
				dockPanel.CustomBackColor = colorForTab;
				dockPanel.UseCustomBackColor = true;
			}
		}

		#region --- AddNewConnectionDocument ---
		public IConnectionDocument AddNewConnectionDocument(ConnectionParameter connectionParams)
		{
			return AddNewConnectionDocument(connectionParams, null);
		}

        /// <summary>
        /// Adds a new connection document with the specified connection parameters and dock panel.
        /// </summary>
        /// <param name="connectionParams">The connection parameters.</param>
        /// <param name="dockPanel">The dock panel.</param>
        /// <returns>The connection document.</returns>
        public IConnectionDocument AddNewConnectionDocument(ConnectionParameter connectionParams, DockPanel dockPanel)
		{
			IConnectionDocument connectionDocument;
			if (dockPanel == null)
			{
				dockManager1.BeginUpdate();
				dockPanel = dockManager1.AddPanel(DockingStyle.Float);

				//add new sessions as the left tab
				if ((connectionParams.ConnPlace == ConnectionPlace.Tab) && ConfigDataAccessor.LayoutSettings.AddTabsToLeft)
				{
					if (tabbedView1.DocumentGroups != null && tabbedView1.DocumentGroups.Count > 0)
					{
						tabbedView1.Controller.Dock(dockPanel, tabbedView1.DocumentGroups[0], 0);
					}
				}

				if (connectionParams.BaseItem.Text.Length > ConfigDataAccessor.LayoutSettings.MaxTabTextLength)
				{
					dockPanel.Text = connectionParams.BaseItem.Text.Substring(0, ConfigDataAccessor.LayoutSettings.MaxTabTextLength);
				}
				else
				{
					dockPanel.Text = connectionParams.BaseItem.Text;
				}

				dockPanel.ImageOptions.SvgImageSize = new Size(16, 16);

                dockPanel.ImageOptions.SvgImage = GetConnectionImage(connectionParams);

				dockPanel.FloatSize = new Size(800, 600);

				CustomDockPanel customDockPanel = dockPanel as CustomDockPanel;
				if (customDockPanel != null)
				{
					SetCustomTabColor(customDockPanel, connectionParams);
				}

				if (connectionParams.ConnPlace == ConnectionPlace.Tab)
				{
					m_ImageForNewTab = dockPanel.ImageOptions.SvgImage;
					dockPanel.DockAsMdiDocument(true);
					m_ImageForNewTab = null;
				}
				dockManager1.EndUpdate();
			}
			else
			{
				CustomDockPanel customDockPanel = dockPanel as CustomDockPanel;
				if (customDockPanel != null)
				{
					SetCustomTabColor(customDockPanel, connectionParams);
				}
			}
			dockPanel.Padding = new Padding(0);
			dockPanel.Show();
			dockPanel.Refresh();
			dockPanel.Focus();

            connectionDocument = new ConnectionControl(connectionParams, dockPanel);

            if (!ConnectionManager.ToolbarHeightCalculated)
			{
				ConnectionManager.ToolbarHeightCalculated = true;
				ConnectionManager.CurrentToolbarHeight = 0;
				XtraUserControl ucEmptyContainer = new XtraUserControl { Dock = DockStyle.Fill };
				ucEmptyContainer.BorderStyle = BorderStyle.None;
				dockPanel.ControlContainer.Controls.Add(ucEmptyContainer);

				XtraUserControl ucContainer = new XtraUserControl { Dock = DockStyle.Fill };
				ucContainer.BorderStyle = BorderStyle.None;
				((UserControl)connectionDocument).Controls.Add(ucContainer);

				ConnectionManager.CurrentToolbarHeight = ucEmptyContainer.Height - ucContainer.Height;

				dockPanel.ControlContainer.Controls.Remove(ucEmptyContainer);
			}

			if (connectionParams.ConnPlace != ConnectionPlace.Tab)
			{

                if (dockPanel.FloatForm != null)
					((XtraForm)dockPanel.FloatForm).IconOptions.Assign(dockPanel.ImageOptions);

                if (connectionParams.UseCustomPosition == false)
				{
					XtraUserControl ucContainer = new XtraUserControl { Dock = DockStyle.Fill };
					ucContainer.BorderStyle = BorderStyle.None;
					dockPanel.ControlContainer.Controls.Add(ucContainer);

					int diffX = dockPanel.FloatForm.Width - ucContainer.Width;
					int diffY = dockPanel.FloatForm.Height - ucContainer.Height;

					if ((connectionParams.ConnPlace == ConnectionPlace.Connection && ConfigDataAccessor.LayoutSettings.ToolbarPositionWindow != ToolbarPosition.Hidden) ||
						(connectionParams.ConnPlace == ConnectionPlace.Window &&
						 ConfigDataAccessor.LayoutSettings.ToolbarPositionTab != ToolbarPosition.Hidden))
						diffY += ConnectionManager.CurrentToolbarHeight;

					dockPanel.ControlContainer.Controls.Remove(ucContainer);

					dockPanel.FloatSize = new Size(connectionParams.DisplayProperties.ResolutionX + diffX, connectionParams.DisplayProperties.ResolutionY + diffY);
				}
				else
				{
					dockPanel.FloatSize = new Size(connectionParams.DisplayProperties.ResolutionX, connectionParams.DisplayProperties.ResolutionY);
				}

				SizeAndPositionProperties sizeAndPosition = (SizeAndPositionProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(connectionParams.Properties, typeof(SizeAndPositionProperties));
				Size sizeDockPanel = dockPanel.FloatSize;

				Point location = new Point();
				if ((connectionParams.MonitorId >= 0) && (Screen.AllScreens.Length - 1 >= connectionParams.MonitorId))
				{
					Screen targetScreen = Screen.AllScreens[connectionParams.MonitorId];
					if (connectionParams.UseCustomPosition)
					{
						location = new Point(connectionParams.PositionX, connectionParams.PositionY);

						Size panelSize = new Size(dockPanel.Width, dockPanel.Height);
					}
					else if (sizeAndPosition == null || ConfigDataAccessor.ConnectionSettings.SaveWindowPosition == false)
					{
						location = new Point(targetScreen.WorkingArea.Left, targetScreen.WorkingArea.Top);
					}
					else
					{
						location = new Point(sizeAndPosition.X, sizeAndPosition.Y);
					}
				}
				else
				{
					Size connSize = new Size(connectionParams.DisplayProperties.ResolutionX, connectionParams.DisplayProperties.ResolutionY);
					if (connectionParams.UseCustomPosition)
					{
						location = new Point(connectionParams.PositionX, connectionParams.PositionY);
					}
					else if (sizeAndPosition != null && ConfigDataAccessor.ConnectionSettings.SaveWindowPosition)
					{
						location = new Point(sizeAndPosition.X, sizeAndPosition.Y);
					}
					else
					{
						Screen targetScreen = Screen.FromControl(this);
						location = new Point(targetScreen.WorkingArea.X, targetScreen.WorkingArea.Y);
					}
				}
				dockPanel.FloatLocation = location;
			}
			connectionDocument.DocumentClosing += DocumentClosing;
			connectionDocument.OnConnected += OnConnected;
			return connectionDocument;
		}
		#endregion
	}
}
