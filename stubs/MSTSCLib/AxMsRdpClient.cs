// Stands in for AxMSTSCLib, the Windows Forms wrapper of the Remote Desktop ActiveX control: a
// control that keeps every setting it is given and, on Connect, opens a TCP connection to the
// server's RDP port. When the port answers, the control is connected (OnConnected, then
// OnLoginComplete) and shows the server's name; when it does not, or on Disconnect, it raises
// OnDisconnected with the reason code: from the message loop, or at the latest when the control
// is disposed. No RDP protocol is spoken.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using MSTSCLib;

namespace AxMSTSCLib
{
    public class IMsTscAxEvents_OnDisconnectedEvent
    {
        public int discReason;

        public IMsTscAxEvents_OnDisconnectedEvent(int discReason)
        {
            this.discReason = discReason;
        }
    }

    public class IMsTscAxEvents_OnFatalErrorEvent
    {
        public int errorCode;
    }

    public class IMsTscAxEvents_OnLogonErrorEvent
    {
        public int lError;
    }

    public class IMsTscAxEvents_OnConfirmCloseEvent
    {
        public bool pfAllowClose = true;
    }

    public class IMsTscAxEvents_OnAutoReconnectingEvent
    {
        public int disconnectReason;
        public int attemptCount;
        public int pArcContinueStatus;
    }

    public delegate void IMsTscAxEvents_OnDisconnectedEventHandler(object sender, IMsTscAxEvents_OnDisconnectedEvent e);
    public delegate void IMsTscAxEvents_OnFatalErrorEventHandler(object sender, IMsTscAxEvents_OnFatalErrorEvent e);
    public delegate void IMsTscAxEvents_OnLogonErrorEventHandler(object sender, IMsTscAxEvents_OnLogonErrorEvent e);
    public delegate void IMsTscAxEvents_OnConfirmCloseEventHandler(object sender, IMsTscAxEvents_OnConfirmCloseEvent e);
    public delegate void IMsTscAxEvents_OnAutoReconnectingEventHandler(object sender, IMsTscAxEvents_OnAutoReconnectingEvent e);

    public class AxMsRdpClientNotSafeForScripting : Control, ISupportInitialize
    {
        /// <summary>Disconnect reasons the control raises.</summary>
        private const int LocalDisconnection = 1;
        private const int DnsLookupFailed = 260;
        private const int SocketConnectFailed = 516;

        private readonly MsRdpClient m_Ocx = new MsRdpClient();
        private readonly MsRdpClientAdvancedSettings m_AdvancedSettings = new MsRdpClientAdvancedSettings();
        private readonly MsRdpClientSecuredSettings m_SecuredSettings = new MsRdpClientSecuredSettings();
        private readonly MsRdpClientTransportSettings m_TransportSettings = new MsRdpClientTransportSettings();
        private readonly Label m_Screen = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, BackColor = Color.Black, ForeColor = Color.White };
        private TcpClient m_Client;
        private short m_Connected;
        private int m_PendingDisconnect;

        public AxMsRdpClientNotSafeForScripting()
        {
            Controls.Add(m_Screen);
        }

        public event EventHandler OnConnecting;
        public event EventHandler OnConnected;
        public event EventHandler OnLoginComplete;
        public event IMsTscAxEvents_OnDisconnectedEventHandler OnDisconnected;
        public event EventHandler OnEnterFullScreenMode;
        public event EventHandler OnRequestGoFullScreen;
        public event EventHandler OnRequestLeaveFullScreen;
        public event EventHandler OnRequestContainerMinimize;
        public event IMsTscAxEvents_OnConfirmCloseEventHandler OnConfirmClose;
        public event IMsTscAxEvents_OnFatalErrorEventHandler OnFatalError;
        public event IMsTscAxEvents_OnLogonErrorEventHandler OnLogonError;
        public event IMsTscAxEvents_OnAutoReconnectingEventHandler OnAutoReconnecting;

        private string m_Server = string.Empty;

        /// <summary>The remote computer: a host name or address; anything else is refused.</summary>
        public string Server
        {
            get { return m_Server; }
            set
            {
                if (string.IsNullOrWhiteSpace(value) || Uri.CheckHostName(value.Trim('[', ']')) == UriHostNameType.Unknown)
                    throw new ArgumentException("Not a valid name of a remote computer: " + value, "Server");
                m_Server = value;
            }
        }

        /// <summary>
        /// These settings are only kept in this stub, since no logon or session takes place,
        /// whereas the real control sends them to the server when it connects.
        /// </summary>
        public string UserName { get; set; } = string.Empty;
        public string Domain { get; set; } = string.Empty;
        public int ColorDepth { get; set; } = 32;
        public string FullScreenTitle { get; set; } = string.Empty;
        public string ConnectingText { get; set; } = string.Empty;
        public string DisconnectedText { get; set; } = string.Empty;

        public int DesktopWidth
        {
            get { return m_Ocx.DesktopWidth; }
            set { m_Ocx.DesktopWidth = value; }
        }

        public int DesktopHeight
        {
            get { return m_Ocx.DesktopHeight; }
            set { m_Ocx.DesktopHeight = value; }
        }

        /// <summary>Full screen is left to the container (ContainerHandledFullScreen): only the setting is kept.</summary>
        public bool FullScreen { get; set; }

        /// <summary>0 not connected, 1 connected, 2 connecting.</summary>
        public short Connected
        {
            get { return m_Connected; }
        }

        /// <summary>The version of this control.</summary>
        public string Version
        {
            get { return typeof(AxMsRdpClientNotSafeForScripting).Assembly.GetName().Version.ToString(); }
        }

        /// <summary>No extended reason is known without the protocol.</summary>
        public int ExtendedDisconnectReason { get; private set; }

        public MsRdpClientAdvancedSettings AdvancedSettings { get { return m_AdvancedSettings; } }
        public MsRdpClientAdvancedSettings AdvancedSettings2 { get { return m_AdvancedSettings; } }
        public MsRdpClientAdvancedSettings AdvancedSettings5 { get { return m_AdvancedSettings; } }
        public MsRdpClientAdvancedSettings AdvancedSettings6 { get { return m_AdvancedSettings; } }
        public MsRdpClientAdvancedSettings AdvancedSettings7 { get { return m_AdvancedSettings; } }
        public MsRdpClientAdvancedSettings AdvancedSettings8 { get { return m_AdvancedSettings; } }
        public MsRdpClientAdvancedSettings AdvancedSettings9 { get { return m_AdvancedSettings; } }
        public MsRdpClientSecuredSettings SecuredSettings { get { return m_SecuredSettings; } }
        public MsRdpClientSecuredSettings SecuredSettings2 { get { return m_SecuredSettings; } }
        public MsRdpClientSecuredSettings SecuredSettings3 { get { return m_SecuredSettings; } }
        public MsRdpClientTransportSettings TransportSettings { get { return m_TransportSettings; } }
        public MsRdpClientTransportSettings TransportSettings2 { get { return m_TransportSettings; } }

        public object GetOcx()
        {
            return m_Ocx;
        }

        /// <summary>
        /// The control is created with its container's window (Windows Forms creates the parent's
        /// handle together with the child's; Mono creates a child only inside a created parent).
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            Control top = Parent;
            while (top != null && top.Parent != null)
                top = top.Parent;
            if (top != null && !top.Created)
                top.CreateControl();
        }

        void ISupportInitialize.BeginInit()
        {
            SuspendLayout();
        }

        void ISupportInitialize.EndInit()
        {
            ResumeLayout();
        }

        /// <summary>
        /// Starts connecting to Server on AdvancedSettings2.RDPPort; the outcome is raised on the
        /// control's thread.
        /// </summary>
        public void Connect()
        {
            CloseClient();
            TcpClient client = new TcpClient();
            m_Client = client;
            m_Connected = 2;
            ExtendedDisconnectReason = 0;
            m_Screen.Text = ConnectingText;
            OnConnecting?.Invoke(this, EventArgs.Empty);
            Task connect;
            try
            {
                connect = client.ConnectAsync(Server, m_AdvancedSettings.RDPPort);
            }
            catch (Exception ex)
            {
                connect = Task.FromException(ex);
            }
            connect.ContinueWith(task =>
            {
                try
                {
                    BeginInvoke((Action)(() => ConnectCompleted(client, task.Exception)));
                }
                catch (InvalidOperationException)
                {
                    // the control is gone: nobody waits for the outcome
                    client.Close();
                }
            });
        }

        private void ConnectCompleted(TcpClient client, AggregateException error)
        {
            if (client != m_Client)
                return;
            if (error != null)
            {
                SocketException socketError = error.InnerException as SocketException;
                CloseClient();
                RaiseDisconnected(socketError != null && (socketError.SocketErrorCode == SocketError.HostNotFound || socketError.SocketErrorCode == SocketError.NoData) ? DnsLookupFailed : SocketConnectFailed);
                return;
            }
            m_Connected = 1;
            m_Screen.Text = Server;
            OnConnected?.Invoke(this, EventArgs.Empty);
            OnLoginComplete?.Invoke(this, EventArgs.Empty);
        }

        public void Disconnect()
        {
            if (m_Connected == 0)
                return;
            CloseClient();
            m_Connected = 0;
            m_PendingDisconnect = LocalDisconnection;
            BeginInvoke((Action)RaisePendingDisconnect);
        }

        private void RaisePendingDisconnect()
        {
            int reason = m_PendingDisconnect;
            m_PendingDisconnect = 0;
            if (reason != 0)
                RaiseDisconnected(reason);
        }

        /// <summary>Connects again to the same server with the new desktop size.</summary>
        public void Reconnect(uint ulWidth, uint ulHeight)
        {
            // The real control resizes a session that is already connected and returns a status;
            // this stub drops any connection it holds without raising OnDisconnected and connects
            // anew, whether or not one was open.
            DesktopWidth = (int)ulWidth;
            DesktopHeight = (int)ulHeight;
            Connect();
        }

        public string GetErrorDescription(uint disconnectReason, uint ExtendedDisconnectReason)
        {
            switch (disconnectReason)
            {
                case LocalDisconnection:
                    return "The connection was closed on this computer.";
                case DnsLookupFailed:
                    return "The server's name could not be resolved.";
                case SocketConnectFailed:
                    return "The server did not accept the connection.";
            }
            // Any other reason gives an empty string in this stub, and the extended reason is
            // never read, whereas the real control returns a description for each disconnect
            // reason it knows.
            return string.Empty;
        }

        private void RaiseDisconnected(int reason)
        {
            m_Connected = 0;
            m_Screen.Text = DisconnectedText;
            OnDisconnected?.Invoke(this, new IMsTscAxEvents_OnDisconnectedEvent(reason));
        }

        private void CloseClient()
        {
            if (m_Client != null)
            {
                m_Client.Close();
                m_Client = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CloseClient();
                RaisePendingDisconnect();
            }
            base.Dispose(disposing);
        }
    }

    public class AxMsRdpClient2NotSafeForScripting : AxMsRdpClientNotSafeForScripting
    {
    }

    public class AxMsRdpClient3NotSafeForScripting : AxMsRdpClient2NotSafeForScripting
    {
    }

    public class AxMsRdpClient4NotSafeForScripting : AxMsRdpClient3NotSafeForScripting
    {
    }

    public class AxMsRdpClient5NotSafeForScripting : AxMsRdpClient4NotSafeForScripting
    {
    }

    public class AxMsRdpClient6NotSafeForScripting : AxMsRdpClient5NotSafeForScripting
    {
    }

    public class AxMsRdpClient7NotSafeForScripting : AxMsRdpClient6NotSafeForScripting
    {
    }

    public class AxMsRdpClient8NotSafeForScripting : AxMsRdpClient7NotSafeForScripting
    {
    }

    public class AxMsRdpClient9NotSafeForScripting : AxMsRdpClient8NotSafeForScripting
    {
    }

    public class AxMsRdpClient10NotSafeForScripting : AxMsRdpClient9NotSafeForScripting
    {
    }

    public class AxMsRdpClient11NotSafeForScripting : AxMsRdpClient10NotSafeForScripting
    {
    }
}
