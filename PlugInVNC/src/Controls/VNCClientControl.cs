/*
 * Hosts a ViewerX ActiveX VNC viewer inside a WinForms user control and adapts it to the host's
 * client-control interfaces. Connect copies the stored connection, experience and resource
 * property lists onto the ActiveX object, then starts an asynchronous connect; the viewer's
 * Connected and Disconnected events update m_Connected and are forwarded to the host. A DevExpress
 * bar menu and a context menu share the same click handlers, which route to keyboard, chat,
 * file-transfer, monitor, view-only, autosize and refresh actions. Screen refreshes are debounced
 * through m_RefreshTimer. Reconnects can reuse the same window by deferring Connect until the
 * Disconnected event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AxViewerX;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using PlugInVNC.DataObjects;
using PlugInVNC.Properties;
using CloudAdminResources;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using ViewerX;
using prileno.vSIT2;
using Resources = PlugInVNC.Properties.Resources;

namespace PlugInVNC.Controls
{
	/// <summary>
	/// Most actions check that axVNCClient is non-null and connected first, because
	/// InitializeVNCClient leaves it null when creating the ActiveX control fails with anything
	/// other than a COMException.
	/// </summary>
	public class VNCClientControl : UserControl, IClientControl, IClientControlActivated, IClientControlReconnect, IClientControlReconnectSetCreds
	{
		/// <summary>
		/// Written into AxHost's private licenseKey field by reflection, both for the temporary
		/// control in GetVersion and for the hosted viewer in InitializeVNCClient.
		/// </summary>
		private const string VNCLICENSEKEY = "{VIEWERX_LICENSE_KEY_PLACEHOLDER}";

		#region class variables
		/// <summary>
		/// The ActiveX Control from UltraVNC
		/// </summary>
		private MyAxCSC_ViewerXControl axVNCClient;
		/// <summary>
		/// RefreshTimer - use this timer to avoid serveral refreshs on focus change
		/// </summary>
		private Timer m_RefreshTimer;
		/// <summary>
		/// flag: indicates if the connection is still established - this class maintains his class variable and does not use the axActiveX property becauase
		/// the connections managemnet use a timer to delay the disconnect state <see cref="ConnectionInstance"/> and this part should not be changed
		/// </summary>
		private bool m_Connected;

		/// <summary>
		/// Last parameters passed to Connect; Reconnect and the same-window path in
		/// axVNCClient_Disconnected reuse them, and ReconnectCredentials can replace the
		/// credentials in between.
		/// </summary>
		private ConnectionParameter m_connParams;
		private CredentialsParameter m_CredParams;
		/// <summary>
		/// Stored and returned only; nothing here reads it to position the control.
		/// </summary>
		private bool m_ConnectUsingExistingPosition;
		/// <summary>
		/// Cleared by Reconnect when the same window is to be reused, and set back to true by
		/// axVNCClient_Disconnected just before it reconnects, so only one disconnect is skipped.
		/// </summary>
		private bool m_CloseOnDisconnect = true;
		#endregion

		#region Menu extension
		
		BarSubItem btnVnc;
		BarButtonItem btnVncSendCtrlAltDel;
		BarButtonItem btnVncSendCtrlEsc;
		BarButtonItem btnVncSendWinKey;
		BarButtonItem btnVncOpenChat;
		BarButtonItem btnVncOpenFileTransfer;
		BarSubItem menVncAutoSizeMode;
		BarCheckItem btnVncNoAutoSize;
		BarCheckItem btnVncAspectAutoSize;
		BarCheckItem btnVncFreeAutoSize;
		BarButtonItem btnVncSwitchMonitor;
		BarCheckItem btnVncViewOnly;
		BarButtonItem btnVncRefreshScreen;
		/// <summary>
		/// this flag is for preventiong the run of the btnVncViewOnly_Click-method
		/// when I set the property in the menu creation or by code
		/// </summary>
		private bool SetViewOnlyByCode = false;

		/// <summary>
		/// Builds the bar items once per GetAdministrationBarItems call and stores them in fields.
		/// SetParamsForAxVNCClient and CustomAutoSizeMode write to btnVncViewOnly and the three
		/// autosize check items, so this has to run before Connect.
		/// </summary>
		private void CreateMenuItems(BarManager barManager)
		{
			// send ctrl-alt-del
			this.btnVncSendCtrlAltDel = new DevExpress.XtraBars.BarButtonItem(barManager, Resources.Connection_MenuExtension_SendCtrlAltDel);
			this.btnVncSendCtrlAltDel.ImageOptions.SvgImage = SvgImages.Keyboard;
			this.btnVncSendCtrlAltDel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnVncSendCtrlAltDel_Click);

			// send ctrl-esc 
			this.btnVncSendCtrlEsc = new DevExpress.XtraBars.BarButtonItem(barManager, Resources.Connection_MenuExtension_SendCtrlEsc);
			this.btnVncSendCtrlEsc.ImageOptions.SvgImage = SvgImages.Keyboard;
			this.btnVncSendCtrlEsc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnVncSendCtrlEsc_Click);

			// send WIN-key
			this.btnVncSendWinKey = new DevExpress.XtraBars.BarButtonItem(barManager, Resources.Connection_MenuExtension_SendWinKey);
			this.btnVncSendWinKey.ImageOptions.SvgImage = SvgImages.Keyboard;
			this.btnVncSendWinKey.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnVncSendWinKey_Click);

			// open chat
			this.btnVncOpenChat = new DevExpress.XtraBars.BarButtonItem(barManager, Resources.Connection_MenuExtension_OpenChat);
			this.btnVncOpenChat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnVncOpenChat_Click);

			// open file transfer
			this.btnVncOpenFileTransfer = new DevExpress.XtraBars.BarButtonItem(barManager, Resources.Connection_MenuExtension_OpenFileTransfer);
			this.btnVncOpenFileTransfer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnVncOpenFileTransfer_Click);

			// menu autosize modes with subitems
			this.menVncAutoSizeMode = new DevExpress.XtraBars.BarSubItem(barManager, Resources.Connection_MenuExtension_VNCAutoSizeMode);

				// no autosize 
				this.btnVncNoAutoSize = new DevExpress.XtraBars.BarCheckItem(barManager);
				this.btnVncNoAutoSize.Caption = Resources.Connection_MenuExtension_VNCNoAutoSizeMode;
				this.btnVncNoAutoSize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnVncNoAutoSize_Click);

				// aspect based autosize
				this.btnVncAspectAutoSize = new DevExpress.XtraBars.BarCheckItem(barManager);
				this.btnVncAspectAutoSize.Caption = Resources.Connection_MenuExtension_VNCAspectAutoSizeMode;
				this.btnVncAspectAutoSize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnVncAspectAutoSize_Click);

				//free autosize
				this.btnVncFreeAutoSize = new DevExpress.XtraBars.BarCheckItem(barManager);
				this.btnVncFreeAutoSize.Caption = Resources.Connection_MenuExtension_VNCFreeAutoSizeMode;
				this.btnVncFreeAutoSize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnVncFreeAutoSize_Click);

			// switch monitor 
			this.btnVncSwitchMonitor = new DevExpress.XtraBars.BarButtonItem(barManager, Resources.Connection_MenuExtension_SwitchMonitor);
			this.btnVncSwitchMonitor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnVncSwitchMonitor_Click);

			// viewonly
			this.btnVncViewOnly = new DevExpress.XtraBars.BarCheckItem(barManager, false);
			this.btnVncViewOnly.Caption = Resources.Connection_MenuExtension_VNCViewOnly;
			this.btnVncViewOnly.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.btnVncViewOnly_Click);

			// refreshscreen
			this.btnVncRefreshScreen = new DevExpress.XtraBars.BarButtonItem(barManager, Resources.Connection_MenuExtension_RefreshScreen);
			this.btnVncRefreshScreen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnVncRefreshScreen_Click);

			// add autosize subitems
			menVncAutoSizeMode.ItemLinks.Add(btnVncNoAutoSize);
			menVncAutoSizeMode.ItemLinks.Add(btnVncAspectAutoSize);
			menVncAutoSizeMode.ItemLinks.Add(btnVncFreeAutoSize);

			// VNC menu
			this.btnVnc = new BarSubItem();
			this.btnVnc.Name = "btnVNC";
			this.btnVnc.ImageOptions.SvgImage = SvgImages.Protocol_Vnc;
			this.btnVnc.Caption = "VNC";
			this.btnVnc.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnVnc.ItemLinks.Add(btnVncSendCtrlAltDel);
			this.btnVnc.ItemLinks.Add(btnVncSendCtrlEsc);
			// The second argument starts a new group, drawing a separator before the chat item;
			// btnVncSendWinKey is created above but is not linked into this submenu.
			this.btnVnc.ItemLinks.Add(btnVncOpenChat, true);
			this.btnVnc.ItemLinks.Add(btnVncOpenFileTransfer);
			this.btnVnc.ItemLinks.Add(menVncAutoSizeMode);
			this.btnVnc.ItemLinks.Add(btnVncSwitchMonitor);
			this.btnVnc.ItemLinks.Add(btnVncViewOnly);
			this.btnVnc.ItemLinks.Add(btnVncRefreshScreen);
		}

		/// <summary>
		/// returns the UltraVNC version (if installed)
		/// 
		/// 20.09.2012: added 
		/// </summary>
		/// <returns></returns>
		public static string GetVersion()
		{
			// temp instance
			AxCSC_ViewerXControl tempCtrl = null;
			// Builds a short-lived, licensed viewer only to read its ProductVersion; any exception
			// in creation or initialisation makes the method return null.
			try
			{
				// add license key
				tempCtrl = new AxViewerX.AxCSC_ViewerXControl();
				// The null-conditional skips the assignment when the private field is not found,
				// so initialisation then goes ahead without a key.
				typeof(AxHost).GetField("licenseKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.SetValue(tempCtrl, VNCLICENSEKEY);

				// do initialize
				tempCtrl.BeginInit();
				tempCtrl.CreateControl();

				// EndInit 
				tempCtrl.EndInit();

				// The finally block still disposes the temporary control after this value has been
				// read.
				return tempCtrl.ProductVersion;
			}
			catch (Exception)
			{
			}
			finally
			{
				if (tempCtrl != null)
					tempCtrl.Dispose();
			}
			
			// Reached only when the try block threw.
			return null;
		}
		#endregion

		#region Event Handlers
		public event ClientEventHandlerDelegate OnConnected = null;
		public event ClientEventHandlerDelegate OnDisconnected = null;
		public event ClientEventHandlerDelegate OnRequestLeaveFullScreen = null;
		public event ClientEventHandlerDelegate OnRequestGoFullScreen = null;
		public event ClientEventHandlerDelegate OnRequestContainerMinimize = null;
		public event ClientEventHandlerDelegate OnConfirmClose = null;
		#endregion

		public VNCClientControl()
		{
			InitializeVNCClient();
		}

		/// <summary>
		/// Creates and docks the viewer, sets its OCX state from resources, and subscribes to its
		/// events. On failure the viewer field is nulled and child controls are cleared; only a
		/// COMException is turned into ProtocolNotFoundException, and other exceptions leave the
		/// control usable but without a viewer.
		/// </summary>
		private void InitializeVNCClient()
		{
			try
			{
				// get a new instance object 
				this.axVNCClient = new MyAxCSC_ViewerXControl();

				// flag: set license key manually since the Win7-workaround do not allow the license key in the form of the client
				typeof(AxHost).GetField("licenseKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.SetValue(axVNCClient, VNCLICENSEKEY);

				((System.ComponentModel.ISupportInitialize)(this.axVNCClient)).BeginInit();
				// BeginInit, SuspendLayout and EndInit bracket the property setup so the ActiveX
				// host applies OcxState and sizing together.
				this.SuspendLayout();
				// 
				// axActiveX
				// 
				this.axVNCClient.Dock = System.Windows.Forms.DockStyle.Fill;
				this.axVNCClient.Enabled = true;
				this.axVNCClient.Location = new System.Drawing.Point(0, 0);
				this.axVNCClient.Name = "vncCtrl";
				this.axVNCClient.Size = new System.Drawing.Size(513, 471);
				this.axVNCClient.TabIndex = 0;
				// The stored OCX state must be assigned inside BeginInit and EndInit for AxHost to
				// apply it when the control is created.
				this.axVNCClient.OcxState = (System.Windows.Forms.AxHost.State)(global::PlugInVNC.Properties.Resources.viewerX_OcxState);

				// install eventhandlers
				this.axVNCClient.ConnectedEvent += new EventHandler(axVNCClient_ConnectedEvent);
				this.axVNCClient.Disconnected += new EventHandler(axVNCClient_Disconnected);

				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.Controls.Add(this.axVNCClient);
				((System.ComponentModel.ISupportInitialize)(this.axVNCClient)).EndInit();

				// Debounce timer for RefreshScreen: requests arriving while it is already enabled
				// produce no extra tick, so a burst of calls within 250 ms ends in one
				// RequestRefresh.
				this.m_RefreshTimer = new Timer();
				this.m_RefreshTimer.Tick += new EventHandler(m_RefreshTimer_Tick);
				// set the interval for skipping fast refreshs [ms]
				this.m_RefreshTimer.Interval = 250;
				// Stays off until RefreshScreen enables it; the Tick handler turns it off again.
				this.m_RefreshTimer.Enabled = false;
			}
			catch (Exception ex)
			{
				// Nulling the field is what the null checks in the action methods rely on after a
				// failed initialisation.
				this.axVNCClient = null;
				this.Controls.Clear();
				// Any other exception type is swallowed here, and the constructor completes
				// normally.
				if (ex is System.Runtime.InteropServices.COMException)
					throw new ProtocolNotFoundException(String.Format(Resources.Message_Warning_ScvncctrlNotRegistered, PlugInVNC.GetControlDllname()), ex, ConnectionProtocols.VNC);
			}
			finally
			{
				this.ResumeLayout(false);
			}
		}

		#region IClientControl Member

		/// <summary>
		/// Returns false only between a same-window Reconnect and the Disconnected event that
		/// restores it.
		/// </summary>
		public bool CloseOnDisconnect
		{
			get { return m_CloseOnDisconnect; }
		}

		public bool ConnectUsingExistingPosition
		{
			get
			{
				return m_ConnectUsingExistingPosition;
			}
			set
			{
				m_ConnectUsingExistingPosition = value;
			}
		}

		/// <summary>
		/// With ReconnectUseSameWindow set, the method returns true right after Disconnect, and the
		/// reconnect happens later in axVNCClient_Disconnected. Otherwise it calls Connect straight
		/// away with the stored parameters.
		/// </summary>
		public bool Reconnect()
		{
			if(ConfigDataAccessor.ConnectionSettings.ReconnectUseSameWindow)
				m_CloseOnDisconnect = false;

			// Exceptions from the viewer are swallowed, so Reconnect goes on even when Disconnect
			// fails.
			Disconnect();

			// use same window - reconnect in axActiveX_Disconnect-event
			if (!m_CloseOnDisconnect)
				return true;

			// Its result is that of Connect, so false means only that setup or ConnectAsync threw.
			return Connect(m_connParams, m_CredParams);
		}

		/// <summary>
		/// Returns false only when parameter mapping or ConnectAsync throws synchronously. Whether
		/// the connection succeeds is reported later through ConnectedEvent or Disconnected.
		/// </summary>
		public bool Connect(ConnectionParameter connParams, CredentialsParameter credParams)
		{
			// store params for reconnect
			m_connParams = connParams;
			// The fields are set before SetParamsForAxVNCClient because that method reads the
			// property lists from m_connParams, not from its argument.
			m_CredParams = credParams;

			bool returnValue = true;
			try
			{
				SetParamsForAxVNCClient(connParams, credParams);
				// Non-blocking; m_Connected stays false until axVNCClient_ConnectedEvent runs.
				this.axVNCClient.ConnectAsync();
			}
			catch (Exception)
			{
				returnValue = false;
			}

			return returnValue;
		}

		/// <summary>
		/// The empty catch also absorbs the NullReferenceException raised when the viewer failed to
		/// initialise.
		/// </summary>
		public void Disconnect()
		{
			try
			{
				this.axVNCClient.Disconnect();
			}
			catch (Exception)
			{
			}
		}
		
		public void FullScreen()
		{
			if (OnRequestGoFullScreen != null)
				OnRequestGoFullScreen();
		}
		
		public void LeaveFullScreen()
		{
			if (OnRequestLeaveFullScreen != null)
				OnRequestLeaveFullScreen();
		}
		
		/// <summary>
		/// For an External connection place it reports the configured resolution, so a 1920
		/// ResolutionX is returned even before the viewer knows the remote screen size; otherwise
		/// it asks the viewer.
		/// </summary>
		public int DesktopWidth
		{
			get 
			{
				// A null m_connParams, which is the case before the first Connect, falls through
				// to the viewer's ScreenWidth.
				if (this.m_connParams != null && this.m_connParams.DisplayProperties.ConnectionPlace == ConnectionPlace.External)
					return this.m_connParams.DisplayProperties.ResolutionX;
				else
					return axVNCClient.ScreenWidth;
			}
		}
		
		public int DesktopHeight
		{
			get 
			{
				if (this.m_connParams != null && this.m_connParams.DisplayProperties.ConnectionPlace == ConnectionPlace.External)
					return this.m_connParams.DisplayProperties.ResolutionY;
				else
					return axVNCClient.ScreenHeight;
			}
		}
		
		public bool SizeAdjusted
		{
			get { return false; }
		}
		#endregion

		#region Events
		/// <summary>
		/// m_Connected is set before OnConnected is raised, so host handlers that trigger a refresh
		/// already see the connected state.
		/// </summary>
		private void axVNCClient_ConnectedEvent(object sender, EventArgs e)
		{
			this.m_Connected = true;
			
			if (OnConnected != null)
				OnConnected();
		}
		
		/// <summary>
		/// OnDisconnected is raised first, so the host sees the disconnect, and still reads
		/// CloseOnDisconnect as false, before any same-window reconnect starts.
		/// </summary>
		private void axVNCClient_Disconnected(object sender, EventArgs e)
		{
			this.m_Connected = false;
			
			if (OnDisconnected != null)
				OnDisconnected();

			// When m_CloseOnDisconnect was cleared by Reconnect, the same control reconnects with
			// the stored parameters, including credentials replaced through ReconnectCredentials;
			// the flag is set back to true so later disconnects close again.
			if(!m_CloseOnDisconnect)
			{
				m_CloseOnDisconnect = true;
				Connect(m_connParams, m_CredParams);
			}
		}

		/// <summary>
		/// Reads false whenever there is no live connection, and writes are ignored then, so
		/// toggling while disconnected leaves the menu check cleared.
		/// </summary>
		public bool ViewOnly
		{
			get
			{
				if (this.axVNCClient == null || !this.axVNCClient.Connected)
					return false;
				else
					return this.axVNCClient.ViewOnly;
			}
			// Setting Checked raises CheckedChanged on the bar item, which reaches
			// btnVncViewOnly_Click; that handler returns early only while SetViewOnlyByCode is
			// true.
			set
			{
				if (this.axVNCClient != null && this.axVNCClient.Connected)
				{
					this.axVNCClient.ViewOnly = value;
					this.btnVncViewOnly.Checked = value;
				}
			}
		}

		/// <summary>
		/// enumeration for the radio button constellation
		/// </summary>
		public VNCAutoSizeTypes CustomAutoSizeMode
		{
			// Any StretchMode outside the three mapped values is reported as NoAutoSize.
			get
			{
				VNCAutoSizeTypes retValue = VNCAutoSizeTypes.NoAutoSize;
				switch (this.axVNCClient.StretchMode)
				{
					case ScreenStretchMode.smFreeAutoSize:
						retValue = VNCAutoSizeTypes.FreeAutoSize;
						break;
					case ScreenStretchMode.smAspectAutoSize:
						retValue = VNCAutoSizeTypes.AspectAutoSize;
						break;
					case ScreenStretchMode.smNoAutoSize:
						retValue = VNCAutoSizeTypes.NoAutoSize;
						break;
				}

				return retValue;
			}
			// Uses the btnVnc autosize check items, so CreateMenuItems must have run. A value
			// outside the three cases leaves every item unchecked and StretchMode unchanged.
			set
			{
				// unset all of them
				this.btnVncNoAutoSize.Checked = false;
				this.btnVncAspectAutoSize.Checked = false;
				this.btnVncFreeAutoSize.Checked = false;

				switch (value)
				{
					case VNCAutoSizeTypes.FreeAutoSize:
						this.axVNCClient.StretchMode = ScreenStretchMode.smFreeAutoSize;
						this.btnVncFreeAutoSize.Checked = true;
						break;
					case VNCAutoSizeTypes.AspectAutoSize:
						this.axVNCClient.StretchMode = ScreenStretchMode.smAspectAutoSize;
						this.btnVncAspectAutoSize.Checked = true;
						break;
					case VNCAutoSizeTypes.NoAutoSize:
						this.axVNCClient.StretchMode = ScreenStretchMode.smNoAutoSize;
						this.btnVncNoAutoSize.Checked = true;
						break;
				}
			}
		}

		#endregion

		#region client methods

		/// <summary>
		/// Each key action sends only on a live connection and then calls RefreshScreen, so the
		/// remote response is redrawn after the debounce interval.
		/// </summary>
		public void SendWinKey()
		{
			if (axVNCClient != null && axVNCClient.Connected) 
			{
				try
				{
					axVNCClient.SendCustomKey(0x5b);
					RefreshScreen();
				}
				catch (Exception) {}
			}
		}

		public void SendCtrlAltDel()
		{
			if (axVNCClient != null && axVNCClient.Connected) 
			{
				try
				{
					axVNCClient.SendCAD();
					RefreshScreen();
				}
				catch (Exception) {}
			}
		}

		public void SendCtrlEsc()
		{
			if (axVNCClient != null && axVNCClient.Connected) 
			{
				try
				{
					axVNCClient.SendCtrlEsq();
					RefreshScreen();
				}
				catch (Exception) {}
			}
		}
		
		/// <summary>
		/// Chat is opened only when the server reports the capability; otherwise a warning goes to
		/// the message list instead of raising an error.
		/// </summary>
		public void OpenChat()
		{
			if (axVNCClient != null && axVNCClient.Connected) 
			{
				if (axVNCClient.Capabilities.Chat)
				{
					try
					{
						axVNCClient.OpenChat();
					}
					catch (Exception) { }
				}
				else
				{
					MessagesAccessor.Messages.AddMessage(this, MessageTypes.Warning, Resources.MessageBox_VNCChatNotSupported);
				}
			}
		}

		public void OpenFileTransfer()
		{
			if (axVNCClient != null && axVNCClient.Connected)
			{
				if (axVNCClient.Capabilities.FileTransfer)
				{
					try
					{
						axVNCClient.OpenFileTransfer();
					}
					catch (Exception) { }
				}
				else
				{
					MessagesAccessor.Messages.AddMessage(this, MessageTypes.Warning, Resources.MessageBox_VNCFileTransferNotSupported);
				}
			}
		}

		/// <summary>
		/// Failures from the call itself are reported with the same unsupported warning as a
		/// missing capability.
		/// </summary>
		public void SwitchMonitor()
		{
			if (axVNCClient != null && axVNCClient.Connected) 
			{
				try
				{
					if (axVNCClient.Capabilities.SwitchMultiMonitor)
						axVNCClient.SwitchMultiMonitor();
					else
						MessagesAccessor.Messages.AddMessage(this, MessageTypes.Warning, Resources.MessageBox_VNCMultiMonitorNotSupported);
				}
				catch (Exception) 
				{
					MessagesAccessor.Messages.AddMessage(this, MessageTypes.Warning, Resources.MessageBox_VNCMultiMonitorNotSupported);
				}
			}
		}

		/// <summary>
		/// Only enables the timer, so the refresh happens on its next tick and not here.
		/// </summary>
		public void RefreshScreen()
		{
			if (this.m_RefreshTimer != null)
				this.m_RefreshTimer.Enabled = true;
		}
		#endregion

		/// <summary>
		/// Disabling first makes each enable yield exactly one tick; the refresh is skipped unless
		/// this control's flag and the viewer both report a connection.
		/// </summary>
		private void m_RefreshTimer_Tick(object sender, EventArgs e)
		{
			this.m_RefreshTimer.Enabled = false;
			if (this.axVNCClient != null)
			{
				try
				{
					// Both must be true, so a refresh is not requested while the viewer still
					// reports Connected after this control has already handled Disconnected.
					if (this.m_Connected && this.axVNCClient.Connected)
						this.axVNCClient.RequestRefresh();
				}
				catch (Exception) 
				{ }
			}
		}

		#region IClientControl Members


		/// <summary>
		/// Recreates the bar items on each call and returns only the VNC submenu, whose links hold
		/// the rest.
		/// </summary>
		public List<BarItem> GetAdministrationBarItems(BarManager barManager)
		{
			// create the necessary menu items
			CreateMenuItems(barManager);

			return new List<BarItem> { btnVnc };
		}

		#region Report-Support

		/// <summary>
		/// Builds new DXMenuItem objects on every read, wired to the same handlers as the bar
		/// items; the view-only check copies btnVncViewOnly's state at build time and so needs
		/// CreateMenuItems to have run.
		/// </summary>
		public List<DXMenuItem> AdministrationContextMenuItems
		{
			get
			{
				List<DXMenuItem> contextMenu = new List<DXMenuItem>();

				// VNC 
				DXSubMenuItem btnVnc = new DXSubMenuItem("VNC");
				btnVnc.ImageOptions.SvgImage = SvgImages.Protocol_Vnc;

					// Strg-O-Ctrl-Alt-Del
					DXMenuItem btnVncSendCtrlAltDel = new DXMenuItem(Resources.Connection_MenuExtension_SendCtrlAltDel, this.btnVncSendCtrlAltDel_Click);

					// send ctrl-esc 
					DXMenuItem btnVncSendCtrlEsc = new DXMenuItem(Resources.Connection_MenuExtension_SendCtrlEsc, this.btnVncSendCtrlEsc_Click);

					// send WIN-key
					DXMenuItem btnVncSendWinKey = new DXMenuItem(Resources.Connection_MenuExtension_SendWinKey, this.btnVncSendWinKey_Click);

					// open chat
					DXMenuItem btnVncOpenChat = new DXMenuItem(Resources.Connection_MenuExtension_OpenChat, this.btnVncOpenChat_Click);
					btnVncOpenChat.BeginGroup = true;

					// open file transfer
					DXMenuItem btnVncOpenFileTransfer = new DXMenuItem(Resources.Connection_MenuExtension_OpenFileTransfer, this.btnVncOpenFileTransfer_Click);

					// menu autosize modes with subitems
					DXSubMenuItem menuVncAutoSizeMode = new DXSubMenuItem(Resources.Connection_MenuExtension_VNCAutoSizeMode);
					menuVncAutoSizeMode.BeginGroup = true;

						// no autosize 
						DXMenuItem btnVncNoAutoSize = new DXMenuItem(Resources.Connection_MenuExtension_VNCNoAutoSizeMode, this.btnVncNoAutoSize_Click);

						// aspect based autosize
						DXMenuItem btnVncAspectAutoSize = new DXMenuItem(Resources.Connection_MenuExtension_VNCAspectAutoSizeMode, this.btnVncAspectAutoSize_Click);

						//free autosize
						DXMenuItem btnVncFreeAutoSize = new DXMenuItem(Resources.Connection_MenuExtension_VNCFreeAutoSizeMode, this.btnVncFreeAutoSize_Click);

					// switch monitor 
					DXMenuItem btnVncSwitchMonitor = new DXMenuItem(Resources.Connection_MenuExtension_SwitchMonitor, this.btnVncSwitchMonitor_Click);

					// viewonly
					DXMenuCheckItem btnVncViewOnly = new DXMenuCheckItem(Resources.Connection_MenuExtension_VNCViewOnly, this.btnVncViewOnly.Checked);
					// Clicks are routed through menuItemVncViewOnly_Click so the real state is
					// toggled by btnVncViewOnly_Click and not only the item's own check mark.
					btnVncViewOnly.Checked = this.btnVncViewOnly.Checked;
					btnVncViewOnly.Click += new EventHandler(menuItemVncViewOnly_Click);

					// refreshscreen
					DXMenuItem btnVncRefreshScreen = new DXMenuItem(Resources.Connection_MenuExtension_RefreshScreen, this.btnVncRefreshScreen_Click);

						// add subitems
						menuVncAutoSizeMode.Items.Add(btnVncNoAutoSize);
						menuVncAutoSizeMode.Items.Add(btnVncAspectAutoSize);
						menuVncAutoSizeMode.Items.Add(btnVncFreeAutoSize);

				// add menu items
				btnVnc.Items.Add(btnVncSendCtrlAltDel);
				btnVnc.Items.Add(btnVncSendCtrlEsc);
				btnVnc.Items.Add(btnVncSendWinKey);
				btnVnc.Items.Add(btnVncOpenChat);
				btnVnc.Items.Add(btnVncOpenFileTransfer);
				btnVnc.Items.Add(menuVncAutoSizeMode);
				btnVnc.Items.Add(btnVncSwitchMonitor);
				btnVnc.Items.Add(btnVncViewOnly);
				btnVnc.Items.Add(btnVncRefreshScreen);

				contextMenu.Add(btnVnc);

				return contextMenu;
			}
		}

		/// <summary>
		/// this procedure is neccessary for avoiding unchecking the state  of the monu item by default
		/// </summary>
		private void menuItemVncViewOnly_Click(object sender, EventArgs e)
		{
			// Sender and arguments are unused by the target, so nulls are passed.
			btnVncViewOnly_Click(null, null);
		}
		#endregion

		// every part that is putting into a plugin should have eventhandling without sender and eventargs
		#region Event Handlers

		/// <summary>
		/// key sending in a unitfied way
		/// </summary>
		/// <param name="keys">string containing the keys</param>
		private void sendVNCKeys(string keys) 
		{
			// Unknown codes are ignored; each known code is sent only by the matching button
			// handler.
			if (keys == "cad")
				SendCtrlAltDel();
			else if (keys == "ce")
				SendCtrlEsc();
			else if (keys == "wk")
				SendWinKey();
		}

		private void btnVncSendWinKey_Click(object sender, EventArgs e) 
		{
			sendVNCKeys("wk");
		}

		private void btnVncSendCtrlAltDel_Click(object sender, EventArgs e) 
		{
			sendVNCKeys("cad");
		}

		private void btnVncSendCtrlEsc_Click(object sender, EventArgs e) 
		{
			sendVNCKeys("ce");
		}

		private void btnVncOpenChat_Click(object sender, EventArgs e) 
		{
			OpenChat();
		}

		private void btnVncOpenFileTransfer_Click(object sender, EventArgs e) 
		{
			OpenFileTransfer();
		}

		private void btnVncRefreshScreen_Click(object sender, EventArgs e) 
		{
			RefreshScreen();
		}

		private void btnVncSwitchMonitor_Click(object sender, EventArgs e) 
		{
			SwitchMonitor();
		}

		/// <summary>
		/// Setting Checked raises CheckedChanged again, which re-enters this handler; the
		/// SetViewOnlyByCode flag makes that nested call return at once, so the state is toggled
		/// only once per click.
		/// </summary>
		private void btnVncViewOnly_Click(object sender, EventArgs e) 
		{
			if (SetViewOnlyByCode)
				return;

			// Checked is then taken from the ViewOnly getter, so when disconnected the toggle has
			// no effect and the item shows unchecked.
			this.SetViewOnlyByCode = true;
			this.ViewOnly = !this.ViewOnly;
			this.btnVncViewOnly.Checked = this.ViewOnly;
			this.SetViewOnlyByCode = false;


		}

		private void btnVncNoAutoSize_Click(object sender, EventArgs e) 
		{
			this.CustomAutoSizeMode = VNCAutoSizeTypes.NoAutoSize;
		}

		private void btnVncAspectAutoSize_Click(object sender, EventArgs e) 
		{
			this.CustomAutoSizeMode = VNCAutoSizeTypes.AspectAutoSize;
		}

		private void btnVncFreeAutoSize_Click(object sender, EventArgs e) 
		{
			this.CustomAutoSizeMode = VNCAutoSizeTypes.FreeAutoSize;
		}
		#endregion

		#region builds parameter list for activeX
		/// <summary>
		/// Copies the connection, experience and resource property objects onto the viewer before
		/// ConnectAsync. Enum switches without a matching case leave that viewer property as it
		/// was, possibly from an earlier connect on the same control.
		/// </summary>
		private void SetParamsForAxVNCClient(ConnectionParameter connParams, CredentialsParameter credParams)
		{
			// The property lists are read from m_connParams, which Connect has just set to the
			// same object as connParams.
			VNCConnectionProperties connProps = (VNCConnectionProperties)PropertiesHelper.GetPropertyObjectFromList(this.m_connParams.Properties, typeof(VNCConnectionProperties));
			VNCExperienceProperties expProps = (VNCExperienceProperties)PropertiesHelper.GetPropertyObjectFromList(this.m_connParams.Properties, typeof(VNCExperienceProperties));
			VNCResourcesProperties resProps = (VNCResourcesProperties)PropertiesHelper.GetPropertyObjectFromList(this.m_connParams.Properties, typeof(VNCResourcesProperties));

			axVNCClient.ConnectingText = Resources.VNCClient_Connecting_Text;

			// port
			try
			{
			// A port value that cannot be converted falls back to 5900.
			axVNCClient.Port = Convert.ToInt32(connProps.Port);	
			}
			catch (Exception) 
			{ axVNCClient.Port = 5900; };

			// A positive CustomPort takes priority; for example a stored Port of 5900 with
			// CustomPort 5901 connects on 5901.
			if (this.m_connParams.CustomPort > 0)
				axVNCClient.Port = connParams.CustomPort;

			// authentication
			switch (connProps.AuthenticationMode)
			{
				// Values other than VNC and MSWIN leave LoginType unchanged.
				case VNCAuthenticationTypes.VNC:
					axVNCClient.LoginType = ViewerLoginType.ltViewer;
					break;
				case VNCAuthenticationTypes.MSWIN:
					axVNCClient.LoginType = ViewerLoginType.ltWindows;
					break;
			}

			// encoding
			switch (connProps.Encoding)
			{	
				case VNCEncodingTypes.RAW:
					axVNCClient.Encoding = VNCEncoding.encRAW;
					break;
				case VNCEncodingTypes.RRE:
					axVNCClient.Encoding = VNCEncoding.encRRE;
					break;
				case VNCEncodingTypes.CORRE:
					axVNCClient.Encoding = VNCEncoding.encCoRRE;
					break;
				case VNCEncodingTypes.HEXTILE:
					axVNCClient.Encoding = VNCEncoding.encHextile;
					break;
				case VNCEncodingTypes.ZLIB:
					axVNCClient.Encoding = VNCEncoding.encZlib;
					break;
				case VNCEncodingTypes.TIGHT:
					axVNCClient.Encoding = VNCEncoding.encTight;
					break;
				case VNCEncodingTypes.ZLIBHEX:
					axVNCClient.Encoding = VNCEncoding.encZlibHex;
					break;
				case VNCEncodingTypes.ZRLE:
					axVNCClient.Encoding = VNCEncoding.encZRLE;
					break;
				case VNCEncodingTypes.ULTRA:
					axVNCClient.Encoding = VNCEncoding.encUltra;
					break;
				case VNCEncodingTypes.ZYWRLE:
					axVNCClient.Encoding = VNCEncoding.encZYWRLE;
					break;

			}
			axVNCClient.CopyRect = connProps.CopyRect;
			axVNCClient.RequestSharedSession = connProps.SharedConnection;
			axVNCClient.EnableAutoReconnect = connProps.EnableAutoReconnect;

			// view only
			SetViewOnlyByCode = true;
			// SetViewOnlyByCode is raised around these writes so the CheckedChanged caused by
			// setting Checked does not toggle view-only back.
			axVNCClient.ViewOnly = expProps.ViewOnly;
			btnVncViewOnly.Checked = expProps.ViewOnly;
			SetViewOnlyByCode = false;

			// cursor shape mode
			switch (resProps.CursorType)
			{
				case VNCCursorTypes.TrackLocally:
					axVNCClient.MouseCursorMode = CursorMode.cmTracking;
					break;
				case VNCCursorTypes.RemoteDeal:
					axVNCClient.MouseCursorMode = CursorMode.cmRemote;
					break;
				case VNCCursorTypes.DontShow:
					axVNCClient.MouseCursorMode = CursorMode.cmNoCursor;
					break;
			}

			// cursor type
			switch (resProps.CursorShapeType)
			{
				case VNCCursorShapeTypes.NoCursor:
					axVNCClient.LocalCursor = CursorTrackingMode.ctNoCursor;
					break;
				case VNCCursorShapeTypes.DotCursor:
					axVNCClient.LocalCursor = CursorTrackingMode.ctDotCursor;
					break;
				case VNCCursorShapeTypes.NormalCursor:
					axVNCClient.LocalCursor = CursorTrackingMode.ctNormalCursor;
					break;
				case VNCCursorShapeTypes.SmallCursor:
					axVNCClient.LocalCursor = CursorTrackingMode.ctSmallCursor;
					break;
			}

			// compression and encoding 
			axVNCClient.CustomCompression = expProps.CustomCompression;
			axVNCClient.CustomCompressionLevel = expProps.CustomCompressionValue;
			axVNCClient.JPEGCompression = expProps.CustomJpegQuality;
			axVNCClient.JPEGCompressionLevel = expProps.CustomJpegQualityValue;
			axVNCClient.RestrictPixel = expProps.ColorMode8Bit;

			// 3-button mouse emulation
			axVNCClient.EmulateThreeButton = resProps.MouseButtonEmulation;
			axVNCClient.SwapMouseButtons = resProps.SwapMouseButtons;
			axVNCClient.DisableClipboard = !resProps.Clipboard;

			// color depth
			switch (expProps.ColorDepth)
			{
				case VNCColorDepth.ColorsFull:
					axVNCClient.ColorDepth = ViewerX.ColorDepth.cs16M;
					break;
				case VNCColorDepth.Colors8:
					axVNCClient.ColorDepth = ViewerX.ColorDepth.cs8K;
					break;
				case VNCColorDepth.Colors64:
					axVNCClient.ColorDepth = ViewerX.ColorDepth.cs64K;
					break;
				case VNCColorDepth.Colors256:
					axVNCClient.ColorDepth = ViewerX.ColorDepth.cs256;
					break;
			}

			// autosize mode
			this.CustomAutoSizeMode = expProps.AutoSizeMode;

			// proxy 
			string proxyUser = String.Empty;
			string proxyPass = String.Empty;
			CredentialsParameter proxyCredParams = null;

			// Proxy credentials are looked up only for a non-empty id; when none are found, user
			// and password stay empty strings.
			if (!connProps.ProxyCredentialsId.Equals(Guid.Empty))
			{
				proxyCredParams = StandardItemHelper.GetCredentials(connProps.ProxyCredentialsId);
			}

			if (proxyCredParams != null)
			{
				proxyUser = proxyCredParams.CredentialsProperties.Username;
				proxyPass = vSecureIT2.GetClearTextPassword(proxyCredParams.CredentialsProperties.Password);
			}

			switch (connProps.ProxyType)
			{
				case VNCProxyTypes.None:
					axVNCClient.ProxyType = ConnectionProxyType.ptNone;
					break;
				case VNCProxyTypes.Socks5:
					axVNCClient.ProxyType = ConnectionProxyType.ptSocks5;
					break;
				case VNCProxyTypes.HTTP:
					axVNCClient.ProxyType = ConnectionProxyType.ptHTTP;
					break;
				case VNCProxyTypes.UnltraVNCRepeater:
					axVNCClient.ProxyType = ConnectionProxyType.ptUltraVNCRepeater;
					break;
			}
			// Address and port are written only for a real proxy; with None the viewer keeps its
			// previous ProxyIP and ProxyPort.
			if (connProps.ProxyType != VNCProxyTypes.None)
			{
				axVNCClient.ProxyIP = connProps.ProxyIP;
				axVNCClient.ProxyPort = connProps.ProxyPort;
			}
			// Proxy user and password are written for each of the three proxy types, even when
			// they are empty.
			if (connProps.ProxyType == VNCProxyTypes.HTTP ||
				connProps.ProxyType == VNCProxyTypes.Socks5 ||
				connProps.ProxyType == VNCProxyTypes.UnltraVNCRepeater)
			{
				axVNCClient.ProxyUser = proxyUser;
				axVNCClient.ProxyPassword = proxyPass;
			}

			// encryptionplugins
			if (expProps.DSMPlugin == VNCDSMPlugin.SecureVNC)
			{
				// Both plugin branches read their key from a file whose path comes from the
				// experience properties.
				axVNCClient.EncryptionPlugin = EncryptionPluginType.EPLUGIN_SECURE_VNC;

				axVNCClient.UltraVNCSecurity_SecureVNC.KeyStorage = DsmKeyStorage.ksFile;
				axVNCClient.UltraVNCSecurity_SecureVNC.PrivateKeyFilePath = expProps.SecureVNCKeyPath;
			}
			else if (expProps.DSMPlugin == VNCDSMPlugin.MSRC4)
			{
				axVNCClient.EncryptionPlugin = EncryptionPluginType.EPLUGIN_MSRC4;

				axVNCClient.UltraVNCSecurity_MSRC4.KeyStorage = DsmKeyStorage.ksFile;
				axVNCClient.UltraVNCSecurity_MSRC4.KeyFilePath = expProps.MSRC4KeyPath;

			}
			else
			{
				axVNCClient.EncryptionPlugin = EncryptionPluginType.EPLUGIN_NONE;
			}


			// host ip/name
			axVNCClient.HostIP = connParams.ConnectionProperties.Destination;

			// check credentials
			if (credParams != null)
			{
				// only transfer password from parameter
				if (connProps.AuthenticationMode == VNCAuthenticationTypes.VNC)
				{
					// When the credentials ask to always prompt, no password is set, so the viewer
					// asks for it during the connect.
					if (!credParams.CredentialsProperties.AlwaysPromptForPassword)
					{
						// transfer to activeX - decrypt
						axVNCClient.Password = vSecureIT2.GetClearTextPassword(credParams.CredentialsProperties.Password);
					}
				}
				// transfer Windows-Domain Credentials
				else if (connProps.AuthenticationMode == VNCAuthenticationTypes.MSWIN)
				{
					// User and domain are always copied in Windows mode; the password follows the
					// same prompt rule as VNC mode.
					axVNCClient.MsUser = credParams.CredentialsProperties.Username;
					axVNCClient.MsDomain = credParams.CredentialsProperties.Domain;
					if (!credParams.CredentialsProperties.AlwaysPromptForPassword) 
					{
						axVNCClient.MsPassword = vSecureIT2.GetClearTextPassword(credParams.CredentialsProperties.Password);
					}
				}
			}

		}
		#endregion

		#region IClientControlActivated Members

		/// <summary>
		/// Called when the host activates this control; it goes through the debounced refresh so
		/// repeated focus changes cause a single redraw.
		/// </summary>
		public void ClientControlActivated()
		{
			this.RefreshScreen();
		}

		#endregion

		#region IClientControlReconnectSetCreds Members

		public CredentialsParameter ReconnectCredentials
		{
			// Replaces only the credentials; the next Reconnect, or the same-window reconnect in
			// axVNCClient_Disconnected, passes them to Connect.
			set { m_CredParams = value; }
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// VNCClientControl
			// 
			this.Name = "VNCClientControl";
			this.Size = new System.Drawing.Size(302, 220);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
