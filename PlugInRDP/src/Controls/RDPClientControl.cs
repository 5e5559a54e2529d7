/*
 * Hosts an embedded RDP client inside a WinForms user control and turns the plug-in's stored
 * connection, credential and display settings into client properties before connecting. Connect
 * runs SetParams, which fills the inner RdpControl with host, port, redirection and gateway
 * settings, and with credentials taken from stored items, single sign-on, special parameters or a
 * LAPS lookup. It then starts the session and, optionally, a one-shot timer that types the
 * password. Events from the inner control are relayed to the container through the
 * ClientEventHandlerDelegate events, and the disconnect reason decides between a warning, a
 * reconnect panel, a retry prompt or timer-driven retries that all end in Reconnect. Reconnect and
 * the disconnect handler share m_CloseOnDisconnect: clearing it makes the next disconnect open a
 * fresh connection with the saved parameters.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CommonHelper.Directory;
using CloudAdminAPI.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using DevExpress.XtraEditors;
using CommonHelper.Helper;
using System.Collections;
using System.Linq;
using CloudAdminCommon.User;
using CloudAdminAPI.User;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Runtime.InteropServices.ComTypes;
using System.Drawing;
using CloudAdminCommon.Dialogs;
using PlugInRDP.RDPControl;
using PlugInRDP.DataObjects;
using System.Diagnostics;
using System.Threading;
using CloudAdminCommon.Access;
using prileno.vSIT2;
using System.DirectoryServices.Protocols;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Net;

namespace PlugInRDP.Controls 
{
    /// <summary>
    /// Wraps one RdpControl and implements the container's client interfaces for spanning,
    /// multi-monitor, reconnect with new credentials, window-message forwarding and login
    /// completion. The instance keeps the last ConnectionParameter and CredentialsParameter, so
    /// Reconnect and the retry paths can call Connect again without the caller supplying them.
    /// </summary>
    public class RdpClientControl : UserControl, IClientControl, IClientControlSpan, IClientControlMultiMonitor, IClientControlReconnect, IClientControlReconnectSetCreds, IClientControlHandleWindowMessages, IClientControlLoginCompleted
    {
        #region private class variables

        /// <summary>
        /// The embedded client, created by InitRdpControl from the constructor and configured anew
        /// by each SetParams call. Disconnect disposes it, and only InitRdpControl creates one.
        /// </summary>
        private RdpControl m_rdpControl;
        /// <summary>
        /// Saved by SetParams and reused by Reconnect, the disconnect handler and the menu actions,
        /// which read the connection's item id and destination from it; the menu actions therefore
        /// need a prior Connect.
        /// </summary>
        private ConnectionParameter m_connParams;
        /// <summary>
        /// Credentials passed to Connect whenever Reconnect or the disconnect handler opens a new
        /// connection; ReconnectCredentials replaces them.
        /// </summary>
        private CredentialsParameter m_CredParams;
        /// <summary>
        /// Logon automation settings read from the connection's properties; they drive the delayed
        /// password typing set up in Connect and the keys sent in rdpControl_OnConnected.
        /// </summary>
        private RDPLogonProperties m_RdpLogonProperties;
        private System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer(); // only used for automatic reconnect
        /// <summary>
        /// Number of retries TryReconnect has scheduled for this control; once it reaches
        /// RetryMaxAttempts no further retries are scheduled.
        /// </summary>
        private int m_ReconnectAttempts;
        /// <summary>
        /// Set to true by Reconnect and the disconnect handler before they call Connect again, and
        /// exposed to the container through ConnectUsingExistingPosition.
        /// </summary>
        private bool m_ConnectUsingExistingPosition = false;
        /// <summary>
        /// When false, the next disconnect event opens a new connection instead of leaving the
        /// session closed. Reconnect clears it; Connect and the disconnect handler set it back to
        /// true.
        /// </summary>
        private bool m_CloseOnDisconnect = true;
        /// <summary>
        /// Driven by the reconnect panel's check box: it ticks every 2 seconds until a reachability
        /// check and Reconnect both succeed, or until a connect event stops it.
        /// </summary>
        private System.Windows.Forms.Timer m_AutoReconnectTimer = new System.Windows.Forms.Timer(); // only used for automatic reconnect
        /// <summary>
        /// One-shot timer that types the stored password after WaitSecForSendPassword seconds;
        /// Connect replaces it with a new instance each time, and login completion or Disconnect
        /// stops it.
        /// </summary>
        private System.Windows.Forms.Timer m_LoginTimer = new System.Windows.Forms.Timer();

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The reconnect panel and its controls stay null until AddReconnectButtonToControl builds
        /// them, which is why Reconnect checks tableLayoutPanel1 for null before hiding it.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        private SimpleButton buttonReconnect;
        private CheckEdit checkEditAutoReconnect;
        private LabelControl labelMsg1;
        private LabelControl labelMsg2;

        #endregion

        #region Menu Controls

        /// <summary>
        /// Created by CreateMenuItems. SetParams and AdministrationContextMenuItems read or set its
        /// Checked state, so the bar items have to exist before either of them runs.
        /// </summary>
        private BarCheckItem btnRdpSmartSizing;
        /// <summary>
        /// Created with the field, so it already exists when CreateMenuItems sets its caption and
        /// image and adds the item links.
        /// </summary>
        private BarSubItem btnRDP = new BarSubItem();
        private BarButtonItem btnRdpLogOffUserSession;
        private BarButtonItem btnRdpSendCtrlAltDel;
        private BarButtonItem btnRdpSessionInfo;
        /// <summary>
        /// Re-entry guard: while true, btnRdpSmartSizing_Click ignores CheckedChanged, so a Checked
        /// value set from code does not toggle SmartSize a second time.
        /// </summary>
        private bool SetSmartSizingByCode = false;

        #endregion

        #region Properties

        /// <summary>
        /// Getter only.
        /// </summary>
        public RdpControl RdpControl
        {
            get
            {
                return m_rdpControl;
            }
        }

        #endregion

        #region Events and delegates

        /// <summary>
        /// Raised without arguments and only when a handler is attached; the rdpControl_ handlers
        /// below relay the inner control's events to these.
        /// </summary>
        public event ClientEventHandlerDelegate OnConnected;

        public event ClientEventHandlerDelegate OnDisconnected;

        public event ClientEventHandlerDelegate OnRequestLeaveFullScreen;

        public event ClientEventHandlerDelegate OnRequestGoFullScreen;

        public event ClientEventHandlerDelegate OnRequestContainerMinimize;

        /// <summary>
        /// Raised from rdpControl_OnConfirmClose; whatever its handlers do, the inner control is
        /// answered with true.
        /// </summary>
        public event ClientEventHandlerDelegate OnConfirmClose;
        
        public event ClientEventHandlerDelegate OnLoginCompleted;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds and docks the inner RDP control; nothing about the connection is configured until
        /// Connect.
        /// </summary>
        public RdpClientControl() 
        {
            InitRdpControl();
        }

        /// <summary>
        /// Passes the container's window messages on to the inner control; while the control is
        /// null they are dropped.
        /// </summary>
        public void HandleWindowMessages(ref Message m) 
        {
            if (RdpControl != null) 
            {
                RdpControl.HandleWindowMessages(ref m);
            }
        }

        #endregion

        #region Administration Menu BarItems

        /// <summary>
        /// Builds the RDP submenu's four items for the given BarManager and links them into btnRDP.
        /// Passing true to ItemLinks.Add starts a new group, so smart sizing sits alone in the
        /// first group and each of the other three opens its own.
        /// </summary>
        private void CreateMenuItems(BarManager barManager)
        {
            btnRdpSmartSizing = new BarCheckItem(barManager, false) { Name = "btnRdpSmartSizing", Caption = PlugInRDP.Properties.Resources.Connection_MenuExtension_SmartSizing };
            btnRdpSmartSizing.CheckedChanged += btnRdpSmartSizing_Click;
            btnRdpLogOffUserSession = new BarButtonItem(barManager, PlugInRDP.Properties.Resources.Connection_MenuExtension_LogOffCurrentUser) { Name = "btnRdpLogOffUserSession" };
            btnRdpLogOffUserSession.ItemClick += btnRdpLogOffUserSession_Click;
            btnRdpSendCtrlAltDel = new BarButtonItem(barManager, PlugInRDP.Properties.Resources.Connection_MenuExtension_SendCtrlAltDel) { Name = "btnRdpSendCtrlAltDel" };
            btnRdpSendCtrlAltDel.ItemClick += btnRdpSendCtrlAltDel_Click;
            btnRdpSessionInfo = new BarButtonItem(barManager, PlugInRDP.Properties.Resources.Connection_MenuExtension_SessionInfo) { Name = "btnRdpSessionInfo" };
            btnRdpSessionInfo.ItemClick += btnRdpSessionInfo_Click;

            btnRDP.Name = "btnRDP";
            btnRDP.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Protocol_Rdp;
            btnRDP.Caption = "RDP";
            btnRDP.PaintStyle = BarItemPaintStyle.CaptionInMenu;

            btnRDP.ItemLinks.Add(btnRdpSmartSizing);
            btnRDP.ItemLinks.Add(btnRdpLogOffUserSession, true);  // true to begin group
            btnRDP.ItemLinks.Add(btnRdpSendCtrlAltDel, true);
            btnRDP.ItemLinks.Add(btnRdpSessionInfo, true);
        }

        /// <summary>
        /// Asks WindowsShutdownRestartHelper to log off the user session for the connection's item;
        /// this needs m_connParams from an earlier Connect.
        /// </summary>
        private void btnRdpLogOffUserSession_Click(object sender, EventArgs e)
        {
            WindowsShutdownRestartHelper.UserSessionLogOff(m_connParams.BaseItem.ItemId, m_connParams);
        }

        /// <summary>
        /// Activates the inner control before sending Ctrl+Alt+Del through it.
        /// </summary>
        private void btnRdpSendCtrlAltDel_Click(object sender, EventArgs e)
        {
            m_rdpControl.ActivateRdpControl();
            m_rdpControl.SendCtrlAltDel();
        }

        /// <summary>
        /// Refreshes the session list for this connection's item; the work continues in
        /// DoRefreshCompleted once that refresh finishes.
        /// </summary>
        private void btnRdpSessionInfo_Click(object sender, EventArgs e)
        {
            WindowsShutdownRestartHelper.OnRefreshSessions(new List<Guid> { m_connParams.BaseItem.ItemId }, DoRefreshCompleted);
        }

        /// <summary>
        /// First callback of the session-info chain: it looks up this client's session id on the
        /// server and asks SessionWatcher to refresh only that session, then continues in
        /// DoSessionShowDetailedInfo. errorMessages is keyed by item id.
        /// </summary>
        private void DoRefreshCompleted(List<Guid> connIds, Hashtable errorMessages, object userParam)
        {
            // When the server's sessions could not be read (already reported), there is no
            // session to look for.
            if (!string.IsNullOrEmpty((string)errorMessages[m_connParams.BaseItem.ItemId]))
            {
                return;
            }
            // The lookup matches on the RDP user name and on this machine's first IPv4 address,
            // which is compared with the client address the server reports for each session.
            int desiredSessionId = GetCurrentRdpSessionId(m_rdpControl.Username, GetLocalIPAddress());
            if (desiredSessionId >= 0)
            {
                SessionWatcher.Instance.RefreshOne(m_connParams.BaseItem.ItemId, new SessionWatcherRefreshCompletedDelegate(DoSessionShowDetailedInfo), true, desiredSessionId, true);
            }
        }

        /// <summary>
        /// Toggles smart sizing for both the bar check item and the context menu's check item,
        /// which share this handler. Example: clicking the unchecked bar item sets Checked to true
        /// and runs the handler, which flips SmartSize to true and sets Checked to true again,
        /// which changes nothing. Clicking the context item sets btnRdpSmartSizing.Checked, which
        /// raises CheckedChanged again; the guard makes that inner call return, so one click
        /// toggles only once.
        /// </summary>
        private void btnRdpSmartSizing_Click(object sender, EventArgs e)
        {
            if (SetSmartSizingByCode)
            {
                return;
            }
            SetSmartSizingByCode = true;
            this.SmartSize = !this.SmartSize;
            btnRdpSmartSizing.Checked = this.SmartSize;
            SetSmartSizingByCode = false;
        }

        /// <summary>
        /// Returns the first IPv4 address that the local host name resolves to, skipping IPv6
        /// entries, or an empty string when there is none. A machine with several IPv4 addresses is
        /// therefore matched in GetCurrentRdpSessionId only on the first one listed.
        /// </summary>
        private string GetLocalIPAddress()
        {
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            return string.Empty;
        }
        
        /// <summary>
        /// Second callback: it reads the refreshed sessions for the first id in connIds and opens a
        /// modal SessionInfoDialog for the first session whose user name equals the RDP user name
        /// exactly. This comparison is case-sensitive, unlike the one in GetCurrentRdpSessionId. If
        /// no session matches, nothing is shown.
        /// </summary>
        private void DoSessionShowDetailedInfo(List<Guid> connIds, Hashtable errorMessages, object userParam)
        {
            Guid connId = connIds[0];
            SessionItem sessionItem = SessionWatcher.Instance.GetSessions(connId)
                .Find(item => item.UserName == m_rdpControl.Username);

            if (sessionItem != null)
            {
                using (SessionInfoDialog sid = new SessionInfoDialog(sessionItem))
                {
                    sid.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Opens the connection's destination through the terminal-services API, enumerates its
        /// sessions, and queries the user name and client address of each session until one
        /// matches.
        /// </summary>
        private int GetCurrentRdpSessionId(string targetUsername, string targetClientAddress)
        {
            IntPtr sessionInfoPtr = IntPtr.Zero;
            Int32 sessionCount = 0;
            // The sessions are those of the connection's server. The result stays -1 when none
            // has the user name (compared without regard to case) and this machine's address as
            // its client. DoRefreshCompleted then shows nothing.
            int foundSessionId = -1;
            IntPtr server = WtsApiWrapper.WTSOpenServer(m_connParams.ConnectionProperties.Destination);

            // With Reserved 0 and Version 1, the enumeration returns one unmanaged block holding
            // an array of WTS_SESSION_INFO structures; the loop walks it by advancing a pointer by
            // the structure's marshalled size.
            if (WtsApiWrapper.WTSEnumerateSessions(server, 0, 1, ref sessionInfoPtr, ref sessionCount))
            {
                int dataSize = Marshal.SizeOf(typeof(WtsApiWrapper.WTS_SESSION_INFO));
                IntPtr currentSession = sessionInfoPtr;

                for (int i = 0; i < sessionCount; i++)
                {
                    WtsApiWrapper.WTS_SESSION_INFO si = (WtsApiWrapper.WTS_SESSION_INFO)Marshal.PtrToStructure(currentSession, typeof(WtsApiWrapper.WTS_SESSION_INFO));
                    string currentUsername = WtsApiWrapper.QuerySessionInformation(server, si.SessionID, WtsApiWrapper.WTS_INFO_CLASS.WTSUserName);
                    if (currentUsername != null && currentUsername.Equals(targetUsername, StringComparison.OrdinalIgnoreCase)
                        && WtsApiWrapper.QuerySessionInformation(server, si.SessionID, WtsApiWrapper.WTS_INFO_CLASS.WTSClientAddress) == targetClientAddress)
                    {
                        foundSessionId = si.SessionID;
                        break;
                    }
                    // Steps to the next array element. For example, with a marshalled size of 24
                    // bytes, element i starts at sessionInfoPtr plus 24 times i.
                    currentSession += dataSize;
                }
                // The block is freed whether or not a match was found, because break only leaves
                // the loop and this line still runs.
                WtsApiWrapper.WTSFreeMemory(sessionInfoPtr);
            }
            else
            {
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Debug, "Failed to enumerate sessions.");
            }
            // The server handle is closed after both branches, including a failed enumeration.
            WtsApiWrapper.WTSCloseServer(server);

            return foundSessionId;
        }

        /// <summary>
        /// Creates fresh menu items for this BarManager on each call and returns only the RDP
        /// submenu, which carries the other items as links.
        /// </summary>
        public List<BarItem> GetAdministrationBarItems(BarManager barManager)
        {
            CreateMenuItems(barManager);
            return new List<BarItem>() { btnRDP };
        }

        /// <summary>
        /// Builds a new context-menu tree each time the property is read, wired to the same
        /// handlers as the bar items. The smart-sizing entry starts with btnRdpSmartSizing's
        /// current check state, so GetAdministrationBarItems must have run before this property is
        /// read.
        /// </summary>
        public List<DXMenuItem> AdministrationContextMenuItems
        {
            get
            {
                List<DXMenuItem> miList = new List<DXMenuItem>();

                var rdpContextMenu = new DXSubMenuItem("RDP");
                rdpContextMenu.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Protocol_Rdp;
                var rdpSmartSizingContextItem = new DXMenuCheckItem(PlugInRDP.Properties.Resources.Connection_MenuExtension_SmartSizing, btnRdpSmartSizing.Checked);
                rdpSmartSizingContextItem.CheckedChanged += btnRdpSmartSizing_Click;
                var rdpLogOffUserSession = new DXMenuItem(PlugInRDP.Properties.Resources.Connection_MenuExtension_LogOffCurrentUser, btnRdpLogOffUserSession_Click) { BeginGroup = true };
                var rdpSendCtrlAltDel = new DXMenuItem(PlugInRDP.Properties.Resources.Connection_MenuExtension_SendCtrlAltDel, btnRdpSendCtrlAltDel_Click) { BeginGroup = true };
                var rdpSessionInfo = new DXMenuItem(PlugInRDP.Properties.Resources.Connection_MenuExtension_SessionInfo, btnRdpSessionInfo_Click) { BeginGroup = true };

                rdpContextMenu.Items.Add(rdpSmartSizingContextItem);
                rdpContextMenu.Items.Add(rdpLogOffUserSession);
                rdpContextMenu.Items.Add(rdpSendCtrlAltDel);
                rdpContextMenu.Items.Add(rdpSessionInfo);

                miList.Add(rdpContextMenu);
                return miList;
            }
        }

        #endregion

        /// <summary>
        /// Creates a new RDP client control
        /// </summary>
        private void InitRdpControl() 
        {
            // Removes any existing child controls so the new RdpControl is the only child and
            // fills the whole user control.
            this.Controls.Clear();
                        
            m_rdpControl = new RdpControl { Dock = DockStyle.Fill, TabIndex = 0 };
            m_rdpControl.OnConnected += rdpControl_OnConnected;
            m_rdpControl.OnLoginComplete += rdpControl_OnLoginCompleted;
            m_rdpControl.OnDisconnected += rdpControl_OnDisconnected;
            m_rdpControl.OnRequestContainerMinimize += rdpControl_OnRequestContainerMinimize;
            m_rdpControl.OnConfirmClose += rdpControl_OnConfirmClose;
            m_rdpControl.OnFatalError += rdpControl_OnFatalError;
            m_rdpControl.OnLoginComplete += rdpControl_OnLoginCompleted;
            // AutomaticConnectRetry is subscribed to m_Timer once here; TryReconnect only sets the
            // interval and starts the timer.
            m_Timer.Tick += AutomaticConnectRetry;
            this.Controls.Add(m_rdpControl);
        }

        /// <summary>
        /// Getter only. Get the version number of RdpClient.
        /// </summary>
        /// <returns>string with the version</returns>
        public static string GetVersion()
        {
            return RdpControl.GetVersion().ToString();
        }

        /// <summary>
        /// Getter only. Returns true if RDP version supports NLA. This depends on the used Windows version
        /// </summary>
        public static bool SupportsNLA
        {
            get
            {
                return RdpControl.SupportsNLA;
            }
        }
        
        /// <summary>
        /// Getter and setter for smart sizing mode
        /// </summary>
        public bool SmartSize
        {
            get
            {
                return m_rdpControl.SmartSize;
            }
            set
            {
                m_rdpControl.SmartSize = value;
            }
        }

        /// <summary>
        /// Connect to given host
        /// </summary>
        /// <returns>true on success</returns>
        public bool Connect(ConnectionParameter connParams, CredentialsParameter credParams)
        {
            // Every fresh Connect restores the default that a disconnect ends the session.
            m_CloseOnDisconnect = true;
            bool retVal = true;
            // SetParams stores the parameters and fills the inner control. It returns false only
            // after it has already reported the reason, which is a rejected host name or a failed
            // LAPS lookup.
            if (!SetParams(connParams, credParams))
            {
                return false;
            }

            try
            {
                // ThrowReflectionErrors is set only around the inner Connect call, inside the try,
                // so anything that call throws ends in a false result.
                m_rdpControl.ThrowReflectionErrors = true;
                m_rdpControl.Connect();
                m_rdpControl.ThrowReflectionErrors = false;
                // The password is typed only when the logon settings ask for it with a positive
                // delay and the environment setting allows it. Example: a WaitSecForSendPassword
                // of 5 gives an interval of 5000 ms.
                if (m_RdpLogonProperties.SendPassword && m_RdpLogonProperties.WaitSecForSendPassword > 0 && ConfigDataAccessor.CommonEnvSettings.AllowSendingPwdToRdp)
                {
                    m_LoginTimer = new System.Windows.Forms.Timer();
                    m_LoginTimer.Interval = m_RdpLogonProperties.WaitSecForSendPassword * 1000;
                    m_LoginTimer.Tick += M_LoginTimer_Tick;
                    m_LoginTimer.Start();
                }
            }
            catch (Exception)
            {
                retVal = false;
            }
            return retVal;
        }

        private void M_rdpControl_OnLogonError(object sender, RdpControl.OnLogonErrorEventArgs e)
        {
        }

        /// <summary>
        /// Fires once: it types the stored password into the session and presses Enter. SendKeys
        /// goes to whichever window has focus, so the inner control is activated and focused and
        /// the enclosing connection document's dock panel is brought forward first; the 100 ms
        /// pause gives that time to take effect. Nothing is typed when the credentials are set to
        /// always prompt, and any exception is swallowed.
        /// </summary>
        private void M_LoginTimer_Tick(object sender, EventArgs e)
        {
            m_LoginTimer.Stop();
            m_LoginTimer.Enabled = false;
            try
            {
                m_rdpControl.ActivateRdpControl();
                m_rdpControl.Focus();
                if (m_connParams.CredentialsParameter != null && m_connParams.CredentialsParameter.CredentialsProperties != null)
                {
                    CredentialsProperties props = m_connParams.CredentialsParameter.CredentialsProperties;
                    if (!props.AlwaysPromptForPassword)
                    {
                        // Walks up the parent chain to the first control that implements
                        // IConnectionDocument. If no parent does, the loop ends with c set to null
                        // and the password is still typed.
                        Control c = this;
                        while (c != null)
                        {
                            c = c.Parent;
                            if (c is IConnectionDocument)
                            {
                                DevExpress.XtraBars.Docking.DockPanel dockPanel = ((IConnectionDocument)c).DockPanel;
                                dockPanel.BringToFront();
                                dockPanel.Show();
                                Thread.Sleep(100);
                                break;
                            }
                        }
                        // EscapeSendKeys turns characters that SendKeys treats as commands into
                        // literals, so the password is typed exactly as stored.
                        SendKeys.Send(EscapeSendKeys(vSecureIT2.GetClearTextPassword(props.Password)) + "{ENTER}");
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stops the auto-reconnect and login timers so neither acts on the disposed control, then
        /// disconnects and disposes the inner control; any error on the way is ignored.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                if (m_AutoReconnectTimer != null) m_AutoReconnectTimer.Stop();
                if (m_LoginTimer != null) m_LoginTimer.Stop(); 
                m_rdpControl.Disconnect();
                m_rdpControl.Dispose();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Getter only for opening a new connection after reconnect
        /// </summary>
        public bool CloseOnDisconnect
        {
            get
            {
                return m_CloseOnDisconnect;
            }
        }

        /// <summary>
        /// Getter and setter for connect options
        /// </summary>
        public bool ConnectUsingExistingPosition
        {
            get
            {
                return m_ConnectUsingExistingPosition;
            }
            set
            {
                this.m_ConnectUsingExistingPosition = value;
            }
        }

        /// <summary>
        /// Reconnect to given host
        /// </summary>
        /// <returns>true on success</returns>
        public bool Reconnect()
        {
            // Hides the reconnect panel, if one was built, and shows the RDP view again before any
            // reconnect attempt.
            if (tableLayoutPanel1 != null)
            {
                tableLayoutPanel1.Visible = false;
                m_rdpControl.Visible = true;
            }
            try
            {
                //
                // Reconnect on same session
                //
                if (m_rdpControl.IsConnected)
                {
                    // With ReconnectUseSameWindow set, an in-place reconnect is tried first. If it
                    // fails, m_CloseOnDisconnect is cleared, so the method returns right after the
                    // Disconnect below, and the new Connect happens in rdpControl_OnDisconnected
                    // when the disconnect event arrives.
                    if (ConfigDataAccessor.ConnectionSettings.ReconnectUseSameWindow)
                    {
                        if (m_rdpControl.Reconnect())
                        {
                            return true;
                        }
                        m_CloseOnDisconnect = false;
                    }
                    //
                    // do cold reconnect
                    //
                    m_rdpControl.Disconnect();
                    // Without ReconnectUseSameWindow, m_CloseOnDisconnect is normally still true
                    // here, so execution falls through to an immediate Connect.
                    if (!m_CloseOnDisconnect)
                    {
                        return true;
                    }
                }

                // Also reached when the session is not connected, as it is from
                // AutomaticConnectRetry, the reconnect button and the auto-reconnect timer. The
                // result of Connect is not checked, so true here only means that no exception
                // escaped.
                m_rdpControl.ThrowReflectionErrors = true;
                m_ConnectUsingExistingPosition = true;
                // reinitialize new connection
                Connect(m_connParams, m_CredParams);

                m_rdpControl.ThrowReflectionErrors = false;
                return true;
            }
            catch (Exception) 
            {
                return false;
            }
        }


        /// <summary>
        /// Set fullscreen for current rdp window 
        /// </summary>
        public void Span() 
        {
            // Spanning uses the same fullscreen switch as FullScreen but does not ask the
            // container to go fullscreen.
            SetRdpFullscreen(true);
        }

        /// <summary>
        /// Make current rdp window fullscreen 
        /// </summary>
        public void FullScreen() 
        {
            SetRdpFullscreen(true);
            if (OnRequestGoFullScreen != null)
            {
                OnRequestGoFullScreen();
            }
        }      

        /// <summary>
        /// Leave fullscreen mode and show window as control
        /// </summary>
        public void LeaveFullScreen() 
        {
            SetRdpFullscreen(false);
            if (OnRequestLeaveFullScreen != null)
            {
                OnRequestLeaveFullScreen();
            }
        }

        /// <summary>
        /// Set fullscreen mode
        /// </summary>
        /// <param name="fullscreen">true for setting to fullscreen; false to leave fullscreen</param>
        private void SetRdpFullscreen(bool fullscreen) 
        {
            m_rdpControl.Fullscreen = fullscreen;
        }

        /// <summary>
        /// Returns the vertical width of the remote desktop view. This  is 
        /// mostly different from single/dual-monitor mode!
        /// </summary>
        public int DesktopWidth 
        {
            get
            {
                return m_rdpControl.DesktopWidth;
            }
        }

        /// <summary>
        /// Returns the vertical height of the remote desktop view. This is 
        /// mostly different from single/dual-monitor mode!
        /// </summary>
        public int DesktopHeight
        {
            get
            {
                return m_rdpControl.DesktopHeight;
            }
        }

        /// <summary>
        /// Don't actively adjust the size of the remote desktop
        /// </summary>
        public bool SizeAdjusted
        {
            get
            {
                // Always false: DesktopWidth and DesktopHeight are only set in SetParams, not when
                // the control is resized.
                return false;
            }
        }

        #region rdp control events

        /// <summary>
        /// Lets the container react first, then always answers the inner control with true.
        /// </summary>
        private bool rdpControl_OnConfirmClose(object sender, EventArgs e)
        {
            if (OnConfirmClose != null)
                OnConfirmClose();

            return true;
        }

        private void rdpControl_OnRequestContainerMinimize(object sender, EventArgs e)
        {
            if (OnRequestContainerMinimize != null)
                OnRequestContainerMinimize();
        }

        /// <summary>
        /// Decides what a disconnect leads to from its reason code. Reason 2825 gives an NLA
        /// warning chosen by SupportsNLA, and 2308 reports the code's description plus the
        /// socket-closed text. Reasons 7943, 2824, 1289 and 263 show nothing, and 2 and 3 may leave
        /// a reconnect panel. Any other code above 3 that has a description follows the
        /// RetryConnectFails setting, while codes 0, 1 and below skip all messages. Paths that end
        /// in return do not raise OnDisconnected.
        /// </summary>
        private void rdpControl_OnDisconnected(object sender, RdpControl.OnDisconnectedEventArgs e)
        {
            string remoteHost = m_rdpControl.Hostname;
            
            if (e.DisconnectReason == 2825)
            {
                if (!PlugInRDP.RDPControl.RdpControl.SupportsNLA)
                {
                    MessagesAccessor.Messages.AddMessage(this, MessageTypes.Warning, string.Format(PlugInRDP.Properties.Resources.MessageBox_Warning_RDPClient_Disconnect_NLANotSupported, remoteHost));
                }
                else
                {
                    MessagesAccessor.Messages.AddMessage(this, MessageTypes.Warning, string.Format(PlugInRDP.Properties.Resources.MessageBox_Warning_RDPClient_Disconnect_NLANotEnabled, remoteHost));

                }
            }

            else if (e.DisconnectReason == 2308)
            {
                string disconnectError = m_rdpControl.GetDisconnectErrorDescription(e.DisconnectReason);
                // Nothing is shown when the inner control has no description for the code.
                if (disconnectError != "")
                {
                    MessagesAccessor.Messages.AddMessage(this, MessageTypes.Warning, string.Format(PlugInRDP.Properties.Resources.MessageBox_Warning_RDPClient_Disconnect_Error, remoteHost, e.DisconnectReason), 
                        disconnectError + Environment.NewLine + PlugInRDP.Properties.Resources.MessageBox_Warning_RDPClient_Disconnect_SocketClosedError);
                }
            }
            else if (e.DisconnectReason != 7943 &&
                e.DisconnectReason != 2824 &&
                e.DisconnectReason != 1289 && 
                e.DisconnectReason != 263)
            {
                //
                // LogOff
                //
                if (e.DisconnectReason == 2 || e.DisconnectReason == 3)
                {
                    // When the tab is to stay open, the reconnect panel is shown and the method
                    // returns before OnDisconnected is raised; otherwise the log-off falls through
                    // to the common end.
                    if (ConfigDataAccessor.ConnectionSettings.LeaveTabOpenOnLogoff)
                    {
                        AddReconnectButtonToControl(string.Format(PlugInRDP.Properties.Resources.MessageBox_Warning_RDPClient_Disconnect_SessionLogOff, remoteHost), string.Empty);
                        return;
                    }
                }
                //
                // Error
                //
                else if (e.DisconnectReason > 3)
                {
                    string disconnectError = m_rdpControl.GetDisconnectErrorDescription(e.DisconnectReason);
                    // Codes the inner control cannot describe fall through silently to the common
                    // end.
                    if (disconnectError != "")
                    {
                        if (ConfigDataAccessor.ConnectionSettings.RetryConnectFails == ConnectionSettings.RetryConnectFailedTypes.ShowReconnectButton)
                        {
                            AddReconnectButtonToControl(string.Format(PlugInRDP.Properties.Resources.MessageBox_Warning_RDPClient_Disconnect_Error, remoteHost, e.DisconnectReason), disconnectError);
                            return;
                        }
                        else if (ConfigDataAccessor.ConnectionSettings.RetryConnectFails == ConnectionSettings.RetryConnectFailedTypes.AskForReconnect)
                        {
                            // A modal Retry/Cancel prompt: Retry reconnects at once and returns,
                            // while Cancel falls through to the common end.
                            if (MessagesAccessor.Messages.AddMessage(this, MessageTypes.Warning, disconnectError, string.Format(PlugInRDP.Properties.Resources.MessageBox_Warning_RDPClient_Disconnect_Error, remoteHost, e.DisconnectReason), false, MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                            {
                                Reconnect();
                                return;
                            }
                        }
                        else if (ConfigDataAccessor.ConnectionSettings.RetryConnectFails == ConnectionSettings.RetryConnectFailedTypes.AutomaticReconnect)
                        {
                            // When the client's own reconnect is chosen, the container is notified
                            // and the method returns without scheduling a retry or checking
                            // m_CloseOnDisconnect.
                            if (ConfigDataAccessor.ConnectionSettings.OnReconnectUseRdpReconnect)
                            {
                                if (OnDisconnected != null)
                                    OnDisconnected();

                                return;
                            }

                            // TryReconnect returns true only when it has scheduled a retry on
                            // m_Timer. When the code is not in the list or the attempts are used
                            // up, the disconnect is handled as final.
                            if (TryReconnect(e))
                            {
                                return;
                            }
                        }
                        else
                        {
                            // Any other RetryConnectFails value only reports the error.
                            MessagesAccessor.Messages.AddMessage(this, MessageTypes.Warning, string.Format(PlugInRDP.Properties.Resources.MessageBox_Warning_RDPClient_Disconnect_Error, remoteHost, e.DisconnectReason), disconnectError);
                        }
                    }
                }
            }

            // Common end: the container is told about the disconnect before a possible new
            // connection is started.
            if (OnDisconnected != null)
                OnDisconnected();

            // Cleared by Reconnect after a failed in-place reconnect. The flag is restored first,
            // so the connection opened here ends normally on its next disconnect.
            if (!m_CloseOnDisconnect)
            {
                m_CloseOnDisconnect = true;

                m_rdpControl.ThrowReflectionErrors = true;
                m_ConnectUsingExistingPosition = true;
                // reinitialize new connection
                Connect(m_connParams, m_CredParams);

                m_rdpControl.ThrowReflectionErrors = false;

                return;
            }
        }

        /// <summary>
        /// Add a reconnect button to rdpcontrol to reconnect on the same place
        /// </summary>
        private void AddReconnectButtonToControl(string message, string details)
        {
            // Replaces the RDP view with a centred panel: a table of 3 columns and 7 rows with a
            // 120-pixel middle column for the button and 50% rows and columns around the content.
            // Rows 1 and 2 hold the message and the details across all columns, row 3 holds the
            // button, row 4 is a 15-pixel gap and row 5 holds the auto-reconnect check box. Each
            // call builds a new panel and points the fields at it.
            tableLayoutPanel1 = new TableLayoutPanel();
            buttonReconnect = new SimpleButton();
            checkEditAutoReconnect = new CheckEdit();
            labelMsg1 = new LabelControl();
            labelMsg2 = new LabelControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.labelMsg1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelMsg2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonReconnect, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.checkEditAutoReconnect, 0, 5);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(283, 240);
            this.tableLayoutPanel1.TabIndex = 2;
            //
            // buttonReconnect
            //
            this.buttonReconnect.Dock = DockStyle.Fill;
            this.buttonReconnect.Name = "buttonReconnect";
            this.buttonReconnect.Size = new System.Drawing.Size(94, 23);
            this.buttonReconnect.Text = PlugInRDP.Properties.Resources.Button_Reconnect;
            this.buttonReconnect.Click += new EventHandler(this.buttonReconnect_Click);

            // 
            // checkEditAutoReconnect
            // 
            this.checkEditAutoReconnect.Dock = DockStyle.Fill;
            this.checkEditAutoReconnect.Name = "checkEditAutoReconnect";
            this.checkEditAutoReconnect.Text = PlugInRDP.Properties.Resources.CheckEdit_AutoReconnect;
            this.checkEditAutoReconnect.Properties.ContentAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tableLayoutPanel1.SetColumnSpan(this.checkEditAutoReconnect, 3);
            this.checkEditAutoReconnect.CheckedChanged += new EventHandler(this.CheckEditAutoReconnect_CheckedChanged);

            // 
            // labelMsg1
            // 
            this.labelMsg1.Dock = DockStyle.Fill;
            this.labelMsg1.Location = new System.Drawing.Point(94, 108);
            this.labelMsg1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelMsg1.Name = "labelMsg1";
            this.labelMsg1.AutoSize = true;
            this.labelMsg1.Text = message;
            this.tableLayoutPanel1.SetColumnSpan(this.labelMsg1, 3);

            // 
            // labelMsg2
            // 
            this.labelMsg2.Dock = DockStyle.Fill;
            this.labelMsg2.Location = new System.Drawing.Point(94, 108);
            this.labelMsg2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelMsg2.Name = "labelMsg2";
            this.labelMsg2.AutoSize = true;
            this.labelMsg2.Text = details;
            this.tableLayoutPanel1.SetColumnSpan(this.labelMsg2, 3);

            // Hiding the RDP control before adding the docked panel leaves the panel as the only
            // visible child; Reconnect reverses this.
            m_rdpControl.Visible = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.tableLayoutPanel1.ResumeLayout();

            this.buttonReconnect.Visible = true;
        }

        /// <summary>
        /// Pings the host with a 2-second timeout; any failure, including a name that cannot be
        /// resolved, returns false.
        /// </summary>
        private bool IsServerOnline(string serverAddress)
        {
            try
            {
                using (Ping ping = new Ping())
                {
                    PingReply reply = ping.Send(serverAddress, 2000);
                    return reply != null && reply.Status == IPStatus.Success;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Ping failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Tries a TCP connection for up to 2 seconds. The wait handle also signals when an attempt
        /// fails quickly, for example when the port is refused; EndConnect then throws and the
        /// catch returns false, so true means the connection was actually made. The using block
        /// closes the client again.
        /// </summary>
        private bool IsRDPPortOpen(string serverAddress, int port)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    var result = client.BeginConnect(serverAddress, port, null, null);
                    var success = result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(2));

                    if (success)
                    {
                        client.EndConnect(result);
                        return true;
                    }
                    else
                    {
                        return false; // Timed out
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checking the box starts a 2-second polling timer, and unchecking it stops polling.
        /// Removing the handler before adding it keeps a single subscription however often the box
        /// is toggled.
        /// </summary>
        private void CheckEditAutoReconnect_CheckedChanged(object sender, EventArgs e)
        {
            if (checkEditAutoReconnect.Checked)
            {
                m_AutoReconnectTimer.Enabled = true;
                m_AutoReconnectTimer.Interval = 2000;
                m_AutoReconnectTimer.Tick -= M_AutoReconnectTimer_Tick;
                m_AutoReconnectTimer.Tick += M_AutoReconnectTimer_Tick;
                m_AutoReconnectTimer.Start();
            }
            else
            {
                if (m_AutoReconnectTimer.Enabled)
                {
                    m_AutoReconnectTimer.Stop();
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread, so the ping and the port probe can hold it for up to about 4
        /// seconds per tick. Polling stops only after both checks pass and Reconnect returns true,
        /// or when rdpControl_OnConnected stops the timer.
        /// </summary>
        private void M_AutoReconnectTimer_Tick(object sender, EventArgs e)
        {
            if (IsServerOnline(m_rdpControl.Hostname) && IsRDPPortOpen(m_rdpControl.Hostname, m_rdpControl.Port))
            {
                if (Reconnect())
                {
                    m_AutoReconnectTimer.Stop();
                }
            }
        }

        /// <summary>
        /// Do retry for automatic reconnect
        /// </summary>
        private bool TryReconnect(RdpControl.OnDisconnectedEventArgs e)
        {
            // Schedules one delayed Reconnect through m_Timer when the disconnect reason is in
            // RetryReturnCodes, or for any reason when that list is blank, until RetryMaxAttempts
            // retries have been used.
            try
            {
                bool retryCodeFound = false;

                // A blank list means every code is retried. Split still yields at least one
                // element, so the loop below runs and sees the flag.
                if (ConfigDataAccessor.ConnectionSettings.RetryReturnCodes.Trim().Equals(string.Empty))
                {
                    retryCodeFound = true;
                }

                // Codes may be separated by semicolons, commas or spaces. Example: "264, 516"
                // splits into "264", "" and "516"; the empty piece fails conversion and stays 0,
                // so for reason 516 the third piece matches.
                string[] retryCodes = ConfigDataAccessor.ConnectionSettings.RetryReturnCodes.Split(new char[] { ';', ',', ' ' });
                int retryWaitTime = ConfigDataAccessor.ConnectionSettings.RetryWaitTime;

                // Example: with RetryMaxAttempts set to 3, retries are scheduled while the counter
                // is 0, 1 or 2; the fourth qualifying disconnect stops m_Timer and returns false.
                if (m_ReconnectAttempts < ConfigDataAccessor.ConnectionSettings.RetryMaxAttempts)
                {
                    foreach (string code in retryCodes)
                    {
                        //
                        // Convert to number
                        //
                        int errorCode = 0;
                        try
                        {
                            errorCode = Convert.ToInt32(code);
                        }
                        catch (Exception) { }

                        if (retryCodeFound || errorCode == e.DisconnectReason)
                        {
                            m_ReconnectAttempts++;
                            // RetryWaitTime is in seconds, so 10 gives 10000 ms. A value of 0 or
                            // less makes the Timer.Interval setter throw, which lands in the catch
                            // below and is reported as wrong input.
                            m_Timer.Interval = retryWaitTime * 1000;
                            // Stopping the timer before Start restarts the countdown if a retry
                            // was already pending.
                            if (m_Timer.Enabled)
                            {
                                m_Timer.Stop();
                            }
                            m_Timer.Start();
                            return true;
                        }
                    }
                }
                else
                {
                    //
                    // Max attempts reached. Stopping Timer
                    //
                    m_Timer.Stop();
                }
            }
            catch (Exception ex)
            {
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Debug, PlugInRDP.Properties.Resources.MessageBox_Warning_AutomaticReconnect_WrongInput, ex);
            }
            return false;
        }
        
        /// <summary>
        /// Executed on timer tick
        /// </summary>
        /// <param name="sender">The timer</param>
        /// <param name="args">Additional event arguments</param>
        private void AutomaticConnectRetry(object sender, EventArgs args)
        {
            // One-shot: the timer is stopped before Reconnect, so a slow or failing attempt does
            // not lead to another tick.
            m_Timer.Stop();
            this.Reconnect();
        }

        /// <summary>
        /// Stops the pending password timer because the session is already logged in, and typing
        /// the password now would send it into the session.
        /// </summary>
        private void rdpControl_OnLoginCompleted(object sender, EventArgs e)
        {
            if (m_LoginTimer != null && m_LoginTimer.Enabled)
            {
                m_LoginTimer.Stop();
            }
            if (OnLoginCompleted != null)
                OnLoginCompleted();
            if (ConfigDataAccessor.ActiveLogging)
            {
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Debug, "RDP-Control - OnLoginCompleted", "RDP-Control - OnLoginCompleted", false);
            }
        }

        /// <summary>
        /// Stops auto-reconnect polling, notifies the container, and then sends the configured
        /// logon keys.
        /// </summary>
        private void rdpControl_OnConnected(object sender, EventArgs e)
        {
            if (m_AutoReconnectTimer.Enabled)
            {
                m_AutoReconnectTimer.Stop();
            }
            if (OnConnected != null)
            {
                OnConnected();
            }

            if (ConfigDataAccessor.ActiveLogging)
            {
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Debug, "RDP-Control - OnConnected", "RDP-Control - OnConnected", false);
            }

            if (m_RdpLogonProperties != null)
            {
                // WaitSecForSendReturn sets the delay before both the custom keys and Return, so
                // with both enabled the thread sleeps twice. Thread.Sleep blocks the thread that
                // raised the connect event for that time. Example: a value of 3 with both enabled
                // waits 6 seconds in total before Return is sent.
                if (m_RdpLogonProperties.UseCustomKeys)
                {
                    if (m_RdpLogonProperties.WaitSecForSendReturn > 0)
                    {
                        Thread.Sleep(m_RdpLogonProperties.WaitSecForSendReturn * 1000);
                    }
                    m_rdpControl.SendCustomKeys(m_RdpLogonProperties.CustomKeys);
                }
                if (m_RdpLogonProperties.SendReturn)
                {
                    if (m_RdpLogonProperties.WaitSecForSendReturn > 0)
                    {
                        Thread.Sleep(m_RdpLogonProperties.WaitSecForSendReturn * 1000);
                    }
                    m_rdpControl.SendReturn();
                }
            }
        }

        /// <summary>
        /// Reports a fatal error with the host and the code only when the inner control has a
        /// description for it; nothing is raised to the container.
        /// </summary>
        private void rdpControl_OnFatalError(object sender, RdpControl.OnFatalErrorEventArgs e)
        {
            string fatalError = m_rdpControl.GetFatalErrorDescription(e.ErrorCode);
            string remoteHost = m_rdpControl.Hostname;

            if (!string.IsNullOrEmpty(fatalError))
            {
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Warning, string.Format(PlugInRDP.Properties.Resources.MessageBox_Warning_RDPClient_Fatal_Error, remoteHost, e.ErrorCode.ToString()), fatalError);
            }
        }

        /// <summary>
        /// Relays to the container without changing the inner control's Fullscreen setting.
        /// </summary>
        private void rdpControl_OnRequestLeaveFullScreen(object sender, EventArgs e)
        {
            if (OnRequestLeaveFullScreen != null)
            {
                OnRequestLeaveFullScreen();
            }
        }

        private void rdpControl_OnRequestGoFullScreen(object sender, EventArgs e)
        {
            if (OnRequestGoFullScreen != null)
            {
                OnRequestGoFullScreen();
            }
        }

        #endregion

        /// <summary>
        /// Wraps each character that SendKeys treats as special in braces so it is typed literally.
        /// Example: "a+b{" becomes "a{+}b{{}". Null or empty input is returned as it is.
        /// </summary>
        private static string EscapeSendKeys(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char ch in value)
            {
                if ("+^%~(){}[]".IndexOf(ch) >= 0)
                {
                    sb.Append('{').Append(ch).Append('}');
                }
                else
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Escapes a value for an LDAP search filter as a backslash followed by two hex digits. The
        /// backslash is replaced first so the backslashes added by the later replacements are not
        /// escaped again. Example: "pc(1)*" becomes pc\281\29\2a.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }

        /// <summary>
        /// Fetches the target's local administrator password from LAPS and sets it, together with
        /// the local admin account, as the session's credentials. RDPLAPSProperties.Version picks
        /// the source: 0 reads the legacy directory attribute over LDAP, 1 runs the Windows LAPS
        /// PowerShell cmdlet, and 2 queries Entra LAPS through Microsoft Graph. It returns false
        /// after reporting a failed lookup. Any other version skips the lookup and sets the
        /// configured account with an empty password.
        /// </summary>
        private bool SetLAPSProperties(ConnectionParameter connParams, CredentialsParameter credParams, RDPLAPSProperties rdpLAPSProps)
        {
            String localAdminPassword = String.Empty;
            String localAdmin = rdpLAPSProps.LocalAdminLAPS;
            String username = String.Empty;
            String password = String.Empty;
            String domain = String.Empty;
            String computerName;

            // The connection's credentials authenticate the lookup, not the session. When no
            // domain is stored, DomainUserHelper splits the stored user name into a domain part
            // and a user part.
            if (credParams != null && credParams.CredentialsProperties != null)
            {
                username = credParams.CredentialsProperties.Username;
                password = String.Empty;
                domain = credParams.CredentialsProperties.Domain;
                if (String.IsNullOrEmpty(domain))
                {
                    domain = DomainUserHelper.GetDomainFromDomainUsername(username);
                    username = DomainUserHelper.GetUsernameFromDomainUsername(username);
                }
                // Cancelling the prompt leaves the password empty, and the lookup still runs with
                // it.
                if (credParams.CredentialsProperties.AlwaysPromptForPassword)
                {
                    using (PasswordDialog passwordDialog = new PasswordDialog(false))
                    {
                        passwordDialog.CustomTitle = string.Format(PlugInRDP.Properties.Resources.EnterPasswordForUser, credParams.BaseItem.Text);
                        if (passwordDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                        {
                            password = passwordDialog.Password;
                        }
                    }
                }
                else
                {
                    password = vSecureIT2.GetClearTextPassword(credParams.CredentialsProperties.Password);
                }
            }

            computerName = connParams.ConnectionProperties.Destination;
            // Lookups use the short computer name. Example: "srv01.corp.example" becomes "srv01",
            // and the inner control's Hostname is changed to that short name too; names without a
            // dot stay as they are.
            if (computerName.Contains("."))
            {
                computerName = computerName.Substring(0, computerName.IndexOf("."));
                m_rdpControl.Hostname = computerName;
            }

            if (rdpLAPSProps.Version == 0)        // Legacy LAPS
            {
                if (ConfigDataAccessor.ActiveLogging)
                {
                    MessagesAccessor.Messages.AddMessage(this, MessageTypes.Debug, string.Empty, "Connect using LAPS starting", false);
                }
                DirProvider dp = null;
                try
                {
                    // UseWindowsIdentity binds to the current user's domain with the integrated
                    // identity; otherwise the bind uses the connection's domain, user name and
                    // password.
                    if (rdpLAPSProps.UseWindowsIdentity)
                    {
                        IvCCIdentity user = vCCUser.GetUserIdentity();
                        if (ConfigDataAccessor.ActiveLogging)
                        {
                            MessagesAccessor.Messages.AddMessage(this, MessageTypes.Debug, string.Empty, string.Format("LAPS - Connect AD {0} integrated", user.Domain), false);
                        }
                        dp = new DirProvider(user.Domain);
                    }
                    else
                    {
                        if (ConfigDataAccessor.ActiveLogging)
                        {
                            MessagesAccessor.Messages.AddMessage(this, MessageTypes.Debug, string.Empty, string.Format("LAPS - Connect AD {0} with user {1}", domain, username), false);
                        }
                        dp = new DirProvider(domain, username, SecureStringConvert.StringToSecureStr(password));
                    }
                    var localAdminPasswAttrName = "ms-Mcs-AdmPwd";
                    var adDomain = DirectoryHelper.GetLDAPDomainName(computerName);
                    // Searches the whole subtree below the provider's root for computer objects
                    // with this name, asking only for the password attribute.
                    var query = "(&(objectClass=computer)(name=" + EscapeLdapFilterValue(computerName) + "))";
                    if (ConfigDataAccessor.ActiveLogging)
                    {
                        MessagesAccessor.Messages.AddMessage(this, MessageTypes.Debug, string.Empty, string.Format("LAPS - AD-Search-Filter: {0}", query), false);
                    }
                    var cnt = dp.ExecuteSearch(query, dp.DirRoot, SearchScope.Subtree, new string[] { localAdminPasswAttrName });
                    // When no computer object matches, an error is reported and the connection
                    // stops.
                    if (cnt == 0)
                    {
                        MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, "Northwind Console 2025 (ARM64)", string.Format(PlugInRDP.Properties.Resources.ErrorReadLAPSComputer, connParams.ConnectionProperties.Destination));
                        return false;
                    }
                    // Reads the first value of the attribute in the first result entry.
                    localAdminPassword = dp.GetStringFromResponse(localAdminPasswAttrName, 0, 0);
                }
                catch (Exception ex)
                {
                    MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, PlugInRDP.Properties.Resources.ErrorReadLAPSPwd, ex);
                    return false;
                }
                finally
                {
                    // The provider is disposed on success, on error and on the early return.
                    if (dp != null)
                    {
                        dp.Dispose();
                    }
                }
            }
            else if (rdpLAPSProps.Version == 1)   // LAPS for Windows
            {
                try
                {
                    // Each lookup gets a new runspace, and disposing it ends that PowerShell
                    // session.
                    using (Runspace rs = RunspaceFactory.CreateRunspace())
                    {
                        rs.Open();
                        using (PowerShell powershell = PowerShell.Create())
                        {
                            powershell.Runspace = rs;
                            powershell.AddCommand("Get-LAPSAdPassword").AddParameter("Identity", computerName);
                            // A Credential is passed only when the lookup should not use the
                            // Windows identity and connection credentials exist.
                            if (!rdpLAPSProps.UseWindowsIdentity && credParams != null && credParams.CredentialsProperties != null)
                            {
                                powershell.AddParameter("Credential", new PSCredential(username, SecureStringConvert.StringToSecureStr(password)));
                            }

                            // Domain and DomainController receive the same domain value; when both
                            // options are set, only Domain is passed.
                            if (rdpLAPSProps.UseDomainParameter && credParams != null && credParams.CredentialsProperties != null)
                            {
                                powershell.AddParameter("Domain", domain);
                            }
                            else if (rdpLAPSProps.UseDomainControllerParameter && credParams != null && credParams.CredentialsProperties != null)
                            {
                                powershell.AddParameter("DomainController", domain);
                            }

                            // When a separate credential item with a user name and a password is
                            // configured, it is passed for decrypting the stored password.
                            if (!Guid.Empty.Equals(rdpLAPSProps.DecryptCredentialsId))
                            {
                                CredentialsParameter decryptionCredentials = StandardItemHelper.GetCredentials(rdpLAPSProps.DecryptCredentialsId);
                                if (decryptionCredentials != null && !string.IsNullOrEmpty(decryptionCredentials.CredentialsProperties.Username) && decryptionCredentials.CredentialsProperties.Password != null)
                                {
                                    powershell.AddParameter("DecryptionCredential", new PSCredential(decryptionCredentials.CredentialsProperties.Username, SecureStringConvert.StringToSecureStr(vSecureIT2.GetClearTextPassword(decryptionCredentials.CredentialsProperties.Password))));
                                }
                            }

                            if (ConfigDataAccessor.ActiveLogging)
                            {
                                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Debug, "LAPS-Powershell-Command", "Get-LAPSAdPassword -Identity " + computerName, false);
                            }
                            Collection<PSObject> result = powershell.Invoke();
                            // Only the first error record is reported.
                            if (powershell.HadErrors)
                            {
                                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, PlugInRDP.Properties.Resources.ErrorReadLAPSPwd, powershell.Streams.Error[0].ToString());
                                return false;
                            }

                            // Each result overwrites the previous one, so the last entry wins. A
                            // non-empty Account replaces the configured admin name, and the
                            // password comes back as a SecureString. With no results the password
                            // stays empty and the method still returns true.
                            foreach (var item in result)
                            {
                                dynamic itemBase = item.BaseObject;
                                if (!String.IsNullOrEmpty(itemBase.Account))
                                {
                                    localAdmin = itemBase.Account;
                                }
                                localAdminPassword = SecureStringConvert.SecureStrToString(itemBase.Password);
                            }
                            powershell.Commands.Clear();
                        }
                    }
                } 
                catch (Exception ex)
                {
                    MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, PlugInRDP.Properties.Resources.ErrorReadLAPSPwd, ex);
                    return false;
                }
            }
            else if (rdpLAPSProps.Version == 2)   // Entra LAPS
            {
                try
                {
                    using (PowerShell powershell = PowerShell.Create())
                    {
                        // Signs in to Microsoft Graph with the tenant and client ids from
                        // EntraIdSettings, then clears the command list so the next command runs
                        // on its own instead of being appended to the same pipeline.
                        powershell.AddCommand("Connect-MgGraph")
                            .AddParameter("TenantId", ConfigDataAccessor.EntraIdSettings.AppSettings.TenantId)
                            .AddParameter("ClientId", ConfigDataAccessor.EntraIdSettings.AppSettings.ClientId);
                        powershell.Invoke();
                        powershell.Commands.Clear();
                        // The short computer name is passed as DeviceId; as above, the last
                        // returned entry supplies both the account and the password.
                        powershell.AddCommand("Get-LapsAADPassword").AddParameter("DeviceId", computerName);
                        foreach (var item in powershell.Invoke())
                        {
                            localAdmin = item.Properties["AccountName"].Value.ToString();
                            localAdminPassword = item.Properties["Password"].Value.ToString();
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, PlugInRDP.Properties.Resources.ErrorReadLAPSPwd, ex);
                    return false;
                }
            }

            m_rdpControl.Username = localAdmin;
            // The full destination becomes the logon domain. Example: "srv01.corp.example" is used
            // as the domain even though the lookup above used "srv01".
            m_rdpControl.Domain = connParams.ConnectionProperties.Destination;
            m_rdpControl.Password = localAdminPassword;
            m_rdpControl.PromptForCredentials = false;

            return true;
        }

        /// <summary>
        /// Initialize new rdp control with given config
        /// </summary>
        private bool SetParams(ConnectionParameter connParams, CredentialsParameter credParams)
        {
            // Fills the inner control from the connection's property groups, then lets
            // SpecialParameters entries override selected values. The parameters are stored first
            // so Reconnect, the disconnect handler and the menu actions can use them later.
            // Returns false only when the host name is rejected or a LAPS lookup fails.
            m_connParams = connParams;
            m_CredParams = credParams;

            // Each property group is taken from the connection's property list by its type.
            RDPConnectionProperties rdpConnectionProps = (RDPConnectionProperties)PropertiesHelper.GetPropertyObjectFromList(connParams.Properties, typeof(RDPConnectionProperties));
            RDPExperienceProperties rdpExperienceProps = (RDPExperienceProperties)PropertiesHelper.GetPropertyObjectFromList(connParams.Properties, typeof(RDPExperienceProperties));
            RDPGatewayProperties rdpGatewayProps = (RDPGatewayProperties)PropertiesHelper.GetPropertyObjectFromList(connParams.Properties, typeof(RDPGatewayProperties));
            RDPLocalResourcesProperties rdpLocalResourcesProps = (RDPLocalResourcesProperties)PropertiesHelper.GetPropertyObjectFromList(connParams.Properties, typeof(RDPLocalResourcesProperties));
            RDPStartProgramProperties rdpStartProgramProperties = (RDPStartProgramProperties)PropertiesHelper.GetPropertyObjectFromList(connParams.Properties, typeof(RDPStartProgramProperties));
            RDPLAPSProperties rdpLAPSProperties = (RDPLAPSProperties)PropertiesHelper.GetPropertyObjectFromList(connParams.Properties, typeof(RDPLAPSProperties));
            m_RdpLogonProperties = (RDPLogonProperties)PropertiesHelper.GetPropertyObjectFromList(connParams.Properties, typeof(RDPLogonProperties));
            
            m_rdpControl.ConnectingText = PlugInRDP.Properties.Resources.RdpClient_Connecting_Text;
            m_rdpControl.DisconnectedText = PlugInRDP.Properties.Resources.RdpClient_Disconnected_Text;

            // The guard keeps the Checked change from re-entering btnRdpSmartSizing_Click and
            // toggling SmartSize back.
            SetSmartSizingByCode = true; 
            m_rdpControl.SmartSize = rdpExperienceProps.SmartSizing;
            btnRdpSmartSizing.Checked = rdpExperienceProps.SmartSizing;
            SetSmartSizingByCode = false;            
            m_rdpControl.Fullscreen = false;

            int width = 0;
            int height = 0;
            object oPersist = true;
            // The remote desktop size depends on where the connection is shown. Fullscreen uses
            // the configured resolution, a window uses the current control size when a custom
            // position is set, and a tab uses the control size when AutoSize is on. Any other
            // place leaves the size at 0 by 0.
            if (connParams.DisplayProperties.ConnectionPlace == CloudAdminAPI.DataObjects.ConnectionPlace.Fullscreen)
            {
                width = connParams.DisplayProperties.ResolutionX;
                height = connParams.DisplayProperties.ResolutionY;
            }
            else if (connParams.DisplayProperties.ConnectionPlace == CloudAdminAPI.DataObjects.ConnectionPlace.Window)
            {
                if (connParams.UseCustomPosition)
                {
                    width = this.Size.Width;
                    height = this.Size.Height;
                }
                else
                {
                    width = connParams.DisplayProperties.ResolutionX;
                    height = connParams.DisplayProperties.ResolutionY;
                }
            }
            else if (connParams.DisplayProperties.ConnectionPlace == CloudAdminAPI.DataObjects.ConnectionPlace.Tab)
            {
                if (connParams.DisplayProperties.AutoSize)
                {
                    width = this.Size.Width;
                    // Example: a control of 1920 by 1082 gives a remote desktop of 1920 by 1080.
                    height = this.Size.Height - 2;  // decrease so we dont get scrollbars for 1920 X 1080 with multi monitor
                }
                else
                {
                    width = connParams.DisplayProperties.ResolutionX;
                    height = connParams.DisplayProperties.ResolutionY;
                }
            }
            
            m_rdpControl.DesktopWidth = width;
            m_rdpControl.DesktopHeight = height;
            m_rdpControl.HandleAsFullscreen = true;
            
            m_rdpControl.PinConnectionBar = false;
            m_rdpControl.DisplayConnectionBar = false;
            m_rdpControl.DisableConnectionBar = true;
            
            AddCustomFieldsParser cfParser;

            // hostname
            try
            {
                m_rdpControl.ThrowReflectionErrors = true;
                // The host name falls back from Destination to IpAddress to the item's display
                // text. An error raised while setting it is reported as illegal characters in the
                // server name and stops the connection.
                if (!string.IsNullOrEmpty(connParams.ConnectionProperties.Destination))
                {
                    m_rdpControl.Hostname = connParams.ConnectionProperties.Destination;
                }
                else if (!string.IsNullOrEmpty(connParams.ConnectionProperties.IpAddress))
                {
                    m_rdpControl.Hostname = connParams.ConnectionProperties.IpAddress;
                }
                else
                {
                    m_rdpControl.Hostname = connParams.BaseItem.Text;
                }

                m_rdpControl.ThrowReflectionErrors = false;
            }
            catch (Exception ex)
            {
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Warning, PlugInRDP.Properties.Resources.MessageBox_Warning_RDPClient_IllegalCharactersServerName, ex);
                return false;
            }
            m_rdpControl.RedirectWebAuthn = rdpLocalResourcesProps.WebAuthn;
            m_rdpControl.PluginsEnabled = rdpConnectionProps.PluginsEnabled;

            try
            {
                m_rdpControl.ThrowReflectionErrors = true;
                // A positive CustomPort on the connection overrides the RDP port setting; if
                // setting the port fails, 3389 is used.
                if (m_connParams.CustomPort > 0)
                {
                    m_rdpControl.Port = m_connParams.CustomPort;
                }
                else
                {
                    m_rdpControl.Port = rdpConnectionProps.Port;
                }

                m_rdpControl.ThrowReflectionErrors = false;
            }
            catch (Exception)
            {
                m_rdpControl.Port = 3389;
            }
            m_rdpControl.AuthenticationLevel = (RdpControl.AuthenticationLevelMode)rdpConnectionProps.Authentication;
            m_rdpControl.NLAEnabled = !rdpConnectionProps.DisableCredSSP; 
            m_rdpControl.ConnectToConsole = rdpConnectionProps.ConnectToConsole;
            // For Console and HyperVConsole only the presence of the key matters; their values are
            // not read.
            if (connParams.SpecialParameters != null)
            {
                if (connParams.SpecialParameters.ContainsKey("Console"))
                {
                    // Hyper-V compatibility
                    m_rdpControl.ConnectToConsole = true;
                }
                // The Hyper-V console path overrides the host, authentication, port and input
                // settings chosen above; later special parameters and credential settings can
                // still change some of them.
                if (connParams.SpecialParameters.ContainsKey("HyperVConsole"))
                {
                    // Hyper-V compatibility
                    if (connParams.SpecialParameters.ContainsKey("HyperV-Host"))
                    {
                        // HyperV-Host replaces the host name chosen from the connection
                        // properties.
                        m_rdpControl.Hostname = connParams.SpecialParameters["HyperV-Host"].ToString();
                    }
                    m_rdpControl.RelativeMouseMode = true;
                    m_rdpControl.SmartSize = true;

                    m_rdpControl.AuthenticationLevel = RdpControl.AuthenticationLevelMode.RequireAuth;
                    m_rdpControl.AuthenticationServiceClass = "Microsoft Virtual Console Service";
                    m_rdpControl.NLAEnabled = true;
                    m_rdpControl.NegotiateSecurityLayer = false;
                    if (connParams.SpecialParameters.ContainsKey("HyperV-ConsoleIdentifier"))
                    {
                        m_rdpControl.PCB = connParams.SpecialParameters["HyperV-ConsoleIdentifier"].ToString();
                    }
                    m_rdpControl.Port = 2179;
                    if (m_rdpControl.ExtendedSettings != null)
                    {
                        m_rdpControl.ExtendedSettings.set_Property("DisableCredentialsDelegation", ref oPersist);
                    }
                    m_rdpControl.MaxReconnectAttempts = 4;
                    m_rdpControl.MinInputSendInterval = 10;
                }
            }
            // Compression is passed as 1 or 0.
            m_rdpControl.Compress = rdpConnectionProps.Compression == true ? 1 : 0;
            m_rdpControl.UseMultiMon = rdpConnectionProps.UseMultiMonitor;
            
            m_rdpControl.RedirectClipboard = rdpLocalResourcesProps.ClipBoard;
            m_rdpControl.RedirectPrinters = rdpLocalResourcesProps.Printer;
            m_rdpControl.RedirectPorts = rdpLocalResourcesProps.Serial;
            m_rdpControl.RedirectSmartCards = rdpLocalResourcesProps.SmartCard;
            m_rdpControl.RedirectDrives = rdpLocalResourcesProps.LocalDrives;
            m_rdpControl.RedirectDrivesDynamically = rdpLocalResourcesProps.DynamicLocalDrives;
            m_rdpControl.RedirectVideoCams = rdpLocalResourcesProps.VideoCams;
            m_rdpControl.SetRdpDrives(rdpLocalResourcesProps.RdpDrives);
            m_rdpControl.RedirectPnpDevices = rdpLocalResourcesProps.PlugAndPlayDevices;
            // The static and the dynamic Plug and Play switches both follow the same setting.
            m_rdpControl.RedirectPnpDevicesDynamically = rdpLocalResourcesProps.PlugAndPlayDevices;
            m_rdpControl.RedirectKeys = (RdpControl.KeyboardMode)rdpLocalResourcesProps.KeyboardMode;
            m_rdpControl.RedirectAudio = (RdpControl.RemoteAudioPlaybackMode)rdpLocalResourcesProps.RemoteAudioPlayback;
            m_rdpControl.RedirectAudioRecording = (RdpControl.RemoteAudioRecordingMode)rdpLocalResourcesProps.RemoteAudioRecording;
            m_rdpControl.RedirectDirectX = rdpExperienceProps.DirectX;
            // Without connection-quality detection, the link is treated as a LAN.
            if (!rdpExperienceProps.DetectConnectionQuality)
            {
                m_rdpControl.NetworkConnectionType = RdpControl.ConnectionType.Lan;
            }
            else
            {
                m_rdpControl.NetworkConnectionType = RdpControl.ConnectionType.AutoDetect;
            }

            cfParser = new AddCustomFieldsParser();
            m_rdpControl.StartProgramPath = cfParser.CheckVars(rdpStartProgramProperties.ExecutablePath, connParams);
            m_rdpControl.StartProgramPath = VariableParser.ParseArgs(rdpStartProgramProperties.ExecutablePath, connParams.BaseItem.ItemId, m_CredParams, null);
            m_rdpControl.StartProgramWorkingDirectory = rdpStartProgramProperties.StartFolder;
            m_rdpControl.StartProgramEnabled = rdpStartProgramProperties.StartProgram;
            m_rdpControl.ColorDepth = (RdpControl.ColorDepthBit)rdpExperienceProps.ColorDepth;
            m_rdpControl.DisplayDesktopBackground = rdpExperienceProps.DesktopBackground;
            m_rdpControl.DisplayWindowDrag = rdpExperienceProps.ShowContentsWhileDraging;
            m_rdpControl.DisplayThemes = rdpExperienceProps.VisualStyles;
            m_rdpControl.FontSmoothingEnabled = rdpExperienceProps.FontSmoothing;
            m_rdpControl.DisplayDesktopComposition = rdpExperienceProps.DesktopComposition;
            m_rdpControl.UseBitmapCaching = rdpExperienceProps.BitmapCaching;
            
            // The load-balancing text is reinterpreted: its UTF-8 bytes plus CR LF are read back
            // as UTF-16, two bytes per character. The length adjustment keeps the byte count even
            // for ASCII text. Example: "a.b" (3 characters) becomes "a..b", which with CR LF is 6
            // bytes and is read as 3 UTF-16 characters. Without a dot, the extra dot goes at the
            // start.
            if (!string.IsNullOrEmpty(rdpConnectionProps.LoadBalancerInfo))
            {
                string loadBalancerInfo = rdpConnectionProps.LoadBalancerInfo;
                if (loadBalancerInfo.Length % 2 == 1)
                {
                    loadBalancerInfo = loadBalancerInfo.Insert(loadBalancerInfo.LastIndexOf('.')+1, ".");
                }
                string loadBalanceInfo = System.Text.Encoding.Unicode.GetString(System.Text.Encoding.UTF8.GetBytes(loadBalancerInfo + "\r\n"));
                m_rdpControl.LoadBalanceInfo = loadBalanceInfo;
            }
            
            // SpecialParameters entries are applied after the configured values, so they take
            // precedence; RDP-LoadBalanceInfo is used as given, without the conversion above.
            if (connParams.SpecialParameters != null && connParams.SpecialParameters.ContainsKey("RDP-RedirectDrives"))
            {
                m_rdpControl.RedirectDrives = Convert.ToBoolean(connParams.SpecialParameters["RDP-RedirectDrives"]);
            }

            if (connParams.SpecialParameters != null && connParams.SpecialParameters.ContainsKey("RDP-LoadBalanceInfo"))
            {
                m_rdpControl.LoadBalanceInfo = connParams.SpecialParameters["RDP-LoadBalanceInfo"].ToString();
            }
            if (connParams.SpecialParameters != null && connParams.SpecialParameters.ContainsKey("RDP-AlternateShell"))
            {
                m_rdpControl.StartProgramPath = connParams.SpecialParameters["RDP-AlternateShell"].ToString();
            }            
            if (connParams.SpecialParameters != null && connParams.SpecialParameters.ContainsKey("RDP-EnableCredSspSupport"))
            {
                m_rdpControl.NLAEnabled = Convert.ToBoolean(connParams.SpecialParameters["RDP-EnableCredSspSupport"]);
            }
            
            // Credentials are chosen in this order: a special RDP-Username (the client then
            // prompts for the rest), LAPS unless an OverrideLAPS key is present, single sign-on
            // with the signed-in identity, the passed credentials, and finally a prompt. With
            // Remote Credential Guard on, only the first two apply here, and the guard block below
            // clears the user and domain.
            if (connParams.SpecialParameters != null && connParams.SpecialParameters.ContainsKey("RDP-Username"))
            {
                m_rdpControl.Username = connParams.SpecialParameters["RDP-Username"].ToString();
                // A fixed user name from the special parameters still lets the client prompt for
                // the password, with the authentication level set to AttemptAuth.
                m_rdpControl.PromptForCredentials = true;
                m_rdpControl.AuthenticationLevel = RdpControl.AuthenticationLevelMode.AttemptAuth; ;
            }
            else
            {
                bool overrideLAPS = false;
                if (connParams.SpecialParameters != null && connParams.SpecialParameters.ContainsKey("OverrideLAPS"))
                {
                    overrideLAPS = true;
                }
                if (rdpLAPSProperties.ActivateLAPS && !overrideLAPS)
                {
                    if (!SetLAPSProperties(connParams, credParams, rdpLAPSProperties))
                    {
                        return false;
                    }
                }
                else if (!rdpConnectionProps.RemoteCredentialGuard)
                {
                    if (connParams.ConnectionCredentialsProperties != null && connParams.ConnectionCredentialsProperties.SSO && !connParams.DoNotUseSSO)
                    {
                        // Single sign-on applies only when the thread's identity is a vCCIdentity;
                        // otherwise no credentials are set here and PromptForCredentials keeps
                        // whatever value it had.
                        if (System.Threading.Thread.CurrentPrincipal.Identity != null && System.Threading.Thread.CurrentPrincipal.Identity.GetType().Equals(typeof(vCCIdentity)))
                        {
                            var currentUser = CloudAdminAPI.User.vCCUser.GetUserIdentity();

                            m_rdpControl.Username = currentUser.Name;
                            m_rdpControl.Domain = currentUser.Domain;
                            m_rdpControl.PromptForCredentials = false;
                        }
                    }
                    else if (credParams != null)
                    {
                        m_rdpControl.Username = credParams.CredentialsProperties.Username;
                        if (!credParams.CredentialsProperties.UseLocalComputer)
                        {
                            m_rdpControl.Domain = credParams.CredentialsProperties.Domain;
                        }
                        else
                        {
                            // For local accounts the computer acts as the domain. Example:
                            // destination "srv01" gives domain "srv01", while "srv01.corp.example"
                            // gives ".".
                            if (!connParams.ConnectionProperties.Destination.Contains("."))
                            {
                                m_rdpControl.Domain = connParams.ConnectionProperties.Destination;
                            }
                            else
                            {
                                m_rdpControl.Domain = ".";
                            }
                        }
                        // When the credentials always prompt, no password is placed on the
                        // control.
                        if (!credParams.CredentialsProperties.AlwaysPromptForPassword)
                        {
                            m_rdpControl.Password = vSecureIT2.GetClearTextPassword(credParams.CredentialsProperties.Password);
                        }
                    }
                    else
                    {
                        m_rdpControl.PromptForCredentials = true;
                    }
                }
            }


            m_rdpControl.AutoReconnectEnabled = rdpConnectionProps.ReconnectIfConnectionDroped;
            m_rdpControl.ClientProtocolSpec = (RdpControl.ClientSpec)rdpConnectionProps.ClientProtocolSpec;

            if (rdpConnectionProps.RestrictedAdmin)
            {
                m_rdpControl.ExtendedSettings.set_Property("DisableCredentialsDelegation", ref oPersist); // sets restricted admin mode (forces NLA but allows login without password)
                m_rdpControl.ExtendedSettings.set_Property("RestrictedLogon", ref oPersist); // replaces restrictedadminmode in Win10 RS5+, makes use of RDCorrelationID
                m_rdpControl.ConnectToConsole = true;
            }

            if (rdpConnectionProps.RemoteCredentialGuard)
            {
                // sets remote credential guard mode
                m_rdpControl.ExtendedSettings.set_Property("DisableCredentialsDelegation", ref oPersist);
                m_rdpControl.ExtendedSettings.set_Property("RedirectedAuthentication", ref oPersist);
                // Remote Credential Guard clears the user and domain set above, including any from
                // LAPS, and turns the prompt off.
                m_rdpControl.Username = string.Empty;
                m_rdpControl.Domain = string.Empty;
                m_rdpControl.PromptForCredentials = false;
            }

            //
            // Gateway Settings
            //
            m_rdpControl.TSGatewayUsageMethod = (RdpControl.TSGUsageMethod)Enum.Parse(typeof(RdpControl.TSGUsageMethod), rdpGatewayProps.UsageType.ToString());
                      
            // The gateway usage is mapped by enum name, so every UsageType name has to exist in
            // TSGUsageMethod, or Enum.Parse throws out of SetParams. Only UseThese configures the
            // gateway server, logon type and credentials.
            if (m_rdpControl.TSGatewayUsageMethod == RdpControl.TSGUsageMethod.UseThese)
            {
                //
                // Detect RDG local
                //
                if (rdpGatewayProps.BypassRDG)
                {
                    m_rdpControl.TSGatewayUsageMethod = RdpControl.TSGUsageMethod.UseTheseBypassLocal;
                }
                
                if (rdpGatewayProps.ProfileMethod == RDGatewayProfileMethodTypes.Default)
                {
                    m_rdpControl.TSGatewayProfileUsageMethod = RdpControl.TSGProfileUsageMethod.Default;
                }
                else
                {
                    m_rdpControl.TSGatewayProfileUsageMethod = RdpControl.TSGProfileUsageMethod.Explicit;
                }

                m_rdpControl.TSGatewayHostname = rdpGatewayProps.Servername;
                switch (rdpGatewayProps.LogonType)
                {
                    case RDGatewayLogonTypes.Auto:
                        {
                            m_rdpControl.TSGatewayCredentialMode = RdpControl.TSGCredMode.Auto;
                            break;
                        }
                    case RDGatewayLogonTypes.UsernamePassword:
                        {
                            m_rdpControl.TSGatewayCredentialMode = RdpControl.TSGCredMode.UserPass;
                            break;
                        }
                    case RDGatewayLogonTypes.SmartCard:
                        {
                            m_rdpControl.TSGatewayCredentialMode = RdpControl.TSGCredMode.SmartCard;
                            break;
                        }
                }
                // With UseConnectionCredentials, the connection's own credentials are used
                // unshared; if it has none, the credentials passed to Connect stay and are shared.
                // Otherwise a configured credential item is used unshared, or none at all, and
                // without credentials UseSharedCreds decides the sharing. Reassigning credParams
                // only affects this method; m_CredParams keeps the value stored at the top.
                bool shareCredentials = true;
                if (rdpGatewayProps.UseConnectionCredentials)
				{
                    if (connParams.CredentialsParameter != null)
					{
                        credParams = connParams.CredentialsParameter;
                        shareCredentials = false;
                    }
                }
                else
                {
                    if (!rdpGatewayProps.CredentialsId.Equals(Guid.Empty))
					{
                        credParams = StandardItemHelper.GetCredentials(rdpGatewayProps.CredentialsId);
                        shareCredentials = false;
                    }
                    if (rdpGatewayProps.CredentialsId.Equals(Guid.Empty))
                    {
                        credParams = null;
                        shareCredentials = false;
                    }
                }
                if (credParams != null)
                {
                    m_rdpControl.TSGatewayCredentialSharing = shareCredentials;
                    m_rdpControl.TSGatewayUsername = credParams.CredentialsProperties.Username;
                    m_rdpControl.TSGatewayDomain = credParams.CredentialsProperties.Domain;
                    // As for the session, no gateway password is set when the credentials always
                    // prompt.
                    if (!credParams.CredentialsProperties.AlwaysPromptForPassword)
                    {
                        m_rdpControl.TSGatewayPassword = vSecureIT2.GetClearTextPassword(credParams.CredentialsProperties.Password);
                    }
				}
                else
                {
                    m_rdpControl.TSGatewayCredentialSharing = rdpGatewayProps.UseSharedCreds;
                }
            }
            
            // Late overrides from SpecialParameters; integer values are cast straight to the inner
            // control's enums.
            if (connParams.SpecialParameters != null && connParams.SpecialParameters.ContainsKey("RDP-SIA-Username"))
            {
                m_rdpControl.Username = connParams.SpecialParameters["RDP-SIA-Username"].ToString();
                m_rdpControl.PromptForCredentials = false;
            }
            if (connParams.SpecialParameters != null && connParams.SpecialParameters.ContainsKey("RDP-gatewayhostname"))
            {
                m_rdpControl.TSGatewayHostname = connParams.SpecialParameters["RDP-gatewayhostname"].ToString();
            }
            // Only the presence of the access-token key matters here; it raises the authentication
            // level to RequireAuth.
            if (connParams.SpecialParameters != null && connParams.SpecialParameters.ContainsKey("RDP-gatewayaccesstoken"))
            {
                m_rdpControl.AuthenticationLevel = RdpControl.AuthenticationLevelMode.RequireAuth;
            }
            if (connParams.SpecialParameters != null && connParams.SpecialParameters.ContainsKey("RDP-gatewaycredentialssource"))
            {
                m_rdpControl.TSGatewayCredentialMode = (RdpControl.TSGCredMode)Convert.ToInt32(connParams.SpecialParameters["RDP-gatewaycredentialssource"]);
            }
            if (connParams.SpecialParameters != null && connParams.SpecialParameters.ContainsKey("RDP-gatewayusagemethod"))
            {
                m_rdpControl.TSGatewayUsageMethod = (RdpControl.TSGUsageMethod)Convert.ToInt32(connParams.SpecialParameters["RDP-gatewayusagemethod"]);
            }
            if (connParams.SpecialParameters != null && connParams.SpecialParameters.ContainsKey("RDP-gatewayprofileusagemethod"))
            {
                m_rdpControl.TSGatewayProfileUsageMethod = (RdpControl.TSGProfileUsageMethod)Convert.ToInt32(connParams.SpecialParameters["RDP-gatewayprofileusagemethod"]);
            }
            return true;
        }        

        #region IClientControlMultiMonitor Members

        public bool MultiMonitor
        {
            get
            {
                return m_rdpControl.UseMultiMon;
            }
        }

        public Rectangle RemoteMonitorBounds
        {
            get
            {
                return m_rdpControl.GetRemoteMonitorBounds();
            }
        }

        /// <summary>
        /// The explicit interface implementation returns the hosting form through the base control.
        /// </summary>
        Form IClientControlMultiMonitor.FindForm()
        {
            return base.FindForm();
        }

        #endregion

        #region IClientControlReconnectSetCreds Members

        /// <summary>
        /// Write-only: the next Reconnect passes these credentials to Connect instead of the ones
        /// given at first.
        /// </summary>
        public CredentialsParameter ReconnectCredentials
        {
            set { m_CredParams = value; }
        }

        #endregion
        
        /// <summary>
        /// Reconnect hides the panel and shows the RDP view before it connects.
        /// </summary>
        private void buttonReconnect_Click(object sender, EventArgs e)
        {
            Reconnect();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with font-based scaling and a default size of 283 by 240, the same size
        /// the reconnect panel is given.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RdpClientControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RdpClientControl";
            this.Size = new System.Drawing.Size(283, 240);
            this.ResumeLayout(false);

        }
    }
}
