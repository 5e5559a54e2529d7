/*
 * Hosts a browser-rendered remote console inside a WinForms control. Connect docks the control
 * into a parent and calls LoadConsole, which builds a local HTML file URL carrying the ticket and
 * server, asks HttpPlugInAccessor for the browser plugin matching m_BrowserType and loads the page
 * into it. Every later operation (state, screen size, full screen, Ctrl+Alt+Del, disconnect) runs
 * a JavaScript function of that page through whichever synchronous or asynchronous script
 * interface the plugin implements. Async answers come back through the shared fields
 * StringResultFromAsync and IntResultFromAsync while WaitFor pumps window messages, so callers
 * block until the answer arrives.
 */
using CloudAdminCommon.DataObjects;
using PlugInHttp.Access;
using PlugInHttp.Interfaces;
using System;
using System.Windows.Forms;
using prileno.My.Resources;
using prileno.cysaNex.vVM.Frontend;
using static prileno.WMKSConstants;

namespace prileno.cysaNex.vVM.Frontend
{
    public class ESXConsoleHtmlControl : ESXConsoleControlBase
    {
        // ----------------------------------------------------------------
        // Constants
        // ----------------------------------------------------------------
        private const string minSupportedVSphereClientVersion = "6.5.0";

        // ----------------------------------------------------------------
        // Member Properties and Fields
        // ----------------------------------------------------------------
        private PlugInHttp.Interfaces.ICustomBrowser _CustomBrowser;
        /// <summary>
        /// Null until one of the LoadConsoleUsing methods assigns it; members that test it with is
        /// fall back to an empty or zero result until then, while the async helpers cast it
        /// directly.
        /// </summary>
        private PlugInHttp.Interfaces.ICustomBrowser CustomBrowser
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _CustomBrowser;
            }

            // Synchronized locks on this instance while a new browser is assigned; the getter
            // takes no lock.
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _CustomBrowser = value;
            }
        }
        private readonly BrowserTypes m_BrowserType;
        /// <summary>
        /// Holds a boxed bool; LoadConsole unboxes it with a cast before passing it to the browser
        /// loaders.
        /// </summary>
        private readonly object m_IgnoreCert;
        /// <summary>
        /// Result slot written by GetConnectionStateAsync and read by GetConnectionState once
        /// WaitFor returns.
        /// </summary>
        private string StringResultFromAsync;
        /// <summary>
        /// Shared by GetScreenHeightAsync and GetScreenWidthAsync, so only one of them may be
        /// pending at a time or one result overwrites the other.
        /// </summary>
        private int IntResultFromAsync;
        /// <summary>
        /// Set by Connect; Reconnect refuses to reload while it is still empty.
        /// </summary>
        private string m_VCenterServerAddress;
        /// <summary>
        /// Parsed with System.Version in GetConsoleURL, so it must be set to a dotted version such
        /// as 6.7.0 before Connect or the parse throws.
        /// </summary>
        private string m_vSphereClientVersion;
        /// <summary>
        /// Kept in a field so the Firefox lambda can refer to itself and unsubscribe from
        /// Navigated.
        /// </summary>
        private EventHandler NavigatedHandler;
        // ----------------------------------------------------------------
        public ESXConsoleHtmlControl(BrowserTypes BrowserType, bool IgnoreCert) : base()
        {
            // Placeholder values assigned before InitializeComponent; the statements after it
            // overwrite both readonly fields with the constructor arguments.
            m_BrowserType = CloudAdminCommon.DataObjects.BrowserTypes.Chromium;
            m_IgnoreCert = true;
            m_VCenterServerAddress = string.Empty;
            m_vSphereClientVersion = string.Empty;
            InitializeComponent();
            // Add any initialization after the InitializeComponent() call
            m_BrowserType = BrowserType;
            m_IgnoreCert = IgnoreCert;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // ESXConsoleHtmlControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Margin = new Padding(0);
            Name = "ESXConsoleHtmlControl";
            Size = new System.Drawing.Size(153, 153);
            ResumeLayout(false);
        }

        // ----------------------------------------------------------------
        #region "Public Methods"
        public override bool IsConnected
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // The page reports its state as lowercase text, so the enum name is lowered
                // (CONNECTED becomes connected); the comparison is case-sensitive, and an empty
                // state from a missing browser yields false.
                if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(GetConnectionState(), ConsoleConnectionState.CONNECTED.ToString().ToLower(), false) == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        // ----------------------------------------------------------------
        public override string vSphereClientVersion
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return m_vSphereClientVersion;
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                m_vSphereClientVersion = value;
            }
        }
        // ----------------------------------------------------------------
        public override bool Connect(string vcenterServerAddress, string webMKSTicket, string Identifier, Control parentControl)
        {
            // Stored for Reconnect, which only reloads when an address is present; the control is
            // then added and fill-docked in parentControl before the page loads.
            m_VCenterServerAddress = vcenterServerAddress;
            parentControl.Controls.Add(this);
            Dock = DockStyle.Fill;
            Cursor = Cursors.WaitCursor;
            // ---------------------------------------


            return LoadConsole(webMKSTicket);
        }
        // ----------------------------------------------------------------
        public override bool Reconnect(string webMKSTicket)
        {
            bool result = false;

            // Reloads only when this control is parented, an address is stored and the page
            // reports disconnected; any other state returns false without reloading.
            if (!(Parent == null) && !string.IsNullOrEmpty(m_VCenterServerAddress))
            {
                if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(GetConnectionState(), ConsoleConnectionState.DISCONNECTED.ToString().ToLower(), false) == 0)
                {
                    LoadConsole(webMKSTicket);
                    // State is read as soon as LoadConsole returns, so a page that is still
                    // connecting gives false here.
                    result = Microsoft.VisualBasic.CompilerServices.Operators.CompareString(GetConnectionState(), ConsoleConnectionState.CONNECTED.ToString().ToLower(), false) == 0;
                }
            }

            return result;
        }
        // ----------------------------------------------------------------
        public override bool Disconnect()
        {
            bool result = false;

            // Sync plugins run the script directly; for async ones the thread pauses 500 ms so the
            // page can act before the state is read. With no browser loaded nothing is sent and
            // the state check below returns false.
            if (CustomBrowser is ICustomBrowserScriptAccess)
            {
                ((ICustomBrowserScriptAccess)CustomBrowser).RunScripts("disconnectConsole()");
            }
            else if (CustomBrowser is ICustomBrowserScriptAccessAsync)
            {
                ((ICustomBrowserScriptAccessAsync)CustomBrowser).RunScripts("disconnectConsole()");
                System.Threading.Thread.Sleep(500);
            }

            if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(GetConnectionState(), ConsoleConnectionState.DISCONNECTED.ToString().ToLower(), false) == 0)
            {
                result = true;
            }

            return result;
        }
        // ----------------------------------------------------------------
        public async System.Threading.Tasks.Task GetConnectionStateAsync()
        {
            // The cast is unchecked, so this throws unless CustomBrowser implements the async
            // interface; the answer goes into the shared field rather than a return value.
            StringResultFromAsync = await ((ICustomBrowserScriptAccessAsync)CustomBrowser).RunScriptsAndGetString("getConnectionState()");
        }
        // ----------------------------------------------------------------
        public string GetConnectionState()
        {
            string result;

            if (CustomBrowser is ICustomBrowserScriptAccess)
            {
                result = ((ICustomBrowserScriptAccess)CustomBrowser).RunScriptsAndGetString("getConnectionState()");
            }
            else if (CustomBrowser is ICustomBrowserScriptAccessAsync)
            {
                // Blocks on the async call while pumping messages, then reads the value it left in
                // StringResultFromAsync.
                WaitFor(GetConnectionStateAsync());

                result = StringResultFromAsync;
            }
            else
            {
                // No browser or no script interface: empty text, which matches neither connected
                // nor disconnected.
                result = string.Empty;
            }

            return result;
        }
        // ----------------------------------------------------------------
        private static void WaitFor(System.Threading.Tasks.Task task)
        {
            // The browser answers through the window's messages, so they are handled while waiting.
            while (!task.IsCompleted)
                Application.DoEvents();
            // The task is already complete here; Wait rethrows a fault from the script call
            // wrapped in an AggregateException.
            task.Wait();
        }
        // ----------------------------------------------------------------
        public async System.Threading.Tasks.Task GetScreenHeightAsync()
        {
            // The script returns text; Conversions.ToInteger turns the text 768 into the integer
            // 768 and throws InvalidCastException on non-numeric text.
            IntResultFromAsync = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(await ((ICustomBrowserScriptAccessAsync)CustomBrowser).RunScriptsAndGetString("getRemoteScreenHeight()"));
        }
        // ----------------------------------------------------------------
        public async System.Threading.Tasks.Task GetScreenWidthAsync()
        {
            // Same path as GetScreenHeightAsync and the same shared field, so the two calls must
            // not overlap.
            IntResultFromAsync = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(await ((ICustomBrowserScriptAccessAsync)CustomBrowser).RunScriptsAndGetString("getRemoteScreenWidth()"));
        }
        // ----------------------------------------------------------------
        public override int ScreenHeight
        {
            get
            {
                int result;

                // Sync plugins return an integer directly; async ones go through
                // GetScreenHeightAsync and IntResultFromAsync; 0 means no browser is loaded or it
                // offers no script access.
                if (CustomBrowser is ICustomBrowserScriptAccess)
                {
                    result = ((ICustomBrowserScriptAccess)CustomBrowser).RunScriptsAndGetInteger("getRemoteScreenHeight()");
                }
                else if (CustomBrowser is ICustomBrowserScriptAccessAsync)
                {
                    WaitFor(GetScreenHeightAsync());

                    result = IntResultFromAsync;
                }
                else
                {
                    result = 0;
                }

                return result;
            }
        }
        // ----------------------------------------------------------------
        public override int ScreenWidth
        {
            get
            {
                int result;

                // Mirrors ScreenHeight using the width script and GetScreenWidthAsync.
                if (CustomBrowser is ICustomBrowserScriptAccess)
                {
                    result = ((ICustomBrowserScriptAccess)CustomBrowser).RunScriptsAndGetInteger("getRemoteScreenWidth()");
                }
                else if (CustomBrowser is ICustomBrowserScriptAccessAsync)
                {
                    WaitFor(GetScreenWidthAsync());

                    result = IntResultFromAsync;
                }
                else
                {
                    result = 0;
                }

                return result;
            }
        }
        // ----------------------------------------------------------------
        public override void SetFullScreen(bool fullScreen)
        {
            // true runs enterFullScreen and false runs exitFullScreen; without a loaded browser
            // the call does nothing.
            if (CustomBrowser is ICustomBrowserScriptAccess)
            {
                ((ICustomBrowserScriptAccess)CustomBrowser).RunScripts(fullScreen ? "enterFullScreen()" : "exitFullScreen()");
            }
            else if (CustomBrowser is ICustomBrowserScriptAccessAsync)
            {
                ((ICustomBrowserScriptAccessAsync)CustomBrowser).RunScripts(fullScreen ? "enterFullScreen()" : "exitFullScreen()");
            }
        }
        // ----------------------------------------------------------------
        public override bool SendControlAltDelete()
        {
            bool result;

            try
            {
                // true only means the script was handed to the browser, not that it took effect;
                // any exception thrown by the plugin is swallowed and reported as false.
                if (CustomBrowser is ICustomBrowserScriptAccess)
                {
                    ((ICustomBrowserScriptAccess)CustomBrowser).RunScripts("sendCAD()");
                    result = true;
                }
                else if (CustomBrowser is ICustomBrowserScriptAccessAsync)
                {
                    ((ICustomBrowserScriptAccessAsync)CustomBrowser).RunScripts("sendCAD()");
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }
        #endregion

        // ----------------------------------------------------------------
        #region "Private Methods"
        // ----------------------------------------------------------------
        private string GetVCenterServerURL(string ServerAddress)
        {
            return "https://" + ServerAddress;
        }
        // ----------------------------------------------------------------
        private string GetConsoleURL(string webmksTicket, string ServerAddress)
        {
            // Page files are loaded through a file URL from the HtmlConsoleSourceFiles folder
            // under the application's startup path.
            string sourceFilePath = "file:///" + Application.StartupPath + "/HtmlConsoleSourceFiles/";
            string sourceFileName = "HtmlConsole.html";

            Version clientVersion = new System.Version(this.vSphereClientVersion);
            Version minSupportedClientVersion = new System.Version(minSupportedVSphereClientVersion);

            // Versions below 6.5.0 pick the legacy page: 6.0.0 gives HtmlConsoleLegacy.html, while
            // 6.5.0 itself or 6.7.0 keep HtmlConsole.html.
            if (clientVersion < minSupportedClientVersion)
            {
                sourceFileName = "HtmlConsoleLegacy.html";
            }

            // Ticket and server address reach the page as query parameters, giving for example
            // HtmlConsole.html?ticket=T&servername=S.
            return sourceFilePath + sourceFileName + "?ticket=" + webmksTicket
                + "&servername=" + ServerAddress;
        }
        // ----------------------------------------------------------------
        private void AddBrowserControlToParentForm()
        {
            // The browser control is hosted in this control; the Contains check keeps repeated
            // loads through Reconnect from adding it twice, and docking is reapplied on every
            // call.
            if (!this.Controls.Contains(CustomBrowser.BrowserControl))
            {
                this.Controls.Add(CustomBrowser.BrowserControl);
            }

            CustomBrowser.BrowserControl.Dock = DockStyle.Fill;
        }
        // ----------------------------------------------------------------
        private bool LoadConsole(string webMKSTicket)
        {
            try
            {
                string consoleURL = this.GetConsoleURL(webMKSTicket, m_VCenterServerAddress);

                // IE is rejected with an exception, while Firefox, Chromium and Edge each get
                // their own loader; plugin errors propagate to the caller.
                switch (m_BrowserType)
                {
                    case BrowserTypes.IE:
                        {
                            throw new Exception("Currently Internet Explorer browser is not supported. Please select another browser in Settings=>VMware");
                        }
                    case BrowserTypes.Firefox:
                        {
                            LoadConsoleUsingFireFox(consoleURL, (bool)m_IgnoreCert);
                            break;
                        }
                    case BrowserTypes.Chromium:
                        {
                            LoadConsoleUsingChromium(consoleURL, (bool)m_IgnoreCert);
                            break;
                        }
                    case BrowserTypes.Edge:
                        {
                            LoadConsoleUsingEdge(consoleURL, (bool)m_IgnoreCert);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                 throw ex;
            }

            // Success is signalled by not throwing, so callers learn of failures only through
            // exceptions.
            return true;
        }
        // ----------------------------------------------------------------
        // "Browser" specific methods
        // ----------------------------------------------------------------
        private void LoadConsoleUsingIE(string consoleURL, bool ignoreCertificateWarning)
        {
            CustomBrowser = HttpPlugInAccessor.GetCustomBrowserControl(CloudAdminCommon.DataObjects.BrowserTypes.IE);
            if (CustomBrowser == null)
            {
                throw new Exception(prileno.My.Resources.Resources.SelectedBrowserNotActive);
            }

            CustomBrowser.IgnoreCertificateWarning = ignoreCertificateWarning;
            CustomBrowser.Initialize(this, string.Empty);
            CustomBrowser.NavigateUrl(consoleURL);
            this.AddBrowserControlToParentForm();
        }
        // ----------------------------------------------------------------
        private void LoadConsoleUsingFireFox(string consoleURL, bool ignoreCertificateWarning)
        {
            CustomBrowser = HttpPlugInAccessor.GetCustomBrowserControl(CloudAdminCommon.DataObjects.BrowserTypes.Firefox);

            // A null plugin means the selected browser is not available; the resource text becomes
            // the exception message.
            if (CustomBrowser == null)
            {
                throw new Exception(prileno.My.Resources.Resources.SelectedBrowserNotActive);
            }

            CustomBrowser.IgnoreCertificateWarning = ignoreCertificateWarning;
            // Unlike Chromium and Edge, Initialize gets no start URL here.
            CustomBrowser.Initialize(this, string.Empty);

            //The Firefox version of the control assumes the browser has been started and navigated to an arbitrary URL.
            //Wait until navigation finished and then navbigate to the console WebMKSTicket URL.
            NavigatedHandler = (sender, e) =>
               {
                   // Runs on the first Navigated event only: it navigates to the console, hosts
                   // the browser control and unhooks itself so later navigations do not repeat it.
                   CustomBrowser.NavigateUrl(consoleURL);
                   this.AddBrowserControlToParentForm();
                   CustomBrowser.Navigated -= NavigatedHandler;
               };

            CustomBrowser.Navigated += NavigatedHandler;

            // Once this navigation raises Navigated, the handler navigates to the console URL
            // again and then hosts the control.
            CustomBrowser.NavigateUrl(consoleURL);
        }
        // ----------------------------------------------------------------
        private void LoadConsoleUsingChromium(string consoleURL, bool ignoreCertificateWarning)
        {
            CustomBrowser = HttpPlugInAccessor.GetCustomBrowserControl(CloudAdminCommon.DataObjects.BrowserTypes.Chromium);
            if (CustomBrowser == null)
            {
                throw new Exception(prileno.My.Resources.Resources.SelectedBrowserNotActive);
            }

            CustomBrowser.IgnoreCertificateWarning = ignoreCertificateWarning;
            // Chromium receives the console URL through Initialize, with no separate NavigateUrl,
            // and is hosted immediately.
            CustomBrowser.Initialize(this, consoleURL);
            this.AddBrowserControlToParentForm();
        }
        // ----------------------------------------------------------------
        private void LoadConsoleUsingEdge(string consoleURL, bool ignoreCertificateWarning)
        {
            CustomBrowser = HttpPlugInAccessor.GetCustomBrowserControl(BrowserTypes.Edge);


            if (CustomBrowser == null)
            {
                throw new Exception(Resources.SelectedBrowserNotActive);
            }

            CustomBrowser.IgnoreCertificateWarning = ignoreCertificateWarning;
            // Edge gets the URL both at Initialize and through an explicit NavigateUrl before the
            // control is hosted.
            CustomBrowser.Initialize(this, consoleURL);
            CustomBrowser.NavigateUrl(consoleURL);
            AddBrowserControlToParentForm();
        }
        // ----------------------------------------------------------------
        #endregion
    }
}
