// Stands in for the VNC viewer ActiveX host (AxViewerX.AxCSC_ViewerXControl): a Windows Forms control
// that keeps the settings given to it, connects by TCP to HostIP and Port, reads the server's RFB
// version line ("RFB 003.008"), then raises ConnectedEvent; Disconnected follows when the server or
// Disconnect ends the connection, or when it cannot be made. It draws the server's name and version.
// No VNC protocol beyond the version line: no screen is transferred and no input is sent.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using ViewerX;

namespace AxViewerX
{
    public class AxCSC_ViewerXControl : Control, ISupportInitialize
    {
        private TcpClient m_Client;
        private string m_ServerVersion;
        private string m_KeysSent;

        public event EventHandler ConnectedEvent;
        public event EventHandler Disconnected;

        public AxHost.State OcxState { get; set; }
        public string HostIP { get; set; }
        public int Port { get; set; } = 5900;
        public string Password { get; set; }
        public string MsUser { get; set; }
        public string MsDomain { get; set; }
        public string MsPassword { get; set; }
        public ViewerLoginType LoginType { get; set; }
        public string ConnectingText { get; set; }
        public VNCEncoding Encoding { get; set; }
        public bool CopyRect { get; set; }
        public bool RequestSharedSession { get; set; }
        public bool EnableAutoReconnect { get; set; }
        public bool ViewOnly { get; set; }
        public CursorMode MouseCursorMode { get; set; }
        public CursorTrackingMode LocalCursor { get; set; }
        public bool CustomCompression { get; set; }
        public int CustomCompressionLevel { get; set; }
        public bool JPEGCompression { get; set; }
        public int JPEGCompressionLevel { get; set; }
        public bool RestrictPixel { get; set; }
        public bool EmulateThreeButton { get; set; }
        public bool SwapMouseButtons { get; set; }
        public bool DisableClipboard { get; set; }
        public ViewerX.ColorDepth ColorDepth { get; set; }
        public ScreenStretchMode StretchMode { get; set; }
        public ConnectionProxyType ProxyType { get; set; }
        public string ProxyIP { get; set; }
        public int ProxyPort { get; set; }
        public string ProxyUser { get; set; }
        public string ProxyPassword { get; set; }
        public EncryptionPluginType EncryptionPlugin { get; set; }
        public MSRC4Security UltraVNCSecurity_MSRC4 { get; } = new MSRC4Security();
        public SecureVNCSecurity UltraVNCSecurity_SecureVNC { get; } = new SecureVNCSecurity();
        public ServerCapabilities Capabilities { get; } = new ServerCapabilities();

        /// <summary>True from the server's version line until the connection ends.</summary>
        public bool Connected
        {
            get { return m_ServerVersion != null; }
        }

        /// <summary>The remote screen is what the viewer draws: its own area.</summary>
        public int ScreenWidth
        {
            get { return ClientSize.Width; }
        }

        public int ScreenHeight
        {
            get { return ClientSize.Height; }
        }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout(false);
        }

        /// <summary>
        /// Starts the connection; the events tell how it went. A connection the viewer still holds
        /// is replaced without events.
        /// </summary>
        public void ConnectAsync()
        {
            m_Client?.Close();
            m_ServerVersion = null;
            if (!IsHandleCreated)
                CreateHandle();
            TcpClient client = new TcpClient();
            m_Client = client;
            string host = HostIP;
            int port = Port;
            Invalidate();
            Task.Run(() => Run(client, host, port));
        }

        private void Run(TcpClient client, string host, int port)
        {
            try
            {
                client.Connect(host, port);
                NetworkStream stream = client.GetStream();
                string version = ReadLine(stream);
                if (version == null || !version.StartsWith("RFB "))
                    throw new IOException("No VNC server at " + host + ":" + port);
                OnUiThread(() =>
                {
                    if (m_Client != client)
                        return;
                    m_ServerVersion = version;
                    Invalidate();
                    ConnectedEvent?.Invoke(this, EventArgs.Empty);
                });
                // the connection stays until the server or Disconnect closes it
                byte[] buffer = new byte[4096];
                while (stream.Read(buffer, 0, buffer.Length) > 0)
                {
                }
            }
            catch (Exception)
            {
            }
            OnUiThread(() =>
            {
                if (m_Client != client)
                    return;
                client.Close();
                m_Client = null;
                m_ServerVersion = null;
                m_KeysSent = null;
                Invalidate();
                Disconnected?.Invoke(this, EventArgs.Empty);
            });
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            for (int b = stream.ReadByte(); b >= 0 && b != '\n'; b = stream.ReadByte())
                line.Append((char)b);
            return line.Length == 0 ? null : line.ToString();
        }

        private void OnUiThread(Action action)
        {
            try
            {
                BeginInvoke(action);
            }
            catch (InvalidOperationException)
            {
                // the window is gone
            }
        }

        /// <summary>Closes the connection; Disconnected follows.</summary>
        public void Disconnect()
        {
            if (m_Client == null)
                throw new InvalidOperationException("The viewer is not connected.");
            m_Client.Close();
        }

        public void RequestRefresh()
        {
            Invalidate();
        }

        public void SendCAD()
        {
            SendKeys("Ctrl+Alt+Del");
        }

        public void SendCtrlEsq()
        {
            SendKeys("Ctrl+Esc");
        }

        public void SendCustomKey(int key)
        {
            SendKeys(((Keys)key).ToString());
        }

        /// <summary>No key reaches the server: the viewer shows which it was asked to send.</summary>
        private void SendKeys(string keys)
        {
            if (!Connected)
                throw new InvalidOperationException("The viewer is not connected.");
            m_KeysSent = keys;
            Invalidate();
        }

        public void OpenChat()
        {
            throw new NotSupportedException("The server offers no chat.");
        }

        public void OpenFileTransfer()
        {
            throw new NotSupportedException("The server offers no file transfer.");
        }

        public void SwitchMultiMonitor()
        {
            throw new NotSupportedException("The server offers no monitor switch.");
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = m_ServerVersion != null ? HostIP + ":" + Port + "  " + m_ServerVersion + (ViewOnly ? "  (view only)" : string.Empty) + (m_KeysSent != null ? "\n" + m_KeysSent : string.Empty)
                : m_Client != null ? ConnectingText : string.Empty;
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
