using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using PlugInHttp.Helper;
using PlugInSSHTelnet.DataObjects;
using PlugInSSHTelnet.Helper;
using prileno.vSIT2;

namespace PlugInSSHTelnet.Controls
{
    /// <summary>
    /// An SSH or Telnet session in PuTTY, started with the connection's settings (as the SSH page's
    /// "Configure PuTTY" starts it). PuTTY keeps its own window; the control tracks it: connected
    /// once the window is there, disconnected when PuTTY ends; PuTTY's fatal error is reported and
    /// ends it.
    /// </summary>
    public class SSHClientControl : UserControl, IClientControl, IClientControlWndHandle
    {
        /// <summary>The title of the box in which PuTTY shows why the connection failed or ended.</summary>
        private const string PUTTY_FATAL_ERROR = "PuTTY Fatal Error";

        private Process m_Putty;
        private IntPtr m_WndHandle;
        private string m_Destination;
        private readonly Timer m_WindowTimer = new Timer { Interval = 200 };

        public event ClientEventHandlerDelegate OnConnected;
        public event ClientEventHandlerDelegate OnDisconnected;
        public event ClientEventHandlerDelegate OnRequestLeaveFullScreen;
        public event ClientEventHandlerDelegate OnRequestGoFullScreen;
        public event ClientEventHandlerDelegate OnRequestContainerMinimize;
        public event ClientEventHandlerDelegate OnConfirmClose;

        public SSHClientControl()
        {
            m_WindowTimer.Tick += WindowTimer_Tick;
        }

        /// <summary>
        /// PuTTY beside the program, or the PuTTY CAC build in its folder when the SSH settings
        /// choose it.
        /// </summary>
        public static string PuttyFilename
        {
            get
            {
                string folder = Path.GetDirectoryName(typeof(SSHClientControl).Assembly.Location);
                if (SSHConfigDataAccessor.SSHSettings.PuTTYControl == SSHSettings.PUTTY_CAC)
                    folder = Path.Combine(folder, "putty-cac");
                return Path.Combine(folder, "putty.exe");
            }
        }

        public IntPtr ClientControlWndHandle
        {
            get { return m_WndHandle; }
        }

        public bool Connect(ConnectionParameter connParams, CredentialsParameter credParams)
        {
            string filename = PuttyFilename;
            if (!File.Exists(filename))
            {
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, Properties.Resources.PuttyNotInstalled_Info);
                return false;
            }

            ProcessStartInfo startInfo = new ProcessStartInfo(filename, GetArguments(connParams, credParams)) { UseShellExecute = false };
            Process putty = new Process { StartInfo = startInfo, EnableRaisingEvents = true };
            putty.Exited += (sender, e) =>
            {
                if (!IsDisposed)
                    BeginInvoke((Action)(() => Putty_Exited(putty)));
            };
            putty.Start();
            m_Putty = putty;
            m_WndHandle = IntPtr.Zero;
            m_Destination = connParams.ConnectionProperties.Destination;
            m_WindowTimer.Start();
            return true;
        }

        /// <summary>
        /// PuTTY's command line: the stored session, protocol, port, compression, log, remote
        /// command file, key file, user and password (SSH only; none when it is always prompted),
        /// then the destination.
        /// </summary>
        private static string GetArguments(ConnectionParameter connParams, CredentialsParameter credParams)
        {
            List<string> args = new List<string>();
            string session;
            if (connParams.Protocol == ConnectionProtocols.Telnet)
            {
                TelnetConnectionProperties telnet = (TelnetConnectionProperties)PropertiesHelper.GetPropertyObjectFromList(connParams.Properties, typeof(TelnetConnectionProperties));
                session = telnet.PuTTYSession;
                args.AddRange(new[] { "-telnet", "-P", telnet.Port });
            }
            else
            {
                SSHConnectionProperties ssh = (SSHConnectionProperties)PropertiesHelper.GetPropertyObjectFromList(connParams.Properties, typeof(SSHConnectionProperties));
                session = ssh.PuTTYSession;
                args.AddRange(new[] { "-ssh", "-P", ssh.Port });
                if (ssh.Compression)
                    args.Add("-C");
                if (ssh.PseudoTerminal)
                    args.Add("-T");
                if (!string.IsNullOrEmpty(ssh.Logfile))
                    args.AddRange(new[] { ssh.LogMode == SSHConnectionProperties.SSHLogMode.SSHLog ? "-sshlog" : ssh.LogMode == SSHConnectionProperties.SSHLogMode.SSHRawLog ? "-sshrawlog" : "-sessionlog", ssh.Logfile });
                if (!string.IsNullOrEmpty(ssh.RemoteCommand))
                    args.AddRange(new[] { "-m", ssh.RemoteCommand });
                KeyFileProperties keyFile = (KeyFileProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(connParams.Properties, typeof(KeyFileProperties));
                if (keyFile != null && !string.IsNullOrEmpty(keyFile.Filename))
                    args.AddRange(new[] { "-i", keyFile.Filename });
                // the key file a vault hands out for the connection (PlugInCyberArk)
                if (connParams.SpecialParameters != null && connParams.SpecialParameters.ContainsKey("SSH-PkkKeyFile"))
                    args.AddRange(new[] { "-i", connParams.SpecialParameters["SSH-PkkKeyFile"].ToString() });
                if (credParams != null && !credParams.CredentialsProperties.AlwaysPromptForPassword && credParams.CredentialsProperties.Password != null)
                    args.AddRange(new[] { "-pw", vSecureIT2.GetClearTextPassword(credParams.CredentialsProperties.Password) });
            }
            // "Default Settings" is what PuTTY loads anyway
            if (!string.IsNullOrEmpty(session) && session != "Default Settings")
                args.InsertRange(0, new[] { "-load", session });
            if (credParams != null && !string.IsNullOrEmpty(credParams.CredentialsProperties.Username))
                args.AddRange(new[] { "-l", credParams.CredentialsProperties.Username });
            // a vault's user@host (PlugInCyberArk's SSH parameters, or the user#tenant@...@gateway of its SIA) in place of the destination
            string vaultDestination = connParams.SpecialParameters != null && connParams.SpecialParameters.ContainsKey("SSH-SIA-Destination") ? "SSH-SIA-Destination" : "SSH-Destination";
            args.Add(connParams.SpecialParameters != null && connParams.SpecialParameters.ContainsKey(vaultDestination) ? connParams.SpecialParameters[vaultDestination].ToString() : connParams.ConnectionProperties.Destination);

            StringBuilder line = new StringBuilder();
            foreach (string arg in args)
                line.Append(line.Length > 0 ? " " : string.Empty).Append("\"" + arg.Replace("\"", "\\\"") + "\"");
            return line.ToString();
        }

        /// <summary>
        /// Connected once PuTTY shows its window; PuTTY's fatal error (a refused or lost connection, an
        /// unknown host, a failed log-on) is reported and ends PuTTY, at any time of the session.
        /// </summary>
        private void WindowTimer_Tick(object sender, EventArgs e)
        {
            // Putty_Exited follows PuTTY's end
            if (m_Putty == null || m_Putty.HasExited)
                return;
            if (NativeMethods.GetProcessWindow(m_Putty, PUTTY_FATAL_ERROR) != IntPtr.Zero)
            {
                // no further tick while the message is shown
                m_WindowTimer.Stop();
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, m_Destination + ": " + PUTTY_FATAL_ERROR);
                Disconnect();
                return;
            }
            if (m_WndHandle != IntPtr.Zero)
                return;
            m_WndHandle = NativeMethods.GetProcessWindow(m_Putty);
            if (m_WndHandle != IntPtr.Zero)
                OnConnected?.Invoke();
        }

        private void Putty_Exited(Process putty)
        {
            // a PuTTY replaced by a new connect ends without telling
            if (putty != m_Putty)
                return;
            // PuTTY that ends by itself before its window could not start the session
            if (m_WindowTimer.Enabled && m_WndHandle == IntPtr.Zero)
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, m_Destination + ": " + string.Format(Properties.Resources.PuttyExited_Info, putty.ExitCode));
            m_WindowTimer.Stop();
            m_Putty = null;
            m_WndHandle = IntPtr.Zero;
            OnDisconnected?.Invoke();
        }

        /// <summary>Ends PuTTY; OnDisconnected follows.</summary>
        public void Disconnect()
        {
            m_WindowTimer.Stop();
            if (m_Putty != null && !m_Putty.HasExited)
                m_Putty.Kill();
        }

        public void FullScreen()
        {
            OnRequestGoFullScreen?.Invoke();
        }

        public void LeaveFullScreen()
        {
            OnRequestLeaveFullScreen?.Invoke();
        }

        public int DesktopWidth
        {
            get { return Width; }
        }

        public int DesktopHeight
        {
            get { return Height; }
        }

        public bool SizeAdjusted
        {
            get { return false; }
        }

        /// <summary>PuTTY has its own menus: no items for the connection's bar and context menu.</summary>
        public List<BarItem> GetAdministrationBarItems(BarManager barManager)
        {
            return null;
        }

        public List<DXMenuItem> AdministrationContextMenuItems
        {
            get { return null; }
        }

        /// <summary>A closed connection window ends its PuTTY.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_WindowTimer.Dispose();
                Disconnect();
            }
            base.Dispose(disposing);
        }
    }
}
