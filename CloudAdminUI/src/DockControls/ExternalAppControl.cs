namespace CloudAdminUI.DockControls
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Threading;
    using System.Windows.Forms;

    using CloudAdminCommon.DataObjects;
    using CloudAdminCommon.Helper;
    using CloudAdminCommon.Interfaces;

    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraEditors;

    using prileno.vSIT2;

    /// <summary>
    /// Document that hosts an external application: the program is started and, when its settings
    /// ask for it, its main window is taken into this control. The document closes when the
    /// program ends.
    /// </summary>
    public class ExternalAppControl : XtraUserControl, IExtAppDocument
    {
        private const int GWL_STYLE = -16;
        private const int WS_CHILD = 0x40000000;
        private const int WS_CAPTION = 0x00C00000;
        private const int WS_THICKFRAME = 0x00040000;

        [DllImport("user32.dll")]
        private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll")]
        private static extern bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint);

        private Process m_Process;
        private DockPanel m_DockPanel;
        private IntPtr m_AppWindow = IntPtr.Zero;

        public ExternalAppControl()
        {
            this.SizeChanged += (s, e) => this.FitAppWindow();
        }

        /// <summary>
        /// The started program; null before Start.
        /// </summary>
        public Process ExtAppProcess
        {
            get { return m_Process; }
        }

        /// <summary>
        /// Starts the program with its arguments (none with noArgs), in its working folder, as the
        /// user of the credentials credId when one is given.
        /// </summary>
        public void Start(ExtAppParameter extappParams, DockPanel panel, bool noArgs, Guid credId)
        {
            ExtAppProperties props = extappParams.ExtAppProperties;
            ProcessStartInfo startInfo = new ProcessStartInfo(props.Filename, noArgs ? string.Empty : props.Arguments)
            {
                WorkingDirectory = props.WorkingDir,
                UseShellExecute = props.StartAsShellProcess
            };

            if (!Guid.Empty.Equals(credId) && !props.StartAsShellProcess)
            {
                CredentialsParameter cred = StandardItemHelper.GetCredentials(credId);
                if (cred != null)
                {
                    startInfo.UserName = cred.CredentialsProperties.Username;
                    startInfo.Domain = cred.CredentialsProperties.Domain;
                    SecureString password = new SecureString();
                    foreach (char c in vSecureIT2.GetClearTextPassword(cred.CredentialsProperties.Password))
                    {
                        password.AppendChar(c);
                    }
                    startInfo.Password = password;
                }
            }

            this.StartProcess(startInfo, panel);
        }

        /// <summary>
        /// Starts the FreeRDP client inside this control: it is given this control's window as its
        /// parent window, so no window has to be taken over afterwards.
        /// </summary>
        public void StartFreeRDP(ExtAppParameter extappParams, DockPanel panel)
        {
            ExtAppProperties props = extappParams.ExtAppProperties;
            string arguments = props.Arguments + " /parent-window:" + this.Handle.ToInt64();
            ProcessStartInfo startInfo = new ProcessStartInfo(props.Filename, arguments.Trim())
            {
                WorkingDirectory = props.WorkingDir,
                UseShellExecute = false
            };

            this.StartProcess(startInfo, panel);
        }

        private void StartProcess(ProcessStartInfo startInfo, DockPanel panel)
        {
            m_DockPanel = panel;
            m_Process = Process.Start(startInfo);
            if (m_Process == null)
            {
                throw new Exception(Properties.Resources.MessageBox_ExtApp_CantStartApp_Error);
            }

            // The document goes away with the program.
            m_Process.EnableRaisingEvents = true;
            m_Process.Exited += this.Process_Exited;
        }

        /// <summary>
        /// When the settings ask for it, waits at least MinWaitTimeIntegrate and at most
        /// MaxWaitTimeIntegrate seconds for the program's main window and takes it into this
        /// control, without its frame. Where the window manager does not let another program's
        /// window be taken (outside Windows), the program keeps its own window.
        /// </summary>
        public void Grab(ExtAppParameter extappParams)
        {
            ExtAppProperties props = extappParams.ExtAppProperties;
            if (!props.TryToIntegrate || m_Process == null || Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }

            Thread.Sleep(Math.Max(0, props.MinWaitTimeIntegrate) * 1000);
            DateTime end = DateTime.Now.AddSeconds(Math.Max(props.MaxWaitTimeIntegrate, props.MinWaitTimeIntegrate));
            while (!m_Process.HasExited)
            {
                m_Process.Refresh();
                if (m_Process.MainWindowHandle != IntPtr.Zero || DateTime.Now >= end)
                {
                    break;
                }
                Thread.Sleep(100);
                Application.DoEvents();
            }

            if (m_Process.HasExited || m_Process.MainWindowHandle == IntPtr.Zero)
            {
                throw new Exception(Properties.Resources.MessageBox_ExtApp_ExitedOrNoMainWindow_Error);
            }

            m_AppWindow = m_Process.MainWindowHandle;
            SetParent(m_AppWindow, this.Handle);
            int style = GetWindowLong(m_AppWindow, GWL_STYLE);
            SetWindowLong(m_AppWindow, GWL_STYLE, (style | WS_CHILD) & ~WS_CAPTION & ~WS_THICKFRAME);
            this.FitAppWindow();
        }

        private void FitAppWindow()
        {
            if (m_AppWindow != IntPtr.Zero)
            {
                MoveWindow(m_AppWindow, 0, 0, this.ClientSize.Width, this.ClientSize.Height, true);
            }
        }

        private void Process_Exited(object sender, EventArgs e)
        {
            if (m_DockPanel != null && !this.IsDisposed && this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(() => m_DockPanel.Close()));
            }
        }

        /// <summary>
        /// A program still running when its document is closed is asked to close.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && m_Process != null)
            {
                m_Process.Exited -= this.Process_Exited;
                if (!m_Process.HasExited)
                {
                    m_Process.CloseMainWindow();
                }
                m_Process.Dispose();
                m_Process = null;
            }
            base.Dispose(disposing);
        }
    }
}
