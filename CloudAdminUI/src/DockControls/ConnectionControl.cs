/*
 * Hosts one remote session inside a dock panel. It loads the protocol's plugin control, wraps it
 * with a toolbar and a context menu, and passes the client's connect, disconnect, login and
 * fullscreen events on to the delegates set through the IConnectionDocument properties. Button
 * states are recomputed from permissions and the connection item at construction and again after
 * each connect. Fullscreen and span run through the panel's float form, a FullscreenController and
 * a short one-shot timer. Closing goes through a 1 ms thread-pool timer that marshals back to the
 * UI thread, and further timers drive thumbnail refreshes while the document is selected or its
 * float window is active.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using CommonHelper.Helper;
using CommonUIHelper;
using CommonUIHelper.MultiMonitor;
using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Security;
using CloudAdminDataAccess;
using CloudAdminResources;
using CloudAdminUI.Dialogs;
using CloudAdminUI.Helper;
using prileno.vSIT2;

namespace CloudAdminUI.DockControls
{
	public class ConnectionControl : XtraUserControl, IConnectionDocument, IDockControlContextMenu, IDockControlClose
	{
		/// <summary>
		/// The plugin control for the current protocol, set by InitializeClientCtrl. It is used
		/// both as IClientControl and as a child Control. Optional interfaces such as
		/// multi-monitor, span, reconnect, selected and login-completed are tested with a type
		/// check at each use rather than once.
		/// </summary>
		private IClientControl m_clientCtrl;
		private DockPanel m_DockPanel;
		private bool m_FullscreenActive;
		/// <summary>
		/// Becomes true on the first login-completed event from the client and never resets, so
		/// m_OnLoginCompleted subscribers hear about login once per control, even across
		/// reconnects.
		/// </summary>
		private bool m_OnLoginCompletedFirst;
		/// <summary>
		/// m_span and m_onlyWorkArea are written by MakeFullscreenOrSpan and read later by the
		/// fullscreen timer tick. FullscreenWindow and SpanWindow also read m_span to decide
		/// whether a click enters or leaves the current mode.
		/// </summary>
		private bool m_span;
		private bool m_onlyWorkArea;
		private ConnectionParameter m_ConnectionParameter;
		/// <summary>
		/// Held only for the OrgConnectionParameter and UseOrgPropsOnReconnect properties; no
		/// method in this class reads either value itself.
		/// </summary>
		private ConnectionParameter m_OrgConnectionParameter;
		private bool m_UseOrgPropertiesOnReconnect;
		/// <summary>
		/// Stored and returned by the UserName property only; nothing else in this class reads or
		/// sets it.
		/// </summary>
		private string m_UserName;
		private System.Timers.Timer m_CloseTimer;
		private Timer m_ActivateTimer;
		private Timer m_DocumentActivatedTimer;
		/// <summary>
		/// Periodic thumbnail timer. It has no interval until FloatWindow_Activated or
		/// DocumentSelected copy ThumbnailRefreshInterval into it just before starting it.
		/// </summary>
		private Timer m_RefreshThumbnailTimer;
		private Timer m_GoFullscreenTimer;
		private ContextMenuBuilder m_ContextMenu;
		/// <summary>
		/// Null until the first fullscreen or span request. MakeFullscreenOrSpan disposes the
		/// previous instance and builds a new one for the current float form, so only one
		/// controller's bar events stay live.
		/// </summary>
		private FullscreenController m_fsController;
		/// <summary>
		/// Last WindowState seen by FloatWindow_Resize. It starts at the enum default, Normal,
		/// until the first resize event of a float form.
		/// </summary>
		private FormWindowState m_lastFloatWindowState;
		/// <summary>
		/// True exactly while recorder holds a running Recorder. Both ExecuteVideoRecording and
		/// DockControlClosing dispose the recorder and clear this flag together.
		/// </summary>
		private bool m_IsRecording;
		private Recorder recorder;
		/// <summary>
		/// Stays Empty until a multi-monitor client reports its remote monitor bounds.
		/// MakeFullscreenOrSpan stores the bounds already widened by one pixel, while
		/// clientCtrl_OnConnected stores the raw bounds and adds the pixel where it computes the
		/// client size.
		/// </summary>
		private Rectangle m_MultiMonBounds = Rectangle.Empty;
		/// <summary>
		/// A disabled spring-sized filler item. It is appended to the toolbar only when no plugin
		/// edit item fills the remaining width itself.
		/// </summary>
		private BarStaticItem barStaticItem = new BarStaticItem();
		/// <summary>
		/// Path of the current or most recent recording. It is set when recording starts and handed
		/// to the save dialog when recording stops.
		/// </summary>
		private string filePath = string.Empty;

		private IContainer components;
		private ToolStripMenuItem sendCtrlAltDelToolStripMenuItem;
		private ToolStripMenuItem sendCtrlEscToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripMenuItem openChatToolStripMenuItem;
		private ToolStripMenuItem openFileTransferToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripMenuItem autoSizeModeToolStripMenuItem;
		private ToolStripMenuItem switchMonitorToolStripMenuItem;
		private ToolStripMenuItem viewOnlyToolStripMenuItem;
		private ToolStripMenuItem refreshScreenToolStripMenuItem;
		private ToolStripMenuItem noAutoSizeToolStripMenuItem;
		private ToolStripMenuItem aspectAutoSizeToolStripMenuItem;
		private ToolStripMenuItem freeAutoSizeToolStripMenuItem;
		private BarManager barManager1;
		private Bar bar1;
		private BarButtonItem barButtonItemDisconnect;
		private BarButtonItem barButtonItemReconnect;
		private BarButtonItem barButtonItemDuplicate;
		private BarButtonItem barButtonItemFullscreen;
		private BarButtonItem barButtonItemSpan;
		private BarButtonItem barButtonItemScreenshot;
		private BarButtonItem barButtonItemRecord;
		private BarSubItem barSubItemAdministration;
		private BarSubItem barSubItemExtApp;
		private BarButtonItem barButtonItemProperties;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarButtonItem barButtonItemRestart;
		private BarButtonItem barButtonItemShutdown;
		private BarButtonItem barButtonItemLogoffAllUsers;
		private BarButtonItem barButtonItemSendMessage;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private BarSubItem barButtonItemReconnectAs;
		private BarButtonItem barButtonItemChangeColor;

		/// <summary>
		/// Each of these is exposed through an IConnectionDocument property whose setter replaces
		/// the whole delegate. Every call site checks for null and passes this control as the only
		/// argument.
		/// </summary>
		private event DocumentEventHandlerDelegate m_DocumentClosing;
		private event DocumentEventHandlerDelegate m_DocumentActivated;
		private event DocumentEventHandlerDelegate m_DocumentRefreshThumbnail;
		private event DocumentEventHandlerDelegate m_OnDisconnected;
		private event DocumentEventHandlerDelegate m_OnConnected;
		private event DocumentEventHandlerDelegate m_OnLoginCompleted;

		/// <summary>
		/// Windows sends this message when a mouse click activates a window; WndProc uses it to
		/// move keyboard focus into the session.
		/// </summary>
		private const int WM_MOUSEACTIVATE = 0x0021;

		#region Properties
		public DockPanel DockPanel
		{
			get { return m_DockPanel; }
			set { m_DockPanel = value; }
		}
		public bool FullscreenActive
		{
			get { return m_FullscreenActive; }
			set { m_FullscreenActive = value; }
		}
		public ConnectionParameter ConnectionParameter
		{
			get { return m_ConnectionParameter; }
			set { m_ConnectionParameter = value; }
		}
		public ConnectionParameter OrgConnectionParameter
		{
			get { return m_OrgConnectionParameter; }
			set { m_OrgConnectionParameter = value; }
		}
		public bool UseOrgPropsOnReconnect
		{
			get { return m_UseOrgPropertiesOnReconnect; }
			set { m_UseOrgPropertiesOnReconnect = value; }
		}
		#endregion

		/// <summary>
		/// Reads one INI value into the StringBuilder, writing at most nSize characters. When the
		/// key or file is missing, the given default is returned instead. GetICACloseHotkey is its
		/// only caller here.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern UInt32 GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, UInt32 nSize, string lpFileName);

		/// <summary>
		/// The order of the steps matters. InitializeComponent must create the bar items before
		/// LoadResources and the reconnect-as menu use them. The button fixes need
		/// m_ConnectionParameter, which is assigned first. InitializeClientCtrl runs after the
		/// toolbar is prepared, so plugin items are appended after the built-in buttons. The timers
		/// are created last, which is why DocumentSelected tests for a null timer.
		/// </summary>
		public ConnectionControl(ConnectionParameter connectionParams, DockPanel dockPanel)
		{
			InitializeComponent();
			m_ConnectionParameter = connectionParams;
			m_DockPanel = dockPanel;
			m_ContextMenu = new ContextMenuBuilder();

			Dock = DockStyle.Fill;
			// The control adds itself to the panel passed in, so a caller only constructs it; Dock
			// Fill makes it cover the panel's client area.
			dockPanel.Controls.Add(this);

			SizeChanged += ConnectionControl_SizeChanged;

			// The toolbar is tinted only when coloured tabs are enabled and the panel supplies its
			// own colour.
			if (ConfigDataAccessor.LayoutSettings.ShowColoredTab &&
				m_DockPanel is CustomDockPanel &&
				((CustomDockPanel)m_DockPanel).UseCustomBackColor)
			{
				CustomBarHelper.SetBackColorOfBar(bar1, ((CustomDockPanel)m_DockPanel).CustomBackColor);
			}

			// LoadResources sets every image and caption. The reconnect-as block below then
			// assigns that sub item's image and caption again after its menu has been built.
			LoadResources();

			if (ConfigDataAccessor.ContextMenuSettings.ShowReconnectAs)
			{
				CloudAdminCommon.DataObjects.ContextMenuSettings settings = ConfigDataAccessor.ContextMenuSettings;
				barButtonItemReconnectAs.Visibility = BarItemVisibility.Always;
				// The same credential list is built for the context menu in CreateContextMenu, but
				// there without the final argument. Clicks on entries reach
				// buttonItemReconnectAs_Click, which reads a Guid from the item's Tag.
				ContextMenuBuilder.BuildConnectAsMenu(
					barButtonItemReconnectAs,
					m_ConnectionParameter.BaseItem,
					DataAccessor.GetRootItem(NodeTypeIds.FolderCredentials, RootNodeType.MainRoot),
					settings.ShowConnectAsNone,
					settings.ShowConnectAsCustom,
					settings.ShowConnectAsBrowse,
					settings.ShowConnectAsLastUsed,
					true,
					true,
					buttonItemReconnectAs_Click,
					null,
					this);

				barButtonItemReconnectAs.ImageOptions.SvgImage = CloudAdminResources.SvgImages.ReconnectAs;
				barButtonItemReconnectAs.Caption = Properties.Resources.Connection_MenuExtension_ReconnectAs;
			}
			else
			{
				barButtonItemReconnectAs.Visibility = BarItemVisibility.Never;
			}

			FixToolstrip();
			FixAdminMenu();

			// Embedded connections start with the window toolbar position and all others with the
			// tab position. MakeFullscreenOrSpan and LeaveFullscreenOrSpan later switch between
			// these same two settings.
			if (connectionParams.ConnPlace == ConnectionPlace.Embedded)
				ChangeToolbarPosition(ConfigDataAccessor.LayoutSettings.ToolbarPositionWindow);
			else
				ChangeToolbarPosition(ConfigDataAccessor.LayoutSettings.ToolbarPositionTab);

			InitializeClientCtrl();

			// GetScreen chooses the monitor from MonitorId and falls back to this control's screen
			// or to the primary one. The embedded and external sizing below is taken from it.
			Screen screen = GetScreen();

			if (connectionParams.ConnPlace == ConnectionPlace.Embedded)
			{
				if (ConfigDataAccessor.ConnectionSettings.ShowLocalTaskbarFullscreen)
				{
					// With the local taskbar kept visible, the control covers only the working
					// area, not the full bounds.
					Size = new Size(screen.WorkingArea.Width, screen.WorkingArea.Height);
					Location = new Point(screen.WorkingArea.X, screen.WorkingArea.Y);
				}
				else
				{
					Size = new Size(screen.Bounds.Width, screen.Bounds.Height);
					Location = new Point(screen.Bounds.X, screen.Bounds.Y);
				}
			}
			else if (connectionParams.ConnPlace == ConnectionPlace.External)
			{
				// A stored position is used only when no custom position is set, and the stored
				// size is never applied; the resolution always comes from the display properties.
				SizeAndPositionProperties sizePosProps = (SizeAndPositionProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(connectionParams.Properties, typeof(SizeAndPositionProperties));

				// Example for an external connection with a resolution of 1280x800: a custom
				// position of (100, 50) gives a 1280x800 control at (100, 50). With only a stored
				// position, that position is used. With neither, the control is placed at the
				// working-area origin of the chosen screen.
				if (connectionParams.UseCustomPosition)
				{
					Size = new Size(connectionParams.DisplayProperties.ResolutionX, connectionParams.DisplayProperties.ResolutionY);
					Location = new Point(connectionParams.PositionX, connectionParams.PositionY);
				}
				else if (sizePosProps != null)
				{
					Size = new Size(connectionParams.DisplayProperties.ResolutionX, connectionParams.DisplayProperties.ResolutionY);
					Location = new Point(sizePosProps.X, sizePosProps.Y);
				}
				else
				{
					Size = new Size(connectionParams.DisplayProperties.ResolutionX, connectionParams.DisplayProperties.ResolutionY);
					Location = new Point(screen.WorkingArea.X, screen.WorkingArea.Y);
				}
			}

			// This is a System.Timers.Timer, so Elapsed fires on a thread-pool thread.
			// CloseDockControl therefore has to marshal back to the UI thread.
			m_CloseTimer = new System.Timers.Timer();
			m_CloseTimer.Elapsed += m_CloseTimer_Elapsed;
			// A 1 ms interval defers the close until after the disconnect handler has returned,
			// instead of disposing the panel inside the client's own event.
			m_CloseTimer.Interval = 1;

			// A one-shot 200 ms delay used by SelectDocument. Its tick stops the timer and then
			// shows the panel.
			m_ActivateTimer = new Timer();
			m_ActivateTimer.Tick += OnActivateTimedEvent;
			m_ActivateTimer.Interval = 200;

			m_RefreshThumbnailTimer = new Timer();
			m_RefreshThumbnailTimer.Tick += OnRefreshThumbnailTimedEvent;

			// No interval is set here. Windows Forms timers default to 100 ms, which is the same
			// value FloatWindow_Activated and DocumentSelected assign, so the start in
			// clientCtrl_OnConnected also waits 100 ms.
			m_DocumentActivatedTimer = new Timer();
			m_DocumentActivatedTimer.Tick += OnDocumentActivatedTimer;

			// The 50 ms gap gives a freshly floated panel time to create and lay out its float
			// form before m_GoFullscreenTimer_Tick switches it to fullscreen.
			m_GoFullscreenTimer = new Timer();
			m_GoFullscreenTimer.Tick += m_GoFullscreenTimer_Tick;
			m_GoFullscreenTimer.Interval = 50;

			if (m_DockPanel != null)
			{
				m_DockPanel.DockChanged += DockPanel_DockChanged;
			}
		}

		void ConnectionControl_SizeChanged(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Tick of the one-shot fullscreen timer started by MakeFullscreenOrSpan, which must
		/// already have created m_fsController. The client's MultiMonitor flag is read here at tick
		/// time, not when the request was made.
		/// </summary>
		void m_GoFullscreenTimer_Tick(object sender, EventArgs e)
		{
			bool multimon = false;
			if (typeof(IClientControlMultiMonitor).IsInstanceOfType(m_clientCtrl))
				multimon = ((IClientControlMultiMonitor)m_clientCtrl).MultiMonitor;

			// Runs once per request: the timer stops itself after switching, and span mode is
			// passed on to the client only after the window is already fullscreen.
			m_fsController.Fullscreen(m_span, m_onlyWorkArea, ConfigDataAccessor.ConnectionSettings.PinConnectionBarInFullscreen, multimon);
			m_FullscreenActive = true;
			m_GoFullscreenTimer.Stop();

			if (m_span && typeof(IClientControlSpan).IsInstanceOfType(m_clientCtrl))
			{
				((IClientControlSpan)m_clientCtrl).Span();
			}
		}

		/// <summary>
		/// Builds a new list on every call, because the ContextMenuItems getter calls it each time
		/// the menu is requested. Menu items forward to the toolbar handlers, and their enabled
		/// states are copied from the toolbar buttons, so the toolbar must already be up to date.
		/// Items supplied by the plugin are appended after all built-in items.
		/// </summary>
		private List<DXMenuItem> CreateContextMenu()
		{
			CloudAdminCommon.DataObjects.ContextMenuSettings settings = ConfigDataAccessor.ContextMenuSettings;

			List<DXMenuItem> items = new List<DXMenuItem>();

			DXMenuItem itemDisconnect = new DXMenuItem(Properties.Resources.Connection_MenuExtension_Disconnect, MenuItemDisconnect_Click);
			itemDisconnect.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Disconnect;
			DXMenuItem itemReconnect = new DXMenuItem(Properties.Resources.Connection_MenuExtension_Reconnect, MenuItemReconnect_Click);
			itemReconnect.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Reconnect;
			// The sub item first gets the Reconnect caption and a few lines later receives the
			// ReconnectAs caption and image, matching the toolbar sub item.
			DXSubMenuItem itemReconnectAs = new DXSubMenuItem(Properties.Resources.Connection_MenuExtension_Reconnect);

			ContextMenuBuilder.BuildConnectAsMenu(itemReconnectAs,
													m_ConnectionParameter.BaseItem,
													DataAccessor.GetRootItem(NodeTypeIds.FolderCredentials, RootNodeType.MainRoot),
													settings.ShowConnectAsNone,
													settings.ShowConnectAsCustom,
													settings.ShowConnectAsBrowse,
													settings.ShowConnectAsLastUsed,
													true,
													true,
													buttonItemReconnectAs_Click,
													null);
			itemReconnectAs.ImageOptions.SvgImage = CloudAdminResources.SvgImages.ReconnectAs;
			itemReconnectAs.Caption = Properties.Resources.Connection_MenuExtension_ReconnectAs;

			DXMenuItem itemDuplicate = new DXMenuItem(Properties.Resources.Connection_MenuExtension_Duplicate, MenuItemDuplicate_Click);
			itemDuplicate.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Copy;
			DXMenuItem itemFullscreen = new DXMenuItem(Properties.Resources.Connection_MenuExtension_Fullscreen, MenuItemFullscreen_Click);
			itemFullscreen.ImageOptions.SvgImage = CloudAdminResources.SvgImages.WindowFullscreen;
			itemFullscreen.BeginGroup = true;
			// Enabled states are copied from the toolbar buttons so the context menu follows the
			// same permission rules.
			itemFullscreen.Enabled = barButtonItemFullscreen.Enabled;
			DXMenuItem itemSpan = new DXMenuItem(Properties.Resources.Connection_MenuExtension_Span, MenuItemSpanAcrossAllMonitors_Click);
			itemSpan.ImageOptions.SvgImage = CloudAdminResources.SvgImages.WindowSpan;
			itemSpan.Enabled = barButtonItemSpan.Enabled;
			DXMenuItem itemScreenshot = new DXMenuItem("Screenshot", MenuItemScreenshot_Click);
			itemScreenshot.BeginGroup = true;
			itemScreenshot.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Screenshot;
			// Caption and image are copied from the toolbar Record button, so the menu shows
			// either start or stop depending on the state last set by SwitchVideoRecordItems.
			DXMenuItem itemVideoRecording = new DXMenuItem(barButtonItemRecord.Caption, MenuItemVideoRecording_Click);
			itemVideoRecording.ImageOptions.SvgImage = barButtonItemRecord.ImageOptions.SvgImage;
			itemVideoRecording.Enabled = barButtonItemRecord.Enabled;
			DXMenuItem itemProperties = new DXMenuItem(barButtonItemProperties.Caption, MenuItemProperties_Click);
			itemProperties.ImageOptions.SvgImage = barButtonItemProperties.ImageOptions.SvgImage;
			itemProperties.Enabled = barButtonItemProperties.Enabled;
			itemProperties.BeginGroup = true;
			DXMenuItem itemRestart = new DXMenuItem(Properties.Resources.Connection_MenuExtension_Restart, MenuItemRestart_Click);
			itemRestart.Enabled = barButtonItemRestart.Enabled;
			DXMenuItem itemShutdown = new DXMenuItem(Properties.Resources.Connection_MenuExtension_Shutdown, MenuItemShutdown_Click);
			itemShutdown.Enabled = barButtonItemShutdown.Enabled;
			DXMenuItem itemLogoff = new DXMenuItem(Properties.Resources.Connection_MenuExtension_LogOffAll, MenuItemLogoff_Click);
			itemLogoff.Enabled = barButtonItemLogoffAllUsers.Enabled;
			DXMenuItem itemSendMessage = new DXMenuItem(Properties.Resources.Connection_MenuExtension_SendMessageAll, MenuItemSendMessage_Click);
			itemSendMessage.Enabled = barButtonItemSendMessage.Enabled;
			DXSubMenuItem adminMenu = new DXSubMenuItem("Administration");
			adminMenu.Enabled = barSubItemAdministration.Enabled;
			adminMenu.ImageOptions.SvgImage = CloudAdminResources.SvgImages.DesktopAdministration;
			adminMenu.BeginGroup = true;
			adminMenu.Items.Add(itemRestart);
			adminMenu.Items.Add(itemShutdown);
			adminMenu.Items.Add(itemLogoff);
			adminMenu.Items.Add(itemSendMessage);
			DXSubMenuItem extAppMenu = new DXSubMenuItem("Ext.App.");
			extAppMenu.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Applications_Root;
			DXMenuItem itemChangeColor = new DXMenuItem(Properties.Resources.Connection_MenuExtension_ChangeColor, MenuItemChangeColor_Click);
			itemChangeColor.ImageOptions.SvgImage = CloudAdminResources.SvgImages.ChooseColor;
			itemChangeColor.Enabled = barButtonItemChangeColor.Enabled;

			// Rebuilt each time the menu is created. Clicks go to ExtAppStartOnConn, which reads
			// the application id from the item's Tag.
			ContextMenuBuilder.BuildConnectExtAppMenu(extAppMenu, DataAccessor.GetRootItem(NodeTypeIds.FolderApplications, RootNodeType.MainRoot), ExtAppStartOnConn);

			#region Create Context Menu
			items.Add(itemDisconnect);
			items.Add(itemReconnect);
			// Reconnect-as is added only under the same setting that makes the toolbar sub item
			// visible in the constructor, so the menu and the toolbar match.
			if (ConfigDataAccessor.ContextMenuSettings.ShowReconnectAs)
			{
				items.Add(itemReconnectAs);
			}
			items.Add(itemDuplicate);
			items.Add(itemFullscreen);
			items.Add(itemSpan);
			items.Add(itemScreenshot);
			items.Add(itemVideoRecording);
			items.Add(adminMenu);
			items.Add(extAppMenu);
			items.Add(itemProperties);
			items.Add(itemChangeColor);

			//Client ContextMenu Auflisten
			List<DXMenuItem> adminItems = m_clientCtrl.AdministrationContextMenuItems;

			// A null list from the plugin simply adds nothing after the built-in items.
			if (adminItems != null)
			{
				foreach (DXMenuItem item in adminItems)
				{
					items.Add(item);
				}
			}
			#endregion

			return items;
		}
		/// <summary>
		/// Assigns images first, then captions. The Record caption is not in the caption list; it
		/// comes from the SwitchVideoRecordItems call at the end, which puts the button in its
		/// start state.
		/// </summary>
		private void LoadResources()
		{
			barButtonItemReconnect.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Reconnect;
			barButtonItemReconnectAs.ImageOptions.SvgImage = CloudAdminResources.SvgImages.ReconnectAs;
			barButtonItemDuplicate.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Copy;
			barButtonItemDisconnect.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Disconnect;
			barButtonItemFullscreen.ImageOptions.SvgImage = CloudAdminResources.SvgImages.WindowFullscreen;
			barButtonItemSpan.ImageOptions.SvgImage = CloudAdminResources.SvgImages.WindowSpan;
			barButtonItemScreenshot.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Screenshot;
			barButtonItemRecord.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Video_Red;
			barSubItemAdministration.ImageOptions.SvgImage = CloudAdminResources.SvgImages.DesktopAdministration;
			barSubItemExtApp.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Applications_Root;
			barButtonItemProperties.ImageOptions.SvgImage = CloudAdminResources.SvgImages.DocProperties;
			barButtonItemChangeColor.ImageOptions.SvgImage = CloudAdminResources.SvgImages.ChooseColor;

			barButtonItemDisconnect.Caption = Properties.Resources.Connection_MenuExtension_Disconnect;
			barButtonItemReconnect.Caption = Properties.Resources.Connection_MenuExtension_Reconnect;
			barButtonItemReconnectAs.Caption = Properties.Resources.Connection_MenuExtension_ReconnectAs;
			barButtonItemDuplicate.Caption = Properties.Resources.Connection_MenuExtension_Duplicate;
			barButtonItemFullscreen.Caption = Properties.Resources.Connection_MenuExtension_Fullscreen;
			barButtonItemSpan.Caption = Properties.Resources.Connection_MenuExtension_Span;
			barButtonItemProperties.Caption = Properties.Resources.Connection_MenuExtension_Properties;
			barButtonItemChangeColor.Caption = Properties.Resources.Connection_MenuExtension_ChangeColor;
			barButtonItemShutdown.Caption = Properties.Resources.Connection_MenuExtension_Shutdown;
			barButtonItemRestart.Caption = Properties.Resources.Connection_MenuExtension_Restart;
			barButtonItemLogoffAllUsers.Caption = Properties.Resources.Connection_MenuExtension_LogOffAll;
			barButtonItemSendMessage.Caption = Properties.Resources.Connection_MenuExtension_SendMessageAll;

			//ExtApps-Menü erzeugen
			ContextMenuBuilder.BuildConnectExtAppMenu(barSubItemExtApp, DataAccessor.GetRootItem(NodeTypeIds.FolderApplications, RootNodeType.MainRoot), ExtAppStartOnConn);

			SwitchVideoRecordItems(false);
		}
		/// <summary>
		/// Handles both click sources: a DXMenuItem from the context menu and a toolbar bar item,
		/// whose Guid arrives through ItemClickEventArgs. The custom and browse dialog paths
		/// reconnect with null options, so SetCreds and the extra parameter reach the connection
		/// manager only on the final lookup path. A cancelled dialog returns without reconnecting.
		/// </summary>
		private void buttonItemReconnectAs_Click(object sender, EventArgs e)
		{
			ConnectionOptions options = new ConnectionOptions();
			options.SetCreds = true;
			if (options.SpecialParams == null)
				options.SpecialParams = new Dictionary<string, object>();

			Guid paramGuid = Guid.Empty;
			// The key is added on a dictionary that may have been created just above. Calling Add
			// twice with the same key throws, so this line must stay the only place that adds it.
			options.SpecialParams.Add("OverrideLAPS", string.Empty);

			if (sender is DXMenuItem)
			{
				DXMenuItem item = (DXMenuItem)sender;
				// The menu builder is expected to store a Guid in Tag. Any other Tag value makes
				// this unboxing cast throw.
				options.CredentialsId = (Guid)item.Tag;
				paramGuid = options.CredentialsId;
				options.SetCreds = true;
			}
			else if (e is ItemClickEventArgs)
			{
				ItemClickEventArgs arg = (ItemClickEventArgs)e;
				options.CredentialsId = (Guid)arg.Item.Tag;
				paramGuid = options.CredentialsId;
				options.SetCreds = true;
			}

			// paramGuid holds the id from the clicked item's Tag. The special ids open the
			// username/password or browse dialogs; other ids go to the credentials lookup at the end.
			if (paramGuid == ContextMenuBuilder.CustomCredentialsId) //enter username and password
			{
				using (UsernamePwdDialog dlg = new UsernamePwdDialog())
				{
					if (dlg.ShowDialog() == DialogResult.OK)
					{
						// Builds a credential in memory from the dialog input, with a new
						// non-private BaseItem. The password is passed through
						// vSecureIT2.SetClearTextPassword before it is stored in the properties.
						CredentialsParameter parameter = new CredentialsParameter
						{
							CredentialsProperties = new CredentialsProperties { Username = dlg.Username, Password = vSecureIT2.SetClearTextPassword(dlg.Password), AlwaysPromptForPassword = false },
							BaseItem = new BaseItem { Private = false }
						};

						ConnectionManagerAccessor.ConnectionManager.Reconnect(this, parameter, null);
						return;
					}
					return;
				}
			}
			else if(paramGuid == ContextMenuBuilder.BrowseCredentialsId) //browse
			{
				using (BrowseNavigationObjectsDialog dlg = new BrowseNavigationObjectsDialog())
				{
					dlg.AllowedNodeTypesForReturn = new List<Guid> { NodeTypeIds.Credential };
					dlg.Title = CloudAdminCommon.Properties.Resources.BrowseCredentialsTitle;
					dlg.AddRootNodeToTreeView(NodeTypeIds.FolderCredentials);
					if (dlg.ShowDialog() == DialogResult.OK)
					{
						// The id chosen in the browse dialog is resolved to a stored credential,
						// and the reconnect uses it without the options built above.
						CredentialsParameter parameter = StandardItemHelper.GetCredentials(dlg.SelectedId);
						ConnectionManagerAccessor.ConnectionManager.Reconnect(this, parameter, null);
						return;
					}
					return;
				}				
			}

			// Regular credential entries are looked up by the id taken from the Tag and passed
			// together with the options.
			CredentialsParameter credParameter = StandardItemHelper.GetCredentials(options.CredentialsId);
			ConnectionManagerAccessor.ConnectionManager.Reconnect(this, credParameter, options);
		}
		/// <summary>
		/// Starts an external application against this connection's item. When the sender is
		/// neither a menu item nor a bar-item click, appId stays Guid.Empty and is still passed to
		/// Start.
		/// </summary>
		private void ExtAppStartOnConn(object sender, EventArgs e)
		{
			Guid appId = Guid.Empty;
			if (sender is DXMenuItem)
			{
				appId = (Guid)((DXMenuItem)sender).Tag;
			}
			else if (e is ItemClickEventArgs)
			{
				appId = (Guid)((ItemClickEventArgs)e).Item.Tag;
			}

			ExtAppManagerAccessor.ExtAppManager.Start(appId, m_ConnectionParameter.BaseItem.ItemId, false);
		}
		/// <summary>
		/// true puts the button in its recording state, with the grey icon and the stop caption;
		/// false restores the red icon and the start caption.
		/// </summary>
		private void SwitchVideoRecordItems(bool stopRecord)
		{
			if (!stopRecord)
			{
				barButtonItemRecord.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Video_Red;
				barButtonItemRecord.Caption = Properties.Resources.Connection_MenuExtension_StartRecordVideo;
			}
			else
			{
				barButtonItemRecord.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Video_Grey;
				barButtonItemRecord.Caption = Properties.Resources.Connection_MenuExtension_StopRecordVideo;
			}
		}
		private void LeaveMultiMon()
		{
		}
		/// <summary>
		/// Switches the panel into fullscreen or span. The panel is floated, its caption is hidden,
		/// and a new FullscreenController is built for the float form with the bar events and popup
		/// menu wired up. The fullscreen switch itself is left to the timer tick.
		/// </summary>
		private void MakeFullscreenOrSpan(bool span)
		{
			if (m_DockPanel.IsMdiDocument)
			{
				// An MDI document is set to Fill docking before MakeFloat is called.
				m_DockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			}
			m_DockPanel.MakeFloat();
			((CustomDockPanel)m_DockPanel).ShowCaption = false;
			Form floatForm = m_DockPanel.FloatForm;
			// This adds the DockChanged handler again on every call, on top of the one added in
			// the constructor.
			m_DockPanel.DockChanged += DockPanel_DockChanged;

			if (floatForm == null)
				return;

			// The previous controller is disposed before a new one is created, so bar events from
			// an earlier float form no longer reach this control.
			if (m_fsController != null)
				m_fsController.Dispose();

			// The form is reset to Normal and the toolbar moved to the window position before the
			// controller takes over the form.
			floatForm.WindowState = FormWindowState.Normal;

			ChangeToolbarPosition(ConfigDataAccessor.LayoutSettings.ToolbarPositionWindow);

			m_fsController = new FullscreenController(floatForm);
			m_fsController.Bar.IconImage = m_DockPanel.ImageOptions.SvgImage;

			//Register Bar Events
			m_fsController.Bar.CloseClicked += new EventHandler(Bar_CloseClicked);
			m_fsController.Bar.MinimizeClicked += new EventHandler(Bar_MinimizeClicked);
			m_fsController.Bar.ToggleFullscreenClicked += new EventHandler(Bar_ToggleFullscreenClicked);
			m_fsController.Bar.TitleDoubleClicked += new EventHandler(Bar_TitleDoubleClicked);

			//Create Popupmenu
			CreateContextMenu();

			// The popup shares the toolbar's own BarItem instances, so its entries run the same
			// handlers and show the same enabled states as the toolbar.
			PopupMenu menu = new PopupMenu();
			// The fullscreen bar's popup menu reuses the toolbar items; items with an empty
			// caption are skipped.
			foreach (LinkPersistInfo item in bar1.LinksPersistInfo)
			{
				if (!String.IsNullOrEmpty(item.Item.Caption))
				{
					menu.AddItem(item.Item);
				}
			}
			m_fsController.Bar.SetPopupMenu(menu, barManager1);

			if (typeof(IClientControlMultiMonitor).IsInstanceOfType(m_clientCtrl))
			{
				// Internal connections and clients without multi-monitor support leave
				// m_MultiMonBounds as it was, which is Empty on the first call.
				if (m_ConnectionParameter.ConnPlace != ConnectionPlace.Internal)
				{
					if (((IClientControlMultiMonitor)m_clientCtrl).MultiMonitor)
					{
						m_MultiMonBounds = ((IClientControlMultiMonitor)m_clientCtrl).RemoteMonitorBounds;
						// The bounds are widened by one pixel in each direction before they go to
						// the fullscreen controller. Example: 3840x1080 becomes 3841x1081;
						// clientCtrl_OnConnected uses the same +1 so both paths agree.
						m_MultiMonBounds = new Rectangle(m_MultiMonBounds.Location, new Size(m_MultiMonBounds.Width + 1, m_MultiMonBounds.Height + 1));
					}
				}
			}
			m_fsController.MultiMonBounds = m_MultiMonBounds;
			m_span = span;
			m_onlyWorkArea = ConfigDataAccessor.ConnectionSettings.ShowLocalTaskbarFullscreen;
			// Fullscreen is not entered here but on the next tick of m_GoFullscreenTimer, 50 ms
			// later, so the float form created by MakeFloat can settle first. m_span and
			// m_onlyWorkArea must be set before the timer starts because the tick reads them.
			m_GoFullscreenTimer.Start();
		}
		/// <summary>
		/// Reached through the client's leave-fullscreen request and from SpanWindow. The toolbar
		/// returns to the tab position, and the Properties and Record buttons are recomputed by
		/// TogglePropertiesAddConnectionButton.
		/// </summary>
		private void LeaveFullscreenOrSpan()
		{
			// Restore runs only when fullscreen is actually active, but the flag, the toolbar
			// position and the button states are reset in every case.
			if (m_fsController != null && m_fsController.IsFullscreen)
			{
				//leave fullscreen mode
				m_fsController.Restore();
				((CustomDockPanel)m_DockPanel).ShowCaption = true;
			}

			m_FullscreenActive = false;

			ChangeToolbarPosition(ConfigDataAccessor.LayoutSettings.ToolbarPositionTab);

			TogglePropertiesAddConnectionButton();
		}
		/// <summary>
		/// Sets the Properties and Record buttons for three kinds of item. Quick-connect items and
		/// the internal help-link and web-link items turn Properties into an add-to-connections
		/// button, and the link items also lose Record, Fullscreen and Span. All other items keep
		/// the normal Properties button, which is disabled for an empty item id.
		/// </summary>
		private void TogglePropertiesAddConnectionButton()
		{
			// NONE-protocol connections keep the toolbar exactly as designed.
			if (m_ConnectionParameter.ConnectionProperties.Protocol == ConnectionProtocols.Default)
			{
				return;
			}

			// These three ids mark items that have no stored connection entry of their own.
			if (m_ConnectionParameter.BaseItem.ItemId == GlobalIds.ID_FOR_QUICKCONNECT ||
				m_ConnectionParameter.BaseItem.ItemId == ConnectionManager.ID_FOR_INTERNAL_HELPLINKS ||
				m_ConnectionParameter.BaseItem.ItemId == ConnectionManager.ID_FOR_INTERNAL_WEBLINKS)
			{
				barButtonItemProperties.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Actions_Add;
				barButtonItemProperties.Caption = Properties.Resources.Connection_MenuExtension_AddQCToConnections;
				if (m_ConnectionParameter.BaseItem.ItemId != GlobalIds.ID_FOR_QUICKCONNECT)
				{
					barButtonItemProperties.Enabled = false;
					barButtonItemRecord.Enabled = false;
					barButtonItemFullscreen.Enabled = false;
					barButtonItemSpan.Enabled = false;
				}

				// This assignment overrides the Enabled = false just above for the help-link and
				// web-link ids, so Properties ends up governed only by the _Edit_ permission.
				barButtonItemProperties.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(m_ConnectionParameter.BaseItem, "_Edit_");
			}
			else
			{
				if (m_ConnectionParameter.BaseItem.ItemId.Equals(Guid.Empty))
				{
					barButtonItemProperties.Enabled = false;
				}

				// This branch never sets Properties back to enabled; it only disables the button
				// for an empty id.
				barButtonItemProperties.ImageOptions.SvgImage = CloudAdminResources.SvgImages.DocProperties;
				barButtonItemProperties.Caption = Properties.Resources.Connection_MenuExtension_Properties;
			}

			// This runs last, so the recording check wins over any enable set earlier in this
			// method.
			if (CloudAdminCommon.Access.ConfigDataAccessor.NoVideoRecording || !CloudAdminCommon.Access.DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.RecordVideos))
			{
				barButtonItemRecord.Enabled = false;
			}
		}
		/// <summary>
		/// Leaving goes through the client control. The controller is restored in
		/// LeaveFullscreenOrSpan, which runs when the client raises its leave-fullscreen request.
		/// </summary>
		private void Bar_ToggleFullscreenClicked(object sender, EventArgs e)
		{
			m_clientCtrl.LeaveFullScreen();
		}
		private void Bar_TitleDoubleClicked(object sender, EventArgs e)
		{
			m_clientCtrl.LeaveFullScreen();
		}
		private void Bar_MinimizeClicked(object sender, EventArgs e)
		{
			if (m_DockPanel.FloatForm != null)
			{
				m_DockPanel.FloatForm.WindowState = FormWindowState.Minimized;
			}
		}
		/// <summary>
		/// Uses the same connection-manager disconnect as the toolbar Disconnect button.
		/// </summary>
		private void Bar_CloseClicked(object sender, EventArgs e)
		{
			CloudAdminCommon.Access.ConnectionManagerAccessor.ConnectionManager.Disconnect(this);
		}

		private void SetSvgImage(SvgImageParams image)
		{
			m_DockPanel.ImageOptions.SvgImage = image.SvgImage;
		}
		/// <summary>
		/// Hidden undocks and hides the bar, while Top and Bottom dock it and show it. Any other
		/// enum value leaves the bar unchanged.
		/// </summary>
		public void ChangeToolbarPosition(ToolbarPosition toolbarPosition)
		{
			switch (toolbarPosition)
			{
				case ToolbarPosition.Hidden:
					bar1.DockStyle = BarDockStyle.None;
					bar1.Visible = false;
					break;
				case ToolbarPosition.Bottom:
					bar1.DockStyle = BarDockStyle.Bottom;
					bar1.Visible = true;
					break;
				case ToolbarPosition.Top:
					bar1.DockStyle = BarDockStyle.Top;
					bar1.Visible = true;
					break;
			}
		}
		/// <summary>
		/// Called before FixAdminMenu both in the constructor and in clientCtrl_OnConnected, so
		/// FixAdminMenu's Record assignment is the one that takes effect.
		/// </summary>
		private void FixToolstrip()
		{
			TogglePropertiesAddConnectionButton();
		}
		/// <summary>
		/// Example: a quick-connect item that has credentials and is allowed both the
		/// administration menu and RebootAll gets an enabled Administration submenu. Restart,
		/// Shutdown, Log off and Send Message are all disabled in it, because each of them requires
		/// a non-quick-connect item.
		/// </summary>
		private void FixAdminMenu()
		{
			// Called both from the constructor and after each connect, because the credentials may
			// only be resolved during Connect.
			bool credentialsPresent = m_ConnectionParameter.CredentialsParameter != null;
			bool adminMenu = (DataAccessor.SecurityItemIsAllowedForIdent(m_ConnectionParameter.BaseItem, SecurityIdents.AdministrationMenu));
			bool reboot = DataAccessor.SecurityItemIsAllowedForIdent(m_ConnectionParameter.BaseItem, SecurityIdents.RebootAll);
			bool specialConnection = (m_ConnectionParameter.BaseItem.ItemId == GlobalIds.ID_FOR_QUICKCONNECT);

			// Properties is only disabled here, never re-enabled, matching the same check in
			// TogglePropertiesAddConnectionButton.
			if (m_ConnectionParameter.BaseItem.ItemId.Equals(Guid.Empty))
			{
				barButtonItemProperties.Enabled = false;
			}

			// All administration actions require credentials on the connection. Restart and
			// shutdown additionally need the reboot permission and are never offered for
			// quick-connect items.
			barSubItemAdministration.Enabled = adminMenu && credentialsPresent;
			barButtonItemRestart.Enabled = reboot && !specialConnection && credentialsPresent;
			barButtonItemShutdown.Enabled = reboot && !specialConnection && credentialsPresent;
			barButtonItemLogoffAllUsers.Enabled = !specialConnection && credentialsPresent;
			barButtonItemSendMessage.Enabled = !specialConnection && credentialsPresent;

			// FixAdminMenu runs after TogglePropertiesAddConnectionButton (see FixToolstrip). This
			// line therefore re-enables Record for help and web links that the toggle had
			// disabled.
			barButtonItemRecord.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.RecordVideos) && !ConfigDataAccessor.NoVideoRecording;
		}
		/// <summary>
		/// Example with two monitors: MonitorId 1 selects the second screen, and MonitorId -1 or -2
		/// selects the screen that holds this control. The result is null only when the fallback
		/// loop finds no primary screen.
		/// </summary>
		private Screen GetScreen()
		{
			Screen screen = null;

			try
			{
				// The >= comparison lets MonitorId equal the screen count. That index is out of
				// range and the exception is caught below, which falls back to the primary screen.
				// Negative ids, such as -2 for span, use the screen of this control.
				if (m_ConnectionParameter.MonitorId > -1 && Screen.AllScreens.Length >= m_ConnectionParameter.MonitorId)
				{
					screen = Screen.AllScreens[m_ConnectionParameter.MonitorId];
				}
				if (screen == null)
				{
					screen = Screen.FromControl(this);
				}
			}
			catch (Exception)
			{
				//search primary monitor, if the demanded monitor is not there.
				foreach (Screen s in Screen.AllScreens)
				{
					if (s.Primary)
					{
						screen = s;
						break;
					}
				}
			}

			return screen;
		}
		/// <summary>
		/// Returns the screen holding the largest part of this control, ignoring MonitorId; nothing
		/// in this class calls it.
		/// </summary>
		private Screen GetCurrentScreen()
		{
			return Screen.FromControl(this);
		}
		/// <summary>
		/// Gets the plugin control for the protocol, subscribes to its events, adds it as a child
		/// filling this control, and appends the plugin's toolbar items after the built-in buttons.
		/// </summary>
		private void InitializeClientCtrl()
		{
			m_clientCtrl = PlugInAccessor.GetConnectionControl(m_ConnectionParameter.Protocol);

			// With no plugin for the protocol, m_clientCtrl stays null. Later members such as
			// CreateContextMenu, Connect and Disconnect dereference it without checks.
			if (m_clientCtrl == null)
				return;

			((Control)m_clientCtrl).Dock = DockStyle.Fill;
			((Control)m_clientCtrl).Location = new System.Drawing.Point(0, barButtonItemDisconnect.Size.Height);
			((Control)m_clientCtrl).Name = "clientCtrl";
			((Control)m_clientCtrl).TabIndex = 0;
			m_clientCtrl.OnConnected += new ClientEventHandlerDelegate(clientCtrl_OnConnected);
			m_clientCtrl.OnDisconnected += new ClientEventHandlerDelegate(clientCtrl_OnDisconnected);
			m_clientCtrl.OnRequestLeaveFullScreen += new ClientEventHandlerDelegate(clientCtrl_OnRequestLeaveFullScreen);
			m_clientCtrl.OnRequestGoFullScreen += new ClientEventHandlerDelegate(clientCtrl_OnRequestGoFullScreen);
			m_clientCtrl.OnRequestContainerMinimize += new ClientEventHandlerDelegate(clientCtrl_OnRequestContainerMinimize);
			m_clientCtrl.OnConfirmClose += new ClientEventHandlerDelegate(clientCtrl_OnConfirmClose);
			// Login-completed is optional, so it is subscribed only when the plugin implements
			// that interface.
			if (typeof(IClientControlLoginCompleted).IsInstanceOfType(m_clientCtrl))
				((IClientControlLoginCompleted)m_clientCtrl).OnLoginCompleted += new ClientEventHandlerDelegate(clientCtrl_OnLoginCompleted);
			Controls.Add((Control)m_clientCtrl);

			// The plugin creates its items against barManager1 so that they can be linked into
			// bar1.
			List<BarItem> items = m_clientCtrl.GetAdministrationBarItems(barManager1);

			bool first = true; //insert the separator before this button
			bool useAutoFillSizingStrategy = false;
			if (items != null)
			{
				foreach (BarItem item in items)
				{
					// Only the first plugin item is added with a begin-group separator, dividing
					// the plugin items from the built-in buttons.
					bar1.ItemLinks.Add(item, first);
					first = false;

					// An edit item with AutoFillWidth already takes up the rest of the bar, so the
					// spring filler below is then left out.
					if (item is BarEditItem && ((BarEditItem)item).AutoFillWidth)
					{
						useAutoFillSizingStrategy = true;
					}
				}
			}

			//use a static bar item if no autofill sizing strategy found
			if (!useAutoFillSizingStrategy)
			{
				barStaticItem.AutoSize = BarStaticItemSize.Spring;
				barStaticItem.Enabled = false;
				bar1.ItemLinks.Add(barStaticItem);
			}
		}

		#region IDockControlClose Members
		/// <summary>
		/// Called when the dockcontrol is closing
		/// </summary>
		public void DockControlClosing()
		{
			if (ConfigDataAccessor.ActiveLogging)
			{
				TraceHelper.LogTraceEntry("DockControlClosing Start - " + m_ConnectionParameter.BaseItem.Text);
			}
			if (m_DocumentActivatedTimer != null)
			{
				m_DocumentActivatedTimer.Stop();
			}
			if (m_RefreshThumbnailTimer != null)
			{
				m_RefreshThumbnailTimer.Stop();
			}

			// An active recording is finished before closing so the video file gets finalized.
			if (m_IsRecording)
			{
				// Unlike stopping from the toolbar, this ends the recording without showing the
				// save dialog.
				recorder.Dispose();
				m_IsRecording = false;
			}

			// Subscribers are notified once: the closing and thumbnail delegates are cleared after
			// the call, so a second close does not notify again.
			if (m_DocumentClosing != null)
			{
				m_DocumentClosing(this);
				m_DocumentRefreshThumbnail = null;
				m_DocumentClosing = null;
			}
			if (ConfigDataAccessor.ActiveLogging)
			{
				TraceHelper.LogTraceEntry("DockControlClosing End - " + m_ConnectionParameter.BaseItem.Text);
			}
		}
		#endregion

		/// <summary>
		/// Attached by DocumentFloating only when SaveWindowPosition is on; ResizeEnd below is
		/// attached under the same condition.
		/// </summary>
		private void FloatingForm_LocationChanged(object sender, EventArgs e)
		{
			SaveWindowSizePosition((Form)sender);
		}
		private void FloatingForm_ResizeEnd(object sender, EventArgs e)
		{
			SaveWindowSizePosition((Form)sender);
		}
		/// <summary>
		/// Stores only X and Y, not the size. Example: dragging a Normal window to (200, 120)
		/// writes a new entry only when the stored object differs from X=200, Y=120.
		/// </summary>
		private void SaveWindowSizePosition(Form window)
		{
			// Only the Normal state is saved, so the minimized or maximized coordinates never
			// overwrite the stored position.
			if (window.WindowState == FormWindowState.Normal)
			{
				object storedSizePos = PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(m_ConnectionParameter.Properties, typeof(SizeAndPositionProperties));
				SizeAndPositionProperties sizePosProps = new SizeAndPositionProperties();
				sizePosProps.X = window.Location.X;
				sizePosProps.Y = window.Location.Y;
				// Equals is compared against the stored property object, or null when none exists.
				// The write to the database happens only when the position actually changed,
				// because LocationChanged fires for every pixel while the window is dragged.
				if (!sizePosProps.Equals(storedSizePos))
				{
					PropertiesItemData data = new PropertiesItemData();
					data.UserId = DataAccessor.UserId;
					data.ItemId = m_ConnectionParameter.BaseItem.ItemId;
					data.PropertiesId = NodeRolePropertyIds.BaseSizePosition;
					data.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(SizeAndPositionProperties), sizePosProps);
					DataAccessor.PropertiesSet(m_ConnectionParameter.BaseItem, data);

					// The in-memory list is updated too, so the next comparison sees the new
					// position and skips a repeated write.
					PropertiesHelper.SetPropertyObjectInList(m_ConnectionParameter.Properties, sizePosProps);
				}
			}
		}

		// Captures the value of FloatForm.WindowState when minimizing.
		private void FloatWindow_Resize(object sender, EventArgs e)
		{
			Form frm = sender as Form;
			// The captured old state is never used, so this branch has no effect. Only the
			// tracking assignment below matters.
			if (m_lastFloatWindowState != frm.WindowState && m_lastFloatWindowState == FormWindowState.Minimized && frm.WindowState != FormWindowState.Normal)
			{
				FormWindowState oldValue = frm.WindowState;
			}

			m_lastFloatWindowState = frm.WindowState;
		}
		/// <summary>
		/// Notifies DocumentActivated, schedules one thumbnail 100 ms later, and starts the
		/// periodic refresh when it is configured.
		/// </summary>
		private void FloatWindow_Activated(object sender, EventArgs e)
		{
			if (m_DocumentActivated != null)
			{
				m_DocumentActivated(this);
			}
			m_DocumentActivatedTimer.Interval = 100;
			m_DocumentActivatedTimer.Start();
			// A refresh interval of zero or less turns off periodic thumbnails; only the single
			// delayed refresh remains.
			if (ConfigDataAccessor.ConnectionSettings.ThumbnailRefreshInterval > 0)
			{
				m_RefreshThumbnailTimer.Interval = ConfigDataAccessor.ConnectionSettings.ThumbnailRefreshInterval;
				m_RefreshThumbnailTimer.Start();
			}
		}
		/// <summary>
		/// Both thumbnail timers are stopped, so only this one final refresh is taken while the
		/// window is inactive.
		/// </summary>
		private void FloatWindow_Deactivate(object sender, EventArgs e)
		{
			m_DocumentActivatedTimer.Stop();
			m_RefreshThumbnailTimer.Stop();
			// On deactivate a last thumbnail is taken, but only when the window is visible and not
			// minimized, so a blank or iconic frame is never captured.
			if (m_DockPanel.Visible && m_DockPanel.FloatForm != null && m_DockPanel.FloatForm.WindowState != FormWindowState.Minimized && m_DocumentRefreshThumbnail != null)
			{
				m_DocumentRefreshThumbnail(this);
			}
		}
		private void OnCloseTimedEvent(Object myObject, EventArgs myEventArgs)
		{
			m_CloseTimer.Stop();
			CloseDockControl();
		}
		/// <summary>
		/// A System.Timers.Timer repeats by default, so it is stopped first; otherwise the close
		/// would be retried every millisecond.
		/// </summary>
		private void m_CloseTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			m_CloseTimer.Stop();
			CloseDockControl();
		}
		private delegate void CloseDockControlCB();
		/// <summary>
		/// Closes the panel on the UI thread, calling itself through Invoke when needed. Close
		/// removes the panel from the dock manager, and only then are its children cleared and the
		/// panel disposed. The IsDisposed check makes a second call skip this teardown.
		/// </summary>
		private void CloseDockControl()
		{
			if (m_DockPanel.InvokeRequired)
			{
				try
				{
					// Invoke is wrapped because the control may already be disposed when the
					// thread-pool timer fires. In that case the close is dropped silently.
					this.Invoke(new CloseDockControlCB(CloseDockControl));
				}
				catch (Exception)
				{
				}
				return;
			}
			else
			{
				if (!m_DockPanel.IsDisposed)
				{
					//Remove from Dockmanager
					m_DockPanel.Close();
					m_DockPanel.Controls.Clear();
					m_DockPanel.Dispose();
				}
			}

			// The thread-pool path returns after Invoke, so this runs only in the marshalled
			// call. clientCtrl_OnDisconnected and Disconnect fire it as well.
			if (m_ConnectionParameter.OnExtendedDisconnect != null)
			{
				m_ConnectionParameter.OnExtendedDisconnect(m_ConnectionParameter);
			}
		}
		/// <summary>
		/// One-shot: the timer is stopped before the panel is shown, so the panel is shown once per
		/// SelectDocument call.
		/// </summary>
		private void OnActivateTimedEvent(Object myObject, EventArgs myEventArgs)
		{
			m_ActivateTimer.Stop();
			m_DockPanel.Show();
		}
		/// <summary>
		/// Periodic refresh. It skips floating panels that are hidden or minimized but always
		/// refreshes docked MDI documents.
		/// </summary>
		private void OnRefreshThumbnailTimedEvent(Object myObject, EventArgs myEventArgs)
		{
			if (m_DockPanel.IsMdiDocument ||
				(m_DockPanel.Visible && m_DockPanel.FloatForm != null && m_DockPanel.FloatForm.Visible && m_DockPanel.FloatForm.WindowState != FormWindowState.Minimized))
			{
				if (m_DocumentRefreshThumbnail != null)
				{
					m_DocumentRefreshThumbnail(this);
				}
			}
		}
		/// <summary>
		/// One-shot thumbnail after activation or connect, taken only when the panel is visible and
		/// either docked as an MDI document or floating and not minimized.
		/// </summary>
		private void OnDocumentActivatedTimer(Object myObject, EventArgs myEventArgs)
		{
			m_DocumentActivatedTimer.Stop();

			if (m_DockPanel != null && m_DockPanel.Visible)
			{
				if (m_DockPanel.IsMdiDocument || (m_DockPanel.FloatForm != null && m_DockPanel.FloatForm.WindowState != FormWindowState.Minimized))
				{
					// DoEvents lets the freshly shown session paint before the thumbnail is
					// captured. It can also re-enter other UI handlers at this point.
					Application.DoEvents();
					if (m_DocumentRefreshThumbnail != null)
					{
						m_DocumentRefreshThumbnail(this);
					}
				}
			}
		}
		/// <summary>
		/// OnExtendedDisconnect runs before the reconnect check, so it fires even when the plugin
		/// keeps the container open.
		/// </summary>
		private void clientCtrl_OnDisconnected()
		{
			if (m_ConnectionParameter.OnExtendedDisconnect != null)
			{
				m_ConnectionParameter.OnExtendedDisconnect(m_ConnectionParameter);
			}

			// Plugins that implement reconnect and report CloseOnDisconnect = false keep the
			// container open. The close timer and the OnDisconnected notification are then both
			// skipped.
			if (typeof(IClientControlReconnect).IsInstanceOfType(m_clientCtrl)) //Does the plugin support reconnect functionality?
			{
				IClientControlReconnect iClientReconnect = (IClientControlReconnect)m_clientCtrl;
				if (!iClientReconnect.CloseOnDisconnect)
				{
					//Don't close container and stop reconnect
					return;
				}
			}
			// The timer is started before subscribers are notified; the panel is closed later
			// through CloseDockControl.
			m_CloseTimer.Start();

			if (m_OnDisconnected != null)
			{
				m_OnDisconnected(this);
			}
		}
		/// <summary>
		/// Example: a shift value of Ctrl and a char value of F2 give "Ctrl + F2". The file is
		/// looked up under the user's roaming application-data folder.
		/// </summary>
		private string GetICACloseHotkey()
		{
			// The close hotkey is read from the per-user INI file. Missing keys yield empty
			// strings, so the result then is just " + ".
			string strPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"ICAClient\APPSRV.INI");
			StringBuilder sbKeyChar = new StringBuilder(255);
			GetPrivateProfileString("WFClient", "Hotkey2Char", "", sbKeyChar, (uint)sbKeyChar.Capacity, strPath);
			StringBuilder sbKeyShift = new StringBuilder(255);
			GetPrivateProfileString("WFClient", "Hotkey2Shift", "", sbKeyShift, (uint)sbKeyShift.Capacity, strPath);

			return sbKeyShift.ToString() + " + " + sbKeyChar.ToString();
		}
		/// <summary>
		/// A fullscreen request from the client always enters plain fullscreen, never span.
		/// </summary>
		private void clientCtrl_OnRequestGoFullScreen()
		{
			MakeFullscreenOrSpan(false);
		}
		private void clientCtrl_OnRequestLeaveFullScreen()
		{
			LeaveFullscreenOrSpan();
		}
		private void clientCtrl_OnLoginCompleted()
		{
			if (!m_OnLoginCompletedFirst)
			{
				m_OnLoginCompletedFirst = true;
				if (m_OnLoginCompleted != null)
				{
					m_OnLoginCompleted(this);
				}
			}
		}
		/// <summary>
		/// Notifies OnConnected subscribers, then recomputes the toolbar, because Connect can
		/// change the parameter and its credentials. After that it sizes and places the float form
		/// and finally refreshes the thumbnail. Docked MDI documents skip the whole sizing block.
		/// </summary>
		private void clientCtrl_OnConnected()
		{
			if (m_OnConnected != null)
			{
				m_OnConnected(this);
			}

			FixToolstrip();
			FixAdminMenu();

			//if activated, resize window to connection screen size
			if (m_DockPanel != null && !m_DockPanel.IsMdiDocument && m_DockPanel.FloatForm != null)
			{
				//Find current screen
				Screen screen = GetScreen();

				//Indirect interface call and cast to type IClientControlMultiMonitor
				IClientControlMultiMonitor clientCtrlMultiMon = null;
				if (typeof(IClientControlMultiMonitor).IsInstanceOfType(m_clientCtrl))
				{
					clientCtrlMultiMon = (IClientControlMultiMonitor)m_clientCtrl;
				}

				// When the plugin asks to keep its existing position, every location and size
				// change below is skipped, except UseCustomSize.
				bool clientSizeChangingPlugin = false;

				//Check multimonitor settings and resize form if necessary
				if (typeof(IClientControlReconnect).IsInstanceOfType(m_clientCtrl))
				{
					if (((IClientControlReconnect)m_clientCtrl).ConnectUsingExistingPosition)
						clientSizeChangingPlugin = true;
				}

				// Only RDP connections that are not internal and whose client reports
				// multi-monitor move the client's form to the remote bounds.
				if (m_ConnectionParameter.Protocol == ConnectionProtocols.RDP)
				{
					if (m_ConnectionParameter.ConnPlace != ConnectionPlace.Internal)
					{
						if (clientCtrlMultiMon != null)
						{
							if (clientCtrlMultiMon.MultiMonitor)
							{
								m_MultiMonBounds = ((IClientControlMultiMonitor)m_clientCtrl).RemoteMonitorBounds;
								// The client form is moved to the top-left of the remote monitor
								// bounds unless the plugin keeps its existing position.
								Form clientForm = clientCtrlMultiMon.FindForm();
								int left = m_MultiMonBounds.Left;
								int top = m_MultiMonBounds.Top;
								Point p = new Point(left, top);
								if (!p.Equals(clientForm.Location) && !clientSizeChangingPlugin)
									clientForm.Location = p;
							}
						}
					}
				}

				// Cannot be null here, because the enclosing check already required FloatForm.
				Form form = GetCurrentFloatForm();

				// MonitorId -2 means "span across all monitors": no size or location is applied,
				// and SpanAcrossScreens takes over instead.
				if (m_ConnectionParameter.MonitorId != -2)
				{
					Size size;
					if (m_ConnectionParameter.Protocol == ConnectionProtocols.RDP &&
						!clientSizeChangingPlugin &&
						m_ConnectionParameter.ConnPlace != ConnectionPlace.Internal &&
						clientCtrlMultiMon != null &&
						clientCtrlMultiMon.MultiMonitor)
					{
						int width = m_MultiMonBounds.Width + 1;
						// The extra pixel on each side matches the +1 used in
						// MakeFullscreenOrSpan, and the toolbar height is added only when the tab
						// toolbar is shown, so the client area below the bar still gets the full
						// remote monitor bounds. Example: bounds 3840x1080 with a 24 pixel bar
						// give a client size of 3841x1105.
						int height = m_MultiMonBounds.Height + 1 + (CloudAdminCommon.Access.ConfigDataAccessor.LayoutSettings.ToolbarPositionTab != ToolbarPosition.Hidden ? barButtonItemDisconnect.Size.Height : 0);
						size = new Size(width, height);
					}
					else
					{
						// Reusing the current client size makes the equality check below skip the
						// resize.
						size = form.ClientSize;
					}

					// DoNotSetLocation applies to this one connect only; it is reset to false
					// after the resize block, so later connects resize normally.
					if (!size.Equals(form.ClientSize) && !this.ConnectionParameter.DoNotSetLocation && !clientSizeChangingPlugin)
					{
						form.ClientSize = size;
					}

					// A custom size is applied after the multi-monitor size, so it wins even when
					// the plugin asked to keep its existing position.
					if (m_ConnectionParameter.UseCustomSize)
					{
						form.ClientSize = new Size(m_ConnectionParameter.DisplayProperties.ResolutionX, m_ConnectionParameter.DisplayProperties.ResolutionY);
					}

					// Location and outer size are chosen from the placement. Embedded connections
					// without the taskbar go to the screen origin at full bounds; for example, a
					// 1920x1080 monitor placed right of the primary one gives (1920, 0) and
					// 1920x1080. Multi-monitor RDP uses the raw remote bounds instead.
					Point formLocationPoint;
					Size sz;
					if (m_ConnectionParameter.ConnPlace == ConnectionPlace.Embedded)
					{
						if (ConfigDataAccessor.ConnectionSettings.ShowLocalTaskbarFullscreen)
						{
							formLocationPoint = new Point(screen.WorkingArea.X, screen.WorkingArea.Y);
							if (m_ConnectionParameter.Protocol == ConnectionProtocols.RDP && clientCtrlMultiMon != null && clientCtrlMultiMon.MultiMonitor)
							{
								sz = new Size(m_MultiMonBounds.Width, m_MultiMonBounds.Height);
							}
							else
							{
								// For windowed and non-embedded forms the size is clamped to the
								// working area. Example: a 2000x1200 form on a 1920x1040 work area
								// becomes 1920x1040.
								sz = new Size(Math.Min(form.Size.Width, screen.WorkingArea.Width),
											  Math.Min(form.Size.Height, screen.WorkingArea.Height));
							}
						}
						else
						{
							formLocationPoint = new Point(screen.Bounds.X, screen.Bounds.Y);
							if (m_ConnectionParameter.Protocol == ConnectionProtocols.RDP && clientCtrlMultiMon != null && clientCtrlMultiMon.MultiMonitor)
							{
								sz = new Size(m_MultiMonBounds.Width, m_MultiMonBounds.Height);
							}
							else
							{
								sz = new Size(screen.Bounds.Width, screen.Bounds.Height);
							}
						}
					}
					else
					{
						// External and internal connections go to the working-area origin, with
						// the same clamping to the working area as shown above.
						formLocationPoint = new Point(screen.WorkingArea.X,
												  screen.WorkingArea.Y);
						sz = new Size(Math.Min(form.Size.Width, screen.WorkingArea.Width),
								Math.Min(form.Size.Height, screen.WorkingArea.Height));
					}

					// With SaveWindowPosition on, the position stored by SaveWindowSizePosition is
					// kept, and the form is not moved back to the screen corner.
					if (!this.ConnectionParameter.DoNotSetLocation && !ConfigDataAccessor.ConnectionSettings.SaveWindowPosition &&
						!formLocationPoint.Equals(form.Location) && !clientSizeChangingPlugin)
					{
						form.Location = formLocationPoint;
					}
					if (!sz.Equals(form.Size) && !clientSizeChangingPlugin)
						form.Size = sz;
				}
				else
				{
					//span accross all monitors
					SpanAcrossScreens(m_ConnectionParameter.MonitorId);
				}

			}

			// Reset after every connect, so the "keep location" request is consumed by the first
			// connect only.
			this.ConnectionParameter.DoNotSetLocation = false;

			if (m_DocumentRefreshThumbnail != null)
			{
				m_DocumentRefreshThumbnail(this);
			}

			// The thumbnail refresh is done immediately above and then again when the activated
			// timer fires, after pending paint messages are processed.
			m_DocumentActivatedTimer.Start();
		}
		/// <summary>
		/// Acts only on -2 with a symmetric monitor layout; any other id, or an asymmetric setup,
		/// does nothing.
		/// </summary>
		private void SpanAcrossScreens(int monitorId)
		{
			if (monitorId == -2)
			{
				//only work with symetric setups
				if (MonitorTools.SymetricMonitorSetup())
				{
					MakeFullscreenOrSpan(true);
				}
			}
		}
		private void clientCtrl_OnRequestContainerMinimize()
		{
			Form form = GetCurrentFloatForm();

			// Assumes the panel is floating; when docked, FloatForm is null and this throws.
			form.WindowState = FormWindowState.Minimized;
		}
		/// <summary>
		/// Returns null while the panel is docked.
		/// </summary>
		private Form GetCurrentFloatForm()
		{
			return m_DockPanel.FloatForm;
		}
		/// <summary>
		/// Closes without the close timer; CloseDockControl marshals to the UI thread itself when
		/// necessary.
		/// </summary>
		private void clientCtrl_OnConfirmClose()
		{
			CloseDockControl();
		}

		/// <summary>
		/// Prepares a newly floated panel's form: Normal state, a sizable border and a taskbar
		/// button. It wires the resize, activation and deactivation handlers, and the
		/// position-saving handlers only when SaveWindowPosition is on. Nothing happens when the
		/// panel has no float form.
		/// </summary>
		public void DocumentFloating()
		{
			Screen screen = GetScreen();

			Form form = GetCurrentFloatForm();
			if (form != null)
			{
				form.WindowState = FormWindowState.Normal;
				form.FormBorderStyle = FormBorderStyle.Sizable;
				form.ShowInTaskbar = true;
				form.Resize += FloatWindow_Resize;
				if (ConfigDataAccessor.ConnectionSettings.SaveWindowPosition)
				{
					form.LocationChanged += FloatingForm_LocationChanged;
					form.ResizeEnd += FloatingForm_ResizeEnd;
				}
				form.Activated += FloatWindow_Activated;
				form.Deactivate += FloatWindow_Deactivate;
			}
		}
		private void DockPanel_DockChanged(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Recomputes the Properties and Record buttons only when the panel has become an MDI
		/// document.
		/// </summary>
		private void m_DockControl_DockSituationChanged(object sender, EventArgs e)
		{
			if (m_DockPanel.IsMdiDocument)
			{
				TogglePropertiesAddConnectionButton();
			}
		}
		/// <summary>
		/// Same timer pattern as FloatWindow_Activated but without the DocumentActivated
		/// notification. The call is forwarded to the client when it implements
		/// IClientControlSelected.
		/// </summary>
		public void DocumentSelected()
		{
			// This can be called before construction has created the timers, so the null check
			// guards that early call.
			if (m_DocumentActivatedTimer == null) return;
			m_DocumentActivatedTimer.Interval = 100;
			m_DocumentActivatedTimer.Start();
			if (ConfigDataAccessor.ConnectionSettings.ThumbnailRefreshInterval > 0)
			{
				m_RefreshThumbnailTimer.Interval = ConfigDataAccessor.ConnectionSettings.ThumbnailRefreshInterval;
				m_RefreshThumbnailTimer.Start();
			}

			IClientControlSelected iClientSelected = m_clientCtrl as IClientControlSelected;
			if (iClientSelected != null)
			{
				iClientSelected.DocumentSelected();
			}
		}
		/// <summary>
		/// Stops both thumbnail timers; the null checks allow calls before construction has created
		/// them.
		/// </summary>
		public void DocumentDeselected()
		{
			if (m_DocumentActivatedTimer != null && m_DocumentActivatedTimer.Enabled)
				m_DocumentActivatedTimer.Stop();

			if (m_RefreshThumbnailTimer != null && m_RefreshThumbnailTimer.Enabled)
				m_RefreshThumbnailTimer.Stop();
		}
		//Set Focus of Docked Control on Mouseclick
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			if (m.Msg == WM_MOUSEACTIVATE)
			{
				// Focus is moved only when focus is outside this control, so clicks inside an
				// already focused session are not disturbed. Exceptions are swallowed so a failing
				// focus change cannot block the mouse message, which base.WndProc still receives.
				if (!this.ContainsFocus)
				{
					try
					{
						((Control)m_clientCtrl).Select();
						((Control)m_clientCtrl).Focus();

						// After the client is focused, the dock panel holding it is selected as
						// well.
						DockPanel dockPanel = CloudAdminCommon.Helper.DockHelper.GetDockPanelOfControl((Control)m_clientCtrl);

						if (dockPanel != null)
						{
							dockPanel.Select();
							dockPanel.Focus();
						}
					}
					catch (Exception) { }
				}
			}
			base.WndProc(ref m);
		}
		/// <summary>
		/// Only closes the panel. Unlike CloseDockControl, it neither disposes the panel nor raises
		/// OnExtendedDisconnect.
		/// </summary>
		public void CloseDocument()
		{
			this.m_DockPanel.Close();
		}
		/// <summary>
		/// A minimized float form is restored first. MDI documents are shown at once, while
		/// floating panels are selected and shown later by m_ActivateTimer.
		/// </summary>
		public void SelectDocument()
		{
			DocumentSelected();
			if (m_DockPanel.FloatForm != null && m_DockPanel.FloatForm.WindowState == FormWindowState.Minimized)
			{
				m_DockPanel.FloatForm.WindowState = FormWindowState.Normal;
			}
			if (m_DockPanel.IsMdiDocument)
			{
				m_DockPanel.Show();
				return;
			}

			if (m_DockPanel.FloatForm != null)
			{
				m_DockPanel.FloatForm.Select();
			}

			// Floating panels are shown again after 200 ms by m_ActivateTimer, after the float
			// form has been restored and selected.
			m_ActivateTimer.Start();
		}
		/// <summary>
		/// Replaces the parameter given to the constructor, so later toolbar fixes and sizing read
		/// this one. The credentials are parsed before the client reads
		/// connParams.CredentialsParameter, and the plugin's result is returned unchanged.
		/// </summary>
		public bool Connect(ConnectionParameter connParams)
		{
			m_ConnectionParameter = connParams;

			CredArgumentsParser parser = new CredArgumentsParser();
			parser.ParseConnectionCredentials(connParams);

			return m_clientCtrl.Connect(connParams, connParams.CredentialsParameter);
		}
		/// <summary>
		/// Asks the plugin to disconnect and then raises OnExtendedDisconnect directly, whatever
		/// the client does next.
		/// </summary>
		public void Disconnect()
		{
			m_clientCtrl.Disconnect();

			if (m_ConnectionParameter.OnExtendedDisconnect != null)
			{
				m_ConnectionParameter.OnExtendedDisconnect(m_ConnectionParameter);
			}
		}
		/// <summary>
		/// DesktopWidth, DesktopHeight and SizeAdjusted pass the plugin's values through without
		/// change.
		/// </summary>
		public int DesktopWidth
		{
			get { return (m_clientCtrl.DesktopWidth); }
		}
		public int DesktopHeight
		{
			get { return (m_clientCtrl.DesktopHeight); }
		}
		public bool SizeAdjusted
		{
			get { return (m_clientCtrl.SizeAdjusted); }
		}
		public IntPtr WndHandle
		{
			// Reading Handle makes Windows Forms create the client's window handle if it does not
			// exist yet.
			get { return ((Control)m_clientCtrl).Handle; }
		}
		public void WndSelect()
		{
			((Control)m_clientCtrl).Select();
		}

		#region IConnectionDocument
		/// <summary>
		/// Setting any of these delegate properties replaces all earlier subscribers rather than
		/// adding to them.
		/// </summary>
		public DocumentEventHandlerDelegate DocumentClosing
		{
			get { return m_DocumentClosing; }
			set { m_DocumentClosing = value; }
		}
		public DocumentEventHandlerDelegate DocumentActivated
		{
			get { return m_DocumentActivated; }
			set { m_DocumentActivated = value; }
		}
		public DocumentEventHandlerDelegate DocumentRefreshThumbnail
		{
			get { return m_DocumentRefreshThumbnail; }
			set { m_DocumentRefreshThumbnail = value; }
		}
		public DocumentEventHandlerDelegate OnConnected
		{
			get { return m_OnConnected; }
			set { m_OnConnected = value; }
		}
		public DocumentEventHandlerDelegate OnDisconnected
		{
			get { return m_OnDisconnected; }
			set { m_OnDisconnected = value; }
		}
		public DocumentEventHandlerDelegate OnLoginCompleted
		{
			get { return m_OnLoginCompleted; }
			set { m_OnLoginCompleted = value; }
		}
		public string Title
		{
			// The title is the dock panel's caption text, so it shows on the tab or window
			// caption.
			get { return this.DockPanel.Text; }
			set { this.DockPanel.Text = value; }
		}

		public string UserName
		{
			get { return m_UserName; }
			set { m_UserName = value; }
		}

		public IClientControl ClientControl
		{
			get { return m_clientCtrl; }
		}
		#endregion

		#region Menu
		/// <summary>
		/// Plain fullscreen is entered by floating the panel and asking the client for fullscreen.
		/// m_FullscreenActive is set right away here, and again in the timer tick once the
		/// controller has switched.
		/// </summary>
		private void FullscreenWindow()
		{
			// The click toggles: it leaves fullscreen only when in plain fullscreen. From span
			// mode it enters fullscreen instead.
			if (m_DockPanel.FloatForm != null && m_fsController != null && m_fsController.IsFullscreen && !m_span)
			{
				m_clientCtrl.LeaveFullScreen();
				m_FullscreenActive = false;
			}
			else
			{
				m_DockPanel.MakeFloat();
				m_clientCtrl.FullScreen();
				m_FullscreenActive = true;
			}
		}

		/// <summary>
		/// Span is left directly through LeaveFullscreenOrSpan; plain fullscreen is left through
		/// the client instead.
		/// </summary>
		private void SpanWindow()
		{
			if (m_DockPanel.FloatForm != null && m_fsController != null && m_fsController.IsFullscreen && m_span)
			{
				LeaveFullscreenOrSpan();
			}
			else
			{
				// Span needs more than one monitor and a symmetric layout. Otherwise the user gets
				// an info message and nothing changes.
				if (MonitorTools.GetMonitorCount() > 1 && MonitorTools.SymetricMonitorSetup())
				{
					m_DockPanel.MakeFloat();
					SpanAcrossScreens(-2);
				}
				else
				{
					MessagesAccessor.Messages.AddMessage(this, MessageTypes.Information, Properties.Resources.MessageBox_SpanNotPossible);
				}
			}
		}
		/// <summary>
		/// Captures only the client control. Clipboard mode writes no file and shows no dialog. Any
		/// failure, whether capture, folder creation or saving, is reported as an error message
		/// instead of being thrown.
		/// </summary>
		private void SaveScreenshot()
		{
			try
			{
				Image screenshot = ScreenCapture.CaptureWindowNoThumb((Control)m_clientCtrl);

				if (screenshot == null)
					return;

				if (ConfigDataAccessor.MediaSettings.CopyScreenshotToClipboard)
				{
					Clipboard.SetImage(screenshot);
				}
				else
				{
					string screenshotpath = String.Empty;
					// The folder next to the settings file is used whenever the default is chosen
					// or no custom location is set.
					if (ConfigDataAccessor.MediaSettings.DefaultLocationScreenshot || String.IsNullOrEmpty(ConfigDataAccessor.MediaSettings.CustomLocationScreenshot))
					{
						screenshotpath = Path.Combine(CommonHelper.Helper.Files.GetDirectoryFromPath(ConfigDataAccessor.SettingsFilePath), "screens");
					}
					else
					{
						screenshotpath = ConfigDataAccessor.MediaSettings.CustomLocationScreenshot;
					}

					// The file name is built from the item text and a timestamp, then passed
					// through Files.GetSafePath, because the item text may contain characters that
					// are invalid in a path.
					string filename = Files.GetSafePath("screen_" + m_ConnectionParameter.BaseItem.Text + "_" + DateTime.Now.ToString("dd-MM-yy_HH.mm.ss") + ".png");
					if (!Directory.Exists(screenshotpath))
					{
						Directory.CreateDirectory(screenshotpath);
					}
					string output = Path.Combine(screenshotpath, filename);

					// A file with the same name in the same second is overwritten, because the
					// timestamp has one-second resolution.
					screenshot.Save(output, System.Drawing.Imaging.ImageFormat.Png);

					if (ConfigDataAccessor.MediaSettings.ShowConfirmationDialog)
					{
						using (ScreenshotVideoSaveDialog dlg = new ScreenshotVideoSaveDialog())
						{
							dlg.ScreenshotVideoPath = output;
							dlg.ScreenshotImage = screenshot;
							dlg.ShowDialog();
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, Properties.Resources.MessageBox_ErrorSavingScreenshot, ex);
			}
		}
		#endregion
		#region IDockControlContextMenu Members

		/// <summary>
		/// Each read builds new menu items with current enabled states, so the result is not
		/// cached.
		/// </summary>
		public List<DXMenuItem> ContextMenuItems
		{
			get
			{
				return CreateContextMenu();
			}
		}

		/// <summary>
		/// These wrappers forward to the matching toolbar handlers with null arguments; none of
		/// those handlers reads its sender or event arguments.
		/// </summary>
		private void MenuItemChangeColor_Click(object sender, EventArgs e)
		{
			barButtonItemChangeColor_ItemClick(null, null);
		}
		private void MenuItemSendMessage_Click(object sender, EventArgs e)
		{
			barButtonItemSendMessage_ItemClick(null, null);
		}
		private void MenuItemLogoff_Click(object sender, EventArgs e)
		{
			barButtonItemLogoffAllUsers_ItemClick(null, null);
		}
		private void MenuItemShutdown_Click(object sender, EventArgs e)
		{
			barButtonItemShutdown_ItemClick(null, null);
		}
		private void MenuItemRestart_Click(object sender, EventArgs e)
		{
			barButtonItemRestart_ItemClick(null, null);
		}
		private void MenuItemProperties_Click(object sender, EventArgs e)
		{
			barButtonItemProperties_ItemClick(null, null);
		}
		private void MenuItemVideoRecording_Click(object sender, EventArgs e)
		{
			barButtonItemRecord_ItemClick(null, null);
		}
		private void MenuItemScreenshot_Click(object sender, EventArgs e)
		{
			barButtonItemScreenshot_ItemClick(null, null);
		}
		private void MenuItemSpanAcrossAllMonitors_Click(object sender, EventArgs e)
		{
			barButtonItemSpan_ItemClick(null, null);
		}
		private void MenuItemFullscreen_Click(object sender, EventArgs e)
		{
			barButtonItemFullscreen_ItemClick(null, null);

		}
		private void MenuItemDuplicate_Click(object sender, EventArgs e)
		{
			barButtonItemDuplicate_ItemClick(null, null);
		}
		private void MenuItemReconnect_Click(object sender, EventArgs e)
		{
			barButtonItemReconnect_ItemClick(null, null);
		}
		private void MenuItemDisconnect_Click(object sender, EventArgs e)
		{
			barButtonItemDisconnect_ItemClick(null, null);
		}

		#endregion
		private void barButtonItemDisconnect_ItemClick(object sender, ItemClickEventArgs e)
		{
			CloudAdminCommon.Access.ConnectionManagerAccessor.ConnectionManager.Disconnect(this);
		}

		/// <summary>
		/// Passes no credentials and no options, unlike the reconnect-as paths, which supply a
		/// credential.
		/// </summary>
		private void barButtonItemReconnect_ItemClick(object sender, ItemClickEventArgs e)
		{
			CloudAdminCommon.Access.ConnectionManagerAccessor.ConnectionManager.Reconnect(this, null, null);
		}

		/// <summary>
		/// Opens another connection from this control's current parameter object through the
		/// connection manager.
		/// </summary>
		private void barButtonItemDuplicate_ItemClick(object sender, ItemClickEventArgs e)
		{
			CloudAdminCommon.Access.ConnectionManagerAccessor.ConnectionManager.Connect(this.ConnectionParameter);
		}

		private void barButtonItemFullscreen_ItemClick(object sender, ItemClickEventArgs e)
		{
			FullscreenWindow();
		}
		private void barButtonItemSpan_ItemClick(object sender, ItemClickEventArgs e)
		{
			SpanWindow();
		}
		private void barButtonItemScreenshot_ItemClick(object sender, ItemClickEventArgs e)
		{
			SaveScreenshot();
		}
		private void barButtonItemRecord_ItemClick(object sender, ItemClickEventArgs e)
		{
			ExecuteVideoRecording();
		}
		private void barButtonItemProperties_ItemClick(object sender, ItemClickEventArgs e)
		{
			OpenProperties();
		}

		/// <summary>
		/// Restart and shutdown share one helper for a one-item list; the final argument is true
		/// for restart and false for shutdown.
		/// </summary>
		private void barButtonItemRestart_ItemClick(object sender, ItemClickEventArgs e)
		{
			WindowsShutdownRestartHelper.OnShutdownOrRestartServer(new List<Guid> { m_ConnectionParameter.BaseItem.ItemId }, true, true);
		}

		private void barButtonItemShutdown_ItemClick(object sender, ItemClickEventArgs e)
		{
			WindowsShutdownRestartHelper.OnShutdownOrRestartServer(new List<Guid> { m_ConnectionParameter.BaseItem.ItemId }, true, false);
		}

		/// <summary>
		/// Log off and send message share one helper; the first argument is false for log off and
		/// true for send message.
		/// </summary>
		private void barButtonItemLogoffAllUsers_ItemClick(object sender, ItemClickEventArgs e)
		{
			WindowsShutdownRestartHelper.OnLogOffOrSendMessageAll(false, new List<IBaseItem> { m_ConnectionParameter.BaseItem });
		}

		private void barButtonItemSendMessage_ItemClick(object sender, ItemClickEventArgs e)
		{
			WindowsShutdownRestartHelper.OnLogOffOrSendMessageAll(true, new List<IBaseItem> { m_ConnectionParameter.BaseItem });
		}
		/// <summary>
		/// Toggles recording. Starting resolves the folder and file name, picks the codec and
		/// creates the Recorder. Stopping disposes the recorder, restores the button and opens the
		/// save dialog.
		/// </summary>
		private void ExecuteVideoRecording()
		{
			if (!m_IsRecording)
			{
				string recpath = String.Empty;
				if (ConfigDataAccessor.MediaSettings.DefaultLocationVideos || String.IsNullOrEmpty(ConfigDataAccessor.MediaSettings.CustomLocationVideos))
				{
					recpath = Path.Combine(CommonHelper.Helper.Files.GetDirectoryFromPath(ConfigDataAccessor.SettingsFilePath), "videos");
				}
				else
				{
					recpath = ConfigDataAccessor.MediaSettings.CustomLocationVideos;
				}

				// The name carries the item text and a second-resolution timestamp, so two
				// recordings started within the same second of the same item produce the same
				// name.
				string filename = Files.GetSafePath("video_" + m_ConnectionParameter.BaseItem.Text + "_" + DateTime.Now.ToString("dd-MM-yy_HH.mm.ss") + ".wmv");

				// A folder that cannot be created is reported, and no recording starts.
				if (!Directory.Exists(recpath))
				{
					try
					{
						Directory.CreateDirectory(recpath);
					}
					catch (Exception ex)
					{
						MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, Properties.Resources.MessageBox_ErrorCreatingDirectory, ex);
						return;
					}
				}

				filePath = Path.Combine(recpath, filename);

				// MediaSettings.Codec is an index from 0 to 6 selecting the codec. Any other value
				// falls back to MotionJpeg, not to the DivX initial value.
				SharpAvi.FourCC codec = SharpAvi.CodecIds.DivX;
				switch (ConfigDataAccessor.MediaSettings.Codec)
				{
					case 0:
						codec = SharpAvi.CodecIds.DivX;
						break;

					case 1:
						codec = SharpAvi.CodecIds.MicrosoftMpeg4V2;
						break;
					case 2:
						codec = SharpAvi.CodecIds.MicrosoftMpeg4V3;
						break;
					case 3:
						codec = SharpAvi.CodecIds.MotionJpeg;
						break;
					case 4:
						codec = SharpAvi.CodecIds.Uncompressed;
						break;
					case 5:
						codec = SharpAvi.CodecIds.X264;
						break;
					case 6:
						codec = SharpAvi.CodecIds.Xvid;
						break;
					default:
						codec = SharpAvi.CodecIds.MotionJpeg;
						break;
				}

				// When creating the Recorder fails, m_IsRecording stays false and the button keeps
				// its start state, so the next click tries again.
				try
				{
					Control clientControl = (Control)this.m_clientCtrl;
					// The capture rectangle is fixed at start in screen coordinates. Moving or
					// resizing the window afterwards does not move the recorded area.
					RecorderParams rp = new RecorderParams(filePath, ConfigDataAccessor.MediaSettings.FramesPerSecond, codec, ConfigDataAccessor.MediaSettings.Quality, clientControl.PointToScreen(Point.Empty).X, clientControl.PointToScreen(Point.Empty).Y, clientControl.Size.Width, clientControl.Size.Height);
					recorder = new Recorder(rp);
					m_IsRecording = true;
					SwitchVideoRecordItems(true);
				}
				catch (Exception ex)
				{
					MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, "Error recording video", ex);
				}
			}
			else
			{
				// The flag is cleared before Dispose, so a Dispose that throws does not leave the
				// control stuck in recording mode.
				m_IsRecording = false;
				recorder.Dispose();
				SwitchVideoRecordItems(false);

				// Shown modeless with Show, so the method returns while the dialog stays open; the
				// screenshot path uses a modal dialog instead.
				ScreenshotVideoSaveDialog dlg = new ScreenshotVideoSaveDialog();
				dlg.ScreenshotVideoPath = filePath;
				dlg.IsVideo = true;
				dlg.StartPosition = FormStartPosition.CenterScreen;
				dlg.Show();
			}
		}
		/// <summary>
		/// Stored items are reloaded from the database, falling back to the in-memory item when the
		/// id is not found. A quick-connect item is instead saved as a new connection under the
		/// folder selected in the tree.
		/// </summary>
		private void OpenProperties()
		{
			IBaseItem item;

			if (m_ConnectionParameter.BaseItem.ItemId != GlobalIds.ID_FOR_QUICKCONNECT)
			{
				item = DataAccessor.BaseItemGet(m_ConnectionParameter.BaseItem.ItemId);
				if (item == null)
				{
					DesktopAccessor.DesktopInterface.OpenPropertiesDialog(m_ConnectionParameter.BaseItem);
				}
				else
				{
					DesktopAccessor.DesktopInterface.OpenPropertiesDialog(item);
				}
			}
			else
			{
				//QuickConnect, so insert a database entry with the loaded properties
				Guid selectedId = DesktopAccessor.DesktopInterface.SelectedNodeId;
				IBaseItem parent = DataAccessor.BaseItemGet(selectedId);

				// A null parent still passes this check; the item is then created with an id that
				// has no matching node, and no tree refresh follows.
				if (parent != null && parent.NodeTypeId != NodeTypeIds.FolderConnections)
				{
					MessagesAccessor.Messages.AddMessage(this, MessageTypes.Information, Properties.Resources.MessageBox_QCConnectionNoFolderSelected);
					return;
				}

				// Giving the quick-connect item a new id turns it into a regular connection, so
				// later calls no longer take this branch.
				m_ConnectionParameter.BaseItem.ItemId = Guid.NewGuid();
				m_ConnectionParameter.BaseItem.ParentItemId = selectedId;
				m_ConnectionParameter.BaseItem.ImageId = ImageIds.Connection;
				m_ConnectionParameter.BaseItem.NodeTypeId = NodeTypeIds.Connection;

				// The base item is written first and its property rows afterwards, each keyed by
				// the new ItemId.
				DataAccessor.BaseItemSet(m_ConnectionParameter.BaseItem);

				PropertiesItemData data = new PropertiesItemData();
				data.ItemId = m_ConnectionParameter.BaseItem.ItemId;
				data.PropertiesId = NodeRolePropertyIds.BaseDisplay;
				data.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(DisplayProperties), m_ConnectionParameter.DisplayProperties);
				DataAccessor.PropertiesSet(m_ConnectionParameter.BaseItem, data);

				data = new PropertiesItemData();
				data.ItemId = m_ConnectionParameter.BaseItem.ItemId;
				data.PropertiesId = NodeRolePropertyIds.ConnectionProperties;
				data.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(CloudAdminCommon.DataObjects.ConnectionProperties), m_ConnectionParameter.ConnectionProperties);
				DataAccessor.PropertiesSet(m_ConnectionParameter.BaseItem, data);

				// A credential assignment is written only when the credential has its own
				// BaseItem, and it records that item's id.
				if (m_ConnectionParameter.CredentialsParameter != null)
				{
					if (m_ConnectionParameter.CredentialsParameter.BaseItem != null)
					{
						AssignedCredentialsProperties credprops = new AssignedCredentialsProperties();
						credprops.CredentialsId = m_ConnectionParameter.CredentialsParameter.BaseItem.ItemId;

						data = new PropertiesItemData();
						data.ItemId = m_ConnectionParameter.BaseItem.ItemId;
						data.PropertiesId = NodeRolePropertyIds.CredAssignment;
						data.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(AssignedCredentialsProperties), credprops);
						DataAccessor.PropertiesSet(m_ConnectionParameter.BaseItem, data);
					}
				}

				//Refresh parent node
				if (parent != null)
				{
					DesktopAccessor.DesktopInterface.RefreshNodeChilds(parent);
				}

				MessagesAccessor.Messages.AddMessage(this, MessageTypes.Information, Properties.Resources.MessageBox_QCConnectionAdded);
			}
		}

		private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			barButtonItemDisconnect_ItemClick(null, null);
		}

		private void barButtonItemChangeColor_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The new colour is stored on the parameter even when the panel does not use custom
			// colours. Repainting happens only for CustomDockPanel with custom colours on.
			this.ConnectionParameter.CustomBackColor = RandomColorGenerator.GetRandomColorFromSet();
			if (m_DockPanel is CloudAdminCommon.Helper.CustomDockPanel && ((CustomDockPanel)m_DockPanel).UseCustomBackColor)
			{
				((CustomDockPanel)m_DockPanel).CustomBackColor = this.ConnectionParameter.CustomBackColor;
				CloudAdminCommon.Helper.CustomBarHelper.SetBackColorOfBar(bar1, ((CustomDockPanel)m_DockPanel).CustomBackColor);
				m_DockPanel.Refresh();
				DesktopAccessor.DesktopInterface.RedrawTabs();
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// The order of bar1.LinksPersistInfo fixes the toolbar order. Links created with true
		/// start a new group before Fullscreen, Screenshot and Properties. MaxItemId 17 is one
		/// above the highest item Id in use, 16.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.sendCtrlAltDelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sendCtrlEscToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.openChatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openFileTransferToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.autoSizeModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.noAutoSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aspectAutoSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.freeAutoSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.switchMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.refreshScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barButtonItemDisconnect = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemReconnect = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemReconnectAs = new DevExpress.XtraBars.BarSubItem();
			this.barButtonItemDuplicate = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemFullscreen = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemSpan = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemScreenshot = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemRecord = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItemAdministration = new DevExpress.XtraBars.BarSubItem();
			this.barButtonItemRestart = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemShutdown = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemLogoffAllUsers = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemSendMessage = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItemExtApp = new DevExpress.XtraBars.BarSubItem();
			this.barButtonItemProperties = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.barButtonItemChangeColor = new DevExpress.XtraBars.BarButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			this.SuspendLayout();
			// 
			// sendCtrlAltDelToolStripMenuItem
			// 
			this.sendCtrlAltDelToolStripMenuItem.Name = "sendCtrlAltDelToolStripMenuItem";
			this.sendCtrlAltDelToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			this.sendCtrlAltDelToolStripMenuItem.Text = "Send Ctrl+Alt+Del";
			// 
			// sendCtrlEscToolStripMenuItem
			// 
			this.sendCtrlEscToolStripMenuItem.Name = "sendCtrlEscToolStripMenuItem";
			this.sendCtrlEscToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			this.sendCtrlEscToolStripMenuItem.Text = "Send Ctrl+Esc";
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(167, 6);
			// 
			// openChatToolStripMenuItem
			// 
			this.openChatToolStripMenuItem.Name = "openChatToolStripMenuItem";
			this.openChatToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			this.openChatToolStripMenuItem.Text = "Open Chat";
			// 
			// openFileTransferToolStripMenuItem
			// 
			this.openFileTransferToolStripMenuItem.Name = "openFileTransferToolStripMenuItem";
			this.openFileTransferToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			this.openFileTransferToolStripMenuItem.Text = "Open File Transfer";
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(167, 6);
			// 
			// autoSizeModeToolStripMenuItem
			// 
			this.autoSizeModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.noAutoSizeToolStripMenuItem,
				this.aspectAutoSizeToolStripMenuItem,
				this.freeAutoSizeToolStripMenuItem});
			this.autoSizeModeToolStripMenuItem.Name = "autoSizeModeToolStripMenuItem";
			this.autoSizeModeToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			this.autoSizeModeToolStripMenuItem.Text = "Auto Size Mode";
			// 
			// noAutoSizeToolStripMenuItem
			// 
			this.noAutoSizeToolStripMenuItem.Name = "noAutoSizeToolStripMenuItem";
			this.noAutoSizeToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
			this.noAutoSizeToolStripMenuItem.Text = "No Auto Size";
			// 
			// aspectAutoSizeToolStripMenuItem
			// 
			this.aspectAutoSizeToolStripMenuItem.Name = "aspectAutoSizeToolStripMenuItem";
			this.aspectAutoSizeToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
			this.aspectAutoSizeToolStripMenuItem.Text = "Aspect Auto Size";
			// 
			// freeAutoSizeToolStripMenuItem
			// 
			this.freeAutoSizeToolStripMenuItem.Name = "freeAutoSizeToolStripMenuItem";
			this.freeAutoSizeToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
			this.freeAutoSizeToolStripMenuItem.Text = "Free Auto Size";
			// 
			// switchMonitorToolStripMenuItem
			// 
			this.switchMonitorToolStripMenuItem.Name = "switchMonitorToolStripMenuItem";
			this.switchMonitorToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			this.switchMonitorToolStripMenuItem.Text = "Switch Monitor";
			// 
			// viewOnlyToolStripMenuItem
			// 
			this.viewOnlyToolStripMenuItem.Name = "viewOnlyToolStripMenuItem";
			this.viewOnlyToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			this.viewOnlyToolStripMenuItem.Text = "View Only";
			// 
			// refreshScreenToolStripMenuItem
			// 
			this.refreshScreenToolStripMenuItem.Name = "refreshScreenToolStripMenuItem";
			this.refreshScreenToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			this.refreshScreenToolStripMenuItem.Text = "Refresh Screen";
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowQuickCustomization = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
				this.bar1});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				this.barButtonItemDisconnect,
				this.barButtonItemReconnect,
				this.barButtonItemDuplicate,
				this.barButtonItemFullscreen,
				this.barButtonItemSpan,
				this.barButtonItemScreenshot,
				this.barButtonItemRecord,
				this.barSubItemAdministration,
				this.barSubItemExtApp,
				this.barButtonItemProperties,
				this.barButtonItemRestart,
				this.barButtonItemShutdown,
				this.barButtonItemLogoffAllUsers,
				this.barButtonItemSendMessage,
				this.barButtonItemReconnectAs,
				this.barButtonItemChangeColor});
			this.barManager1.MaxItemId = 17;
			this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemTextEdit1});
			// 
			// bar1
			// 
			this.bar1.BarName = "Tools";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDisconnect),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemReconnect),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemReconnectAs),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDuplicate),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFullscreen, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSpan),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemScreenshot, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRecord),
				new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemAdministration),
				new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemExtApp),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemProperties, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemChangeColor)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DisableClose = true;
			this.bar1.OptionsBar.DisableCustomization = true;
			this.bar1.OptionsBar.DrawBorder = false;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Tools";
			// 
			// barButtonItemDisconnect
			// 
			this.barButtonItemDisconnect.Caption = "Disconnect";
			this.barButtonItemDisconnect.Id = 0;
			this.barButtonItemDisconnect.Name = "barButtonItemDisconnect";
			this.barButtonItemDisconnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDisconnect_ItemClick);
			// 
			// barButtonItemReconnect
			// 
			this.barButtonItemReconnect.Caption = "Reconnect";
			this.barButtonItemReconnect.Id = 1;
			this.barButtonItemReconnect.Name = "barButtonItemReconnect";
			this.barButtonItemReconnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemReconnect_ItemClick);
			// 
			// barButtonItemReconnectAs
			// 
			this.barButtonItemReconnectAs.Caption = "Reconnect As";
			this.barButtonItemReconnectAs.Id = 15;
			this.barButtonItemReconnectAs.Name = "barButtonItemReconnectAs";
			this.barButtonItemReconnectAs.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			// 
			// barButtonItemDuplicate
			// 
			this.barButtonItemDuplicate.Caption = "Duplicate";
			this.barButtonItemDuplicate.Id = 2;
			this.barButtonItemDuplicate.Name = "barButtonItemDuplicate";
			this.barButtonItemDuplicate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDuplicate_ItemClick);
			// 
			// barButtonItemFullscreen
			// 
			this.barButtonItemFullscreen.Caption = "Fullscreen";
			this.barButtonItemFullscreen.Id = 3;
			this.barButtonItemFullscreen.Name = "barButtonItemFullscreen";
			this.barButtonItemFullscreen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemFullscreen_ItemClick);
			// 
			// barButtonItemSpan
			// 
			this.barButtonItemSpan.Caption = "Span";
			this.barButtonItemSpan.Id = 4;
			this.barButtonItemSpan.Name = "barButtonItemSpan";
			this.barButtonItemSpan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSpan_ItemClick);
			// 
			// barButtonItemScreenshot
			// 
			this.barButtonItemScreenshot.Caption = "Screenshot";
			this.barButtonItemScreenshot.Id = 5;
			this.barButtonItemScreenshot.Name = "barButtonItemScreenshot";
			this.barButtonItemScreenshot.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemScreenshot_ItemClick);
			// 
			// barButtonItemRecord
			// 
			this.barButtonItemRecord.Caption = "Record";
			this.barButtonItemRecord.Id = 6;
			this.barButtonItemRecord.Name = "barButtonItemRecord";
			this.barButtonItemRecord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRecord_ItemClick);
			// 
			// barSubItemAdministration
			// 
			this.barSubItemAdministration.Caption = "Administration";
			this.barSubItemAdministration.Id = 7;
			this.barSubItemAdministration.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRestart),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemShutdown),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLogoffAllUsers),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSendMessage)});
			this.barSubItemAdministration.MenuAppearance.AppearanceMenu.Normal.Options.UseImage = true;
			this.barSubItemAdministration.Name = "barSubItemAdministration";
			this.barSubItemAdministration.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			// 
			// barButtonItemRestart
			// 
			this.barButtonItemRestart.Caption = "Restart";
			this.barButtonItemRestart.Id = 10;
			this.barButtonItemRestart.Name = "barButtonItemRestart";
			this.barButtonItemRestart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRestart_ItemClick);
			// 
			// barButtonItemShutdown
			// 
			this.barButtonItemShutdown.Caption = "Shutdown";
			this.barButtonItemShutdown.Id = 11;
			this.barButtonItemShutdown.Name = "barButtonItemShutdown";
			this.barButtonItemShutdown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShutdown_ItemClick);
			// 
			// barButtonItemLogoffAllUsers
			// 
			this.barButtonItemLogoffAllUsers.Caption = "Logoff all users";
			this.barButtonItemLogoffAllUsers.Id = 12;
			this.barButtonItemLogoffAllUsers.Name = "barButtonItemLogoffAllUsers";
			this.barButtonItemLogoffAllUsers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLogoffAllUsers_ItemClick);
			// 
			// barButtonItemSendMessage
			// 
			this.barButtonItemSendMessage.Caption = "Send Message";
			this.barButtonItemSendMessage.Id = 13;
			this.barButtonItemSendMessage.Name = "barButtonItemSendMessage";
			this.barButtonItemSendMessage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSendMessage_ItemClick);
			// 
			// barSubItemExtApp
			// 
			this.barSubItemExtApp.Caption = "Ext.App.";
			this.barSubItemExtApp.Id = 8;
			this.barSubItemExtApp.Name = "barSubItemExtApp";
			this.barSubItemExtApp.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			// 
			// barButtonItemProperties
			// 
			this.barButtonItemProperties.Caption = "Properties";
			this.barButtonItemProperties.Id = 9;
			this.barButtonItemProperties.Name = "barButtonItemProperties";
			this.barButtonItemProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemProperties_ItemClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManager1;
			this.barDockControlTop.Size = new System.Drawing.Size(996, 20);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 316);
			this.barDockControlBottom.Manager = this.barManager1;
			this.barDockControlBottom.Size = new System.Drawing.Size(996, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 20);
			this.barDockControlLeft.Manager = this.barManager1;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 296);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(996, 20);
			this.barDockControlRight.Manager = this.barManager1;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 296);
			// 
			// repositoryItemTextEdit1
			// 
			this.repositoryItemTextEdit1.AutoHeight = false;
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			// 
			// barButtonItemChangeColor
			// 
			this.barButtonItemChangeColor.Caption = "Change Color";
			this.barButtonItemChangeColor.Id = 16;
			this.barButtonItemChangeColor.Name = "barButtonItemChangeColor";
			this.barButtonItemChangeColor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemChangeColor_ItemClick);
			// 
			// ConnectionControl
			// 
			this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Appearance.Options.UseFont = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ConnectionControl";
			this.Size = new System.Drawing.Size(996, 316);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
