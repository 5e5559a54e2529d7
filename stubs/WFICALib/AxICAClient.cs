// Stands in for the Citrix ICA client ActiveX host (AxWFICALib.AxICAClient): a Windows Forms control
// that keeps the settings given to it, connects by TCP to Address and ICAPortNumber, raises OnConnect
// when the connection stands, OnConnectFailed (with the error for GetLastError/GetErrorMessage) when
// it cannot be made, and OnDisconnect when the server or Disconnect ends it. It draws the server's
// address. No ICA protocol: no session is shown and no input is sent.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using WFICALib;

namespace AxWFICALib
{
    public class AxICAClient : Control, ISupportInitialize
    {
        protected const int WM_MOUSEACTIVATE = 0x0021;

        /// <summary>Client error: no address or port to connect to.</summary>
        private const int ClientErrorNoAddress = 1;

        private readonly Dictionary<string, string> m_Props = new Dictionary<string, string>();
        private TcpClient m_Client;
        private bool m_Connected;
        private int m_LastError;
        private int m_LastClientError;

        public event EventHandler OnConnect;
        public event EventHandler OnConnectFailed;
        public event EventHandler OnDisconnect;
        public event _IICAClientEvents_OnClickEventHandler OnClick;

        public string Address { get; set; }
        public int ICAPortNumber { get; set; }
        public string Username { get; set; }
        public string Domain { get; set; }
        public bool Encrypt { get; set; }
        public string EncryptionLevelSession { get; set; }
        public bool CDMAllowed { get; set; }
        public bool VSLAllowed { get; set; }
        public bool CPMAllowed { get; set; }
        public bool COMAllowed { get; set; }
        public bool Compress { get; set; }
        public bool Reliable { get; set; }
        public bool ClientAudio { get; set; }
        public ICASoundQuality AudioBandwidthLimit { get; set; }
        public ICAColorDepth DesiredColor { get; set; }
        public int DesiredHRes { get; set; }
        public int DesiredVRes { get; set; }
        public bool AutoScale { get; set; }

        /// <summary>The version of this client.</summary>
        public string ClientVersion
        {
            get { return typeof(AxICAClient).Assembly.GetName().Version.ToString(3); }
        }

        public bool Connected
        {
            get { return m_Connected; }
        }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout(false);
        }

        /// <summary>Sets a named client property (e.g. "ClearPassword").</summary>
        public void SetProp(string name, string value)
        {
            m_Props[name] = value;
        }

        /// <summary>
        /// Starts the connection; the events tell how it went. A connection the client still holds
        /// is replaced without events.
        /// </summary>
        public void Connect()
        {
            m_Client?.Close();
            m_Connected = false;
            if (!IsHandleCreated)
                CreateHandle();
            TcpClient client = new TcpClient();
            m_Client = client;
            string address = Address;
            int port = ICAPortNumber;
            Task.Run(() => Run(client, address, port));
        }

        private void Run(TcpClient client, string address, int port)
        {
            try
            {
                client.Connect(address, port);
                OnUiThread(client, () =>
                {
                    m_Connected = true;
                    Invalidate();
                    OnConnect?.Invoke(this, EventArgs.Empty);
                });
                // the connection stays until the server or Disconnect closes it
                byte[] buffer = new byte[4096];
                while (client.GetStream().Read(buffer, 0, buffer.Length) > 0)
                {
                }
            }
            catch (Exception ex) when (!m_Connected)
            {
                OnUiThread(client, () =>
                {
                    m_Client = null;
                    m_LastError = ex is SocketException socketError ? (int)socketError.SocketErrorCode : 0;
                    m_LastClientError = ex is SocketException ? 0 : ClientErrorNoAddress;
                    OnConnectFailed?.Invoke(this, EventArgs.Empty);
                });
                return;
            }
            catch (Exception)
            {
            }
            OnUiThread(client, () =>
            {
                client.Close();
                m_Client = null;
                m_Connected = false;
                Invalidate();
                OnDisconnect?.Invoke(this, EventArgs.Empty);
            });
        }

        /// <summary>Runs the action on the window's thread while the connection is still this client's.</summary>
        private void OnUiThread(TcpClient client, Action action)
        {
            try
            {
                BeginInvoke((Action)(() =>
                {
                    if (m_Client == client)
                        action();
                }));
            }
            catch (InvalidOperationException)
            {
                // the window is gone
            }
        }

        /// <summary>Closes the connection; OnDisconnect follows.</summary>
        public void Disconnect()
        {
            if (m_Client == null)
                throw new InvalidOperationException("The client is not connected.");
            m_Client.Close();
        }

        public int GetLastError()
        {
            return m_LastError;
        }

        public string GetErrorMessage(int error)
        {
            return error == 0 ? string.Empty : new SocketException(error).Message;
        }

        public int GetLastClientError()
        {
            return m_LastClientError;
        }

        public string GetClientErrorMessage(int error)
        {
            return error == ClientErrorNoAddress ? "No server address or port to connect to." : string.Empty;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            OnClick?.Invoke(this, new _IICAClientEvents_OnClickEvent());
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_Connected)
                TextRenderer.DrawText(e.Graphics, Address + ":" + ICAPortNumber, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
