/*
 * Wraps a WebView2 (Edge) control as the plugin's HTTP browser. Initialize checks for the Edge
 * runtime, creates the control with a cache folder and an optional language, and hooks the
 * control-level events. Once the core is created, EdgeBrowser_CoreWebView2InitializationCompleted
 * attaches the authentication, certificate and popup handlers, applies kiosk settings and loads
 * Guacamole HTML. For form-based login, the first qualifying completed navigation starts a
 * one-shot timer that runs FillFields, which injects JavaScript to set field values and then click
 * or submit. The remaining async methods run scripts in the page and JSON-decode the results; they
 * share the frame-path id format "Frame:name;...;id".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminCommon.DataObjects;
using PlugInHttp.Controls;
using PlugInHttp.DataObjects;
using PlugInHttp.Helper;
using prileno.vSIT2;
using CloudAdminAPI.Access;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using PlugInHttpEdge.Helper;
using CloudAdminCommon.Helper;
using Microsoft.Web.WebView2.WinForms;
using PlugInHttpEdge.Properties;
using System.Threading.Tasks;
using System.Linq;
using CloudAdminCommon.Interfaces;
using CloudAdminCommon.Access;
using PlugInHttp.Interfaces;

namespace PlugInHttpEdge.Controls
{
    /// <summary>
    /// Implements the browser interfaces over a single WebView2 instance. The fields below are
    /// shared between the Initialize path, the WebView2 event handlers and the script helpers, so
    /// Initialize must run before navigation or any script call.
    /// </summary>
    public class CustomEdgeControl : ICustomBrowser, ICustomBrowserExtension, IDisposable, ICustomBrowserFieldAccessAsync, ICustomBrowserScriptAccessAsync, ICustomBrowserGuacamole
    {        
        /// <summary>
        /// HTML loaded with NavigateToString instead of a URL once the core is ready, but only when
        /// m_GuacamoleSession is set.
        /// </summary>
        string m_GuacamoleString = string.Empty;
        /// <summary>
        /// In kiosk mode, holds the first non-blank URL given to NavigateUrl.
        /// EdgeBrowser_NavigationStarting cancels any navigation whose URI does not start with it.
        /// </summary>
        string m_InitialUrl = string.Empty;
        /// <summary>
        /// Owner for error messages. CheckGuacamoleSessionEnding also casts it to Control to reach
        /// the hosting connection document.
        /// </summary>
        IWin32Window m_ParentControl = null;
        bool m_GuacamoleSession = false;
        bool m_GuacamoleCloseOnError = false;
        public static bool WebView2Initialized = false;
        /// <summary>
        /// Documents opened by CoreWebView2_NewWindowRequested for popups raised inside this
        /// browser.
        /// </summary>
        readonly List<IConnectionDocument> m_subWindows = new List<IConnectionDocument>();
        

        #region Events

        /// <summary>
        /// When true, every server certificate error is allowed. The four-argument Initialize sets
        /// it from IgnoreSecurityCertGecko.
        /// </summary>
        public bool IgnoreCertificateWarning { get; set; }

        /// <summary>
        /// Occurs when the Url is changed.
        /// </summary>
        private event UrlChangedEventHandlerDelegate m_OnUrlChanged;
        /// <summary>
        /// Occurs when the Url is changed.
        /// </summary>
        public UrlChangedEventHandlerDelegate OnUrlChanged
        {
            get { return m_OnUrlChanged; }
            // Assigning replaces the whole invocation list rather than adding one more handler.
            set { m_OnUrlChanged = value; }
        }

        /// <summary>
        /// Occurs when the edge control will disconnect.
        /// </summary>
        private event ClientEventHandlerDelegate m_OnDisconnected;
        /// <summary>
        /// Occurs when the client disconnects from the server.
        /// </summary>
        public ClientEventHandlerDelegate OnDisconnected
        {
            get { return m_OnDisconnected; }
            set { m_OnDisconnected = value; }
        }

        /// <summary>
        /// Occurs when a new webpage page has begun loading.
        /// </summary>
        public event EventHandler Navigated;
        
        #endregion

        #region variables

        /// <summary>
        /// Null until Initialize(parent, url) creates it. CanGoBack, GoBack and similar members use
        /// it without a null check, while the field-access methods return early on null.
        /// </summary>
        WebView2 edgeBrowser;
        /// <summary>
        /// Set before the control is created and cleared on an exception or a failed core creation.
        /// NavigateUrl does nothing while it is false.
        /// </summary>
        bool m_Initialized;
        /// <summary>
        /// Created at most once and never reset, so the form fill is scheduled only after the first
        /// qualifying navigation.
        /// </summary>
        Timer fillFieldsTimer;
        ConnectionParameter m_ConnectionParams;
        HttpConnectionProperties m_HttpConnectionProps;
        CredentialsParameter m_CredParams;
        /// <summary>
        /// Set when the timer is created and again at the end of FillFields. Either one keeps later
        /// navigations from scheduling another fill.
        /// </summary>
        bool FormBasedAuthDone;
        private bool m_SupressJavaScriptMessages;

        public bool SupressJavaScriptMessages
        {
            get => m_SupressJavaScriptMessages;
            set => m_SupressJavaScriptMessages = value;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the browser control that is used. If you have to subscribe to events, do it with this object.
        /// </summary>
        public Control BrowserControl
        {
            // Returns null until Initialize has created the control.
            get { return edgeBrowser; }
        }

        #endregion
        
        #region ICustomBrowser 

        /// <summary>
        /// Initialize the connection.
        /// </summary>
        /// <param name="parent">Parent connection document.</param>
        /// <param name="connParams">Parameters of the connection which needs to be connected.</param>
        /// <param name="credParams">Credentials used for the connection.</param>
        /// <param name="httpConnProps">Http properties of the connection.</param>
        /// <returns>True if initizalized successfully.</returns>
        public bool Initialize(IWin32Window parent, ConnectionParameter connParams, CredentialsParameter credParams, HttpConnectionProperties httpConnProps)
        {
            // Stored before delegating so that the event handlers, which run later, can read the
            // connection, credential and HTTP settings.
            m_ParentControl = parent;
            m_ConnectionParams = connParams;
            m_HttpConnectionProps = httpConnProps;
            m_CredParams = credParams;

            // Falls back to Destination when no explicit Url is configured.
            string url = connParams.ConnectionProperties.Url;

            if (string.IsNullOrEmpty(url))
                url = connParams.ConnectionProperties.Destination;

            IgnoreCertificateWarning = httpConnProps.IgnoreSecurityCertGecko;

            // Only creates the control. The page is loaded later when NavigateUrl assigns Source.
            return Initialize(parent, url);
        }

        public bool Initialize(IWin32Window parent, string connectionURL)
        {
            // Fails with a user message when no Edge runtime is found. In that case edgeBrowser
            // stays null and m_Initialized stays false.
            using (EdgeVersionDetect detector = new EdgeVersionDetect())
            {
                if (!detector.IsEdgeRuntimeInstalled())
                {
                    MessagesAccessor.Messages.AddMessage(parent, MessageTypes.Error, Resources.ConnectionControl_Edge_NotInstalled);
                    return false;
                }
            }

            #region create new browser control and set its properties

            try
            {
                // Set first so that the catch block can clear it again if creation throws.
                m_Initialized = true;

                // Creation properties take effect only if assigned before the core is created,
                // which is why they are built before the control is.
                CoreWebView2CreationProperties properties = new CoreWebView2CreationProperties
                {
                    UserDataFolder = HttpConfigDataAccessor.HttpSettings.CacheFolderForEdge
                };

                // m_HttpConnectionProps is null when only the two-argument Initialize was called,
                // so the language is applied only when the props exist and the value is non-empty.
                if (m_HttpConnectionProps != null && !string.IsNullOrEmpty(m_HttpConnectionProps.Language))
                {
                    properties.Language = m_HttpConnectionProps.Language;
                }

                edgeBrowser = new WebView2
                {
                    TabIndex = 0,
                    Dock = DockStyle.Fill,
                    CreationProperties = properties
                };

                // Only control-level events can be hooked here. CoreWebView2 is null until
                // initialization completes, so its events are attached in
                // EdgeBrowser_CoreWebView2InitializationCompleted.
                edgeBrowser.CoreWebView2InitializationCompleted += EdgeBrowser_CoreWebView2InitializationCompleted;
                edgeBrowser.NavigationCompleted += EdgeBrowser_NavigationCompleted;
                edgeBrowser.SourceChanged += EdgeBrowser_SourceChanged;
            }
            catch (Exception e)
            {
                MessagesAccessor.Messages.AddMessage(parent, MessageTypes.Error, Resources.ErrorInitializingEdge, e);
                m_Initialized = false;
                return false;
            }           

            #endregion

            // True only means the control exists. Core creation can still fail asynchronously, in
            // which case the completed handler clears m_Initialized.
            return true;
        }

        private void CoreWebView2_BasicAuthenticationRequested(object sender, CoreWebView2BasicAuthenticationRequestedEventArgs e)
        {
            e.Response.UserName = (!string.IsNullOrEmpty(m_CredParams.CredentialsProperties.Domain) ? m_CredParams.CredentialsProperties.Domain + "\\" : string.Empty) + m_CredParams.CredentialsProperties.Username;
            e.Response.Password = vSecureIT2.GetClearTextPassword(m_CredParams.CredentialsProperties.Password);
        }
        
        #endregion

        #region Events
        
        /// <summary>
        /// Reports each new Source to the OnUrlChanged subscribers as an absolute URI.
        /// </summary>
        private void EdgeBrowser_SourceChanged(object sender, CoreWebView2SourceChangedEventArgs e)
        {
            if (m_OnUrlChanged != null)
            {
                OnUrlChanged(edgeBrowser.Source.AbsoluteUri);
            }
        }

        private void EdgeBrowser_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            if (m_ConnectionParams.BaseItem.ItemId != ConnectionManager.ID_FOR_INTERNAL_HELPLINKS)
            {
                if (!e.Uri.StartsWith(m_InitialUrl, StringComparison.OrdinalIgnoreCase))
                {
                    e.Cancel = true;
                }
            }            
        }

        /// <summary>
        /// Runs after every completed navigation. It pushes the history state, then decides whether
        /// to schedule the form-based login fill.
        /// </summary>
        private void EdgeBrowser_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            SetCanGoBack(edgeBrowser.CanGoBack);
            SetCanGoForward(edgeBrowser.CanGoForward);

            if (m_HttpConnectionProps != null && m_HttpConnectionProps.AuthType == HttpAuthTypes.FormBased
                && !FormBasedAuthDone && m_HttpConnectionProps.Arguments != null)
            {
                // The default wait is 100 ms. A DelayInSec of 3 becomes 3000 ms, giving the page
                // time to build its fields.
                int delayInMs = 100;

                if (m_HttpConnectionProps.DelayInSec > 0)
                    delayInMs = m_HttpConnectionProps.DelayInSec * 1000;

                // FormBasedAuthDone is set before the timer starts, so navigations that complete
                // during the wait do not create a second timer.
                if (fillFieldsTimer == null)
                {
                    FormBasedAuthDone = true;
                    fillFieldsTimer = new Timer() { Interval = delayInMs };
                    fillFieldsTimer.Tick += FillFieldsTimer_Tick;
                    fillFieldsTimer.Start();
                }
            }
        }

        /// <summary>
        /// Raised after the first Source assignment or after EnsureCoreWebView2Async. Only from
        /// here on is CoreWebView2 usable.
        /// </summary>
        private void EdgeBrowser_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {           
            if (!e.IsSuccess)
            {
                MessagesAccessor.Messages.AddMessage(m_ParentControl, MessageTypes.Error, Resources.ErrorInitializingEdge);
                m_Initialized = false;
                return;
            }

            m_Initialized = true;

            // Core-level handlers can only be attached now that CoreWebView2 exists.
            edgeBrowser.CoreWebView2.BasicAuthenticationRequested += CoreWebView2_BasicAuthenticationRequested;
            edgeBrowser.CoreWebView2.ClientCertificateRequested += CoreWebView2_ClientCertificateRequested;
            edgeBrowser.CoreWebView2.ServerCertificateErrorDetected += CoreWebView2_ServerCertificateErrorDetected;
            edgeBrowser.CoreWebView2.WindowCloseRequested += CoreWebView2_WindowCloseRequested;
            edgeBrowser.CoreWebView2.NewWindowRequested += CoreWebView2_NewWindowRequested;

            // Expects m_HttpConnectionProps to be set. Kiosk mode turns off the context menu, the
            // status bar and browser shortcut keys.
            if (m_HttpConnectionProps.KioskMode)
            {
                CoreWebView2Settings settings = edgeBrowser.CoreWebView2.Settings;

                settings.AreDefaultContextMenusEnabled = false;
                settings.IsStatusBarEnabled = false;
                settings.AreBrowserAcceleratorKeysEnabled = false;
            }

            // The Guacamole setters must be called before the core finishes initializing, because
            // they are read only here.
            if (m_GuacamoleSession)
            {
                NavigateToString(m_GuacamoleString);

                if (m_GuacamoleCloseOnError)
                {
                    CheckGuacamoleSessionEnding();
                }
            }
        }

        /// <summary>
        /// Closes the hosting dock panel when a navigation URI contains "logout" or "error" as a
        /// case-sensitive substring. m_ParentControl must be a Control; if its Parent is not an
        /// IConnectionDocument, nothing is closed.
        /// </summary>
        private void CheckGuacamoleSessionEnding()
        {
            edgeBrowser.CoreWebView2.NavigationStarting += (s, e) => {
                if (e.Uri.Contains("logout") || e.Uri.Contains("error"))
                {
                    if (((Control)m_ParentControl).Parent is IConnectionDocument connectionDocument)
                    {
                        connectionDocument.DockPanel.Close();
                    }
                }                    
            };
        }

        /// <summary>
        /// Turns browser popups into new HTTP connection documents opened through the
        /// ConnectionManager. These use the Edge browser type and copy this item's text, image and
        /// display settings.
        /// </summary>
        private void CoreWebView2_NewWindowRequested(object sender, CoreWebView2NewWindowRequestedEventArgs e)
        {
            if (m_HttpConnectionProps.KioskMode)
            {
                // Kiosk mode marks the request handled without opening anything, so the popup is
                // dropped.
                e.Handled = true;
                return;
            }
                      
            ConnectionParameter connectionParams = new ConnectionParameter();
            var baseItem = new CloudAdminAPI.DataObjects.BaseItem { Text = m_ConnectionParams.BaseItem.Text, ImageId = m_ConnectionParams.BaseItem.ImageId };
            var connProperties = new ConnectionProperties { Protocol = CloudAdminAPI.DataObjects.ConnectionProtocols.HTTP, Destination = e.Uri.ToString() };
            var httpProperties = new HttpConnectionProperties { BrowserType = BrowserTypes.Edge, UseStandardBrowser = false };

            if (connectionParams.SpecialParameters == null)
                connectionParams.SpecialParameters = new Dictionary<string, object>();

            // Marks the new connection as a popup. The same flag on the current connection is what
            // allows the ParentConnId chaining below.
            connectionParams.SpecialParameters.Add("NewWindowOnly", true);

            // Defaults to this item's id. If this connection is itself a popup, its stored
            // ParentConnId is reused, so nested popups point to the root. For example, A opens B
            // with parent A, and B opens C, which also gets parent A.
            var parentConnId = m_ConnectionParams.BaseItem.ItemId;

            if (m_ConnectionParams.SpecialParameters != null && m_ConnectionParams.SpecialParameters.ContainsKey("NewWindowOnly") && m_ConnectionParams.SpecialParameters.ContainsKey("ParentConnId"))
            {
                try
                {
                    // A value that is not a Guid string throws and is ignored by the empty catch.
                    // A Guid.Empty value is ignored by the check below.
                    Guid parentId = new Guid(m_ConnectionParams.SpecialParameters["ParentConnId"].ToString());

                    if (!parentId.Equals(Guid.Empty))
                    {
                        parentConnId = parentId;
                    }
                }
                catch (Exception)
                { }
            }

            // Sets the key or replaces an existing value, so the parent id is stored exactly once.
            if (connectionParams.SpecialParameters.ContainsKey("ParentConnId"))
            {
                connectionParams.SpecialParameters["ParentConnId"] = parentConnId;
            }
            else
            {
                connectionParams.SpecialParameters.Add("ParentConnId", parentConnId);
            }

            // Cloned rather than shared with the current connection, and its ConnectionPlace
            // decides where the new document opens.
            var displayProperties = (DisplayProperties)m_ConnectionParams.DisplayProperties.Clone();
            
            connectionParams.BaseItem = baseItem;
            connectionParams.ConnectionProperties = connProperties;
            connectionParams.DisplayProperties = displayProperties;
            connectionParams.ConnPlace = displayProperties.ConnectionPlace;

            if (connectionParams.Properties == null)
                connectionParams.Properties = new List<object>();

            // The same four objects are also placed in the Properties list next to the typed
            // fields.
            connectionParams.Properties.Add(baseItem);
            connectionParams.Properties.Add(connProperties);
            connectionParams.Properties.Add(httpProperties);
            connectionParams.Properties.Add(displayProperties);

            IConnectionDocument connectionDocument = null;
            // Connect returns the opened document through the ref parameter. Its ClientControl is
            // then cast to HttpClientControl, which throws if it is another type.
            ConnectionManagerAccessor.ConnectionManager.Connect(connectionParams, ref connectionDocument);

            HttpClientControl httpClientControl = (HttpClientControl)connectionDocument.ClientControl;

            // Connected with no credentials, then pointed at the URI the page asked to open.
            httpClientControl.Connect(connectionParams, null);
            httpClientControl.CurrentUrl = e.Uri.ToString();

            m_subWindows.Add(connectionDocument);

            // Marking the request handled stops WebView2 from opening its own popup window.
            e.Handled = true;
        }



        private void CoreWebView2_WindowCloseRequested(object sender, object e)
        {
        }

        private void CoreWebView2_ServerCertificateErrorDetected(object sender, CoreWebView2ServerCertificateErrorDetectedEventArgs e)
        {
            // AlwaysAllow accepts the invalid certificate. Default leaves WebView2's normal
            // blocking behaviour in place.
            e.Action = IgnoreCertificateWarning ? CoreWebView2ServerCertificateErrorAction.AlwaysAllow : CoreWebView2ServerCertificateErrorAction.Default;
        }

        private void CoreWebView2_ClientCertificateRequested(object sender, CoreWebView2ClientCertificateRequestedEventArgs e)
        {
        }
        #endregion

        #region Forms based authentication handling

        /// <summary>
        /// The timer is stopped first so the fill runs once. FillFields is started without being
        /// awaited, so the tick returns while the scripts run.
        /// </summary>
        private void FillFieldsTimer_Tick(object sender, EventArgs e)
        {
            fillFieldsTimer.Stop();
            FillFields();
        }

        /// <summary>
        /// Fills Input and Select arguments one after another in list order. Each value is expanded
        /// by VariableParser.ParseArgs with the item id and credentials. Then it either clicks
        /// every Button argument in order when AutoSubmit is set, or submits the first form when
        /// only AutoSubmitPage is set. AutoSubmit takes precedence.
        /// </summary>
        public async Task FillFields()
        {
            //fill up the fields
            foreach (var field in m_HttpConnectionProps.Arguments)
            {
                if (field.FieldType == HtmlRowType.Input || field.FieldType == HtmlRowType.Select)
                {
                    await SetHtmlElementValue(field.FieldId, VariableParser.ParseArgs(field.FieldContent, m_ConnectionParams.BaseItem.ItemId, m_CredParams), field.EmulateSetFocus, field.EmulateKeyboardInput);
                }
            }

            if (m_HttpConnectionProps.AutoSubmit) //loginbutton
            {
                foreach (var field in m_HttpConnectionProps.Arguments)
                {
                    if (field.FieldType == HtmlRowType.Button)
                    {
                        // The id uses the frame-path format: segments are split on ';', the first
                        // six characters ("Frame:") are cut from each frame segment, and the
                        // script descends into the named frame's contentDocument. A frame that is
                        // not found is skipped. The last segment is tried as an id, then as the
                        // first element with that name. For example, "Frame:main;loginBtn" clicks
                        // loginBtn inside frame "main". JSON serialization embeds the id as a
                        // valid JavaScript string literal.
                        string clickElementScript = @"var elem = " + JsonConvert.SerializeObject(field.FieldId ?? string.Empty) + @";

var splitToProcessFrames = elem.split(';');
var elementIdOrName = splitToProcessFrames[splitToProcessFrames.length-1];

var finalFrameDoc = window.document;

if(splitToProcessFrames.length > 1){
	for (var frmIndex=0;frmIndex<splitToProcessFrames.length-1;frmIndex++)
	{
		var frameName = splitToProcessFrames[frmIndex].substring(6);
		
		var nextFrame = finalFrameDoc.getElementsByName(frameName);
		
		if(nextFrame !== undefined && nextFrame.length > 0)
		{
			finalFrameDoc = finalFrameDoc.getElementsByName(frameName)[0].contentDocument;
		}
	}
}

if(finalFrameDoc.getElementById(elementIdOrName) !== undefined 
&& finalFrameDoc.getElementById(elementIdOrName) !== null)
{
	finalFrameDoc.getElementById(elementIdOrName).click();
}
else if(finalFrameDoc.getElementsByName(elementIdOrName) !== undefined 
&& finalFrameDoc.getElementsByName(elementIdOrName) !== null 
&& finalFrameDoc.getElementsByName(elementIdOrName).length > 0)
{
	finalFrameDoc.getElementsByName(elementIdOrName)[0].click();
}";

                        // Each click is awaited before the next button is processed.
                        await edgeBrowser.ExecuteScriptAsync(clickElementScript);
                    }
                }
            }
            else if (m_HttpConnectionProps.AutoSubmitPage)
            {
                await SubmitPage();
            }

            FormBasedAuthDone = true;
        }

        public async Task SubmitPage()
        {
            // Submits the page's first form directly, without clicking any button.
            await edgeBrowser.ExecuteScriptAsync("document.forms[0].submit();");
        }

        #endregion

        #region Supporting ICustomBrowserExtension

        private void SetCanGoBack(bool canGoBack)
        {
        }

        private void SetCanGoForward(bool canGoForward)
        {
        }

        private void SetIsLoading(bool isLoading)
        {

        }

        /// <summary>
        /// Gets a value indicating whether going back is possible within the control
        /// </summary>
        public bool CanGoBack
        {
            get
            {
                // Requires Initialize to have created the control.
                return edgeBrowser.CanGoBack;
            }
        }

        /// <summary>
        /// Browse to the previous page in the history
        /// </summary>
        public void GoBack()
        {
            edgeBrowser.GoBack();
        }

        /// <summary>
        /// Gets a value indicating whether going forward is possible within the control.
        /// </summary>
        public bool CanGoForward
        {
            get
            {
                return edgeBrowser.CanGoForward;
            }
        }

        /// <summary>
        /// Browse to the next page in the history
        /// </summary>
        public void GoForward()
        {
            edgeBrowser.GoForward();
        }

        /// <summary>
        /// Navigates to the specified URL.
        /// </summary>
        /// <param name="url">Specified URL.</param>
        public void NavigateUrl(string url)
        {
            // Silently ignored before a successful Initialize or after core creation has failed.
            if (!m_Initialized)
                return;

            if (m_GuacamoleSession)
            {
                // In a Guacamole session the url is ignored. This starts core creation, and
                // EdgeBrowser_CoreWebView2InitializationCompleted then loads m_GuacamoleString.
                // The call is not awaited.
                edgeBrowser.EnsureCoreWebView2Async(null);                
            }
            else
            {
                if (url.StartsWith("file:"))
                {
                    url = url.Replace("%3F", "?");
                }

                edgeBrowser.Source = new UriBuilder(url).Uri;                

                if (m_HttpConnectionProps.KioskMode)
                {
                    // Only the first non-blank URL becomes the kiosk prefix. Later NavigateUrl
                    // calls keep it.
                    if (string.IsNullOrEmpty(m_InitialUrl))
                    {
                        if(!url.Equals("about:blank"))
                            m_InitialUrl = url;
                    }

                    edgeBrowser.NavigationStarting += EdgeBrowser_NavigationStarting;
                }
            }            
        }

        public void NavigateToString(string html)
        {
            edgeBrowser.NavigateToString(html);
        }

        /// <summary>
        /// Gets the current url.
        /// </summary>
        /// <returns>Current url.</returns>
        public string GetCurrentUrl()
        {
            // Returns the full string form of Source, whereas EdgeBrowser_SourceChanged reports
            // AbsoluteUri.
            return edgeBrowser.Source.ToString();
        }

        public List<IConnectionDocument> SubWindows
        {
            get 
            { 
                return null;
            }
        }

        public bool GuacamoleSession
        {
            set
            {
                // Must be set before the core finishes initializing for the session HTML to load.
                m_GuacamoleSession = value;
            }
        }

        public string GuacamoleString
        {
            set
            {
                m_GuacamoleString = value;
            }
        }

        public bool GuacamoleCloseOnError
        {
            set
            {
                m_GuacamoleCloseOnError = value;
            }
        }

        public void AuthenticateUsernamePwd(string username, string password)
        {
               
        }

        #endregion

        #region ICustomBrowserFieldAccessAsync

        /// <summary>
        /// used for form based auth, but can be used by help links document.
        /// </summary>
        /// <returns></returns>
        public async Task<HtmlRowData> GetActiveElement()
        {
            // Runs three separate scripts. ExecuteScriptAsync returns JSON, so DeserializeObject
            // turns "\"user\"" into user and a JSON null into an empty string.
            var field = new HtmlRowData();

            // Uses the element's id and falls back to its name when the id is empty.
            string script = "document.activeElement.id? document.activeElement.id: document.activeElement.name";

            var returnVal = await edgeBrowser.ExecuteScriptAsync(script);

            if (!string.IsNullOrEmpty(returnVal))
            {
                var retVal = JsonConvert.DeserializeObject(returnVal)?.ToString() ?? string.Empty;

                field.FieldId = retVal;
                field.FieldType = HtmlRowType.Input;
            }

            script = "document.activeElement.tagName";

            returnVal = await edgeBrowser.ExecuteScriptAsync(script);

            if (!string.IsNullOrEmpty(returnVal))
            {
                var retVal = JsonConvert.DeserializeObject(returnVal)?.ToString() ?? string.Empty;
                
                // tagName comes back upper-case, hence ToLower. INPUT maps to Input, SELECT to
                // Select, and anything else, such as BUTTON or BODY, is treated as Button.
                if (retVal.ToLower() == "input")
                {
                    field.FieldType = HtmlRowType.Input;
                }
                else if (retVal.ToLower() == "select")
                {
                    field.FieldType = HtmlRowType.Select;
                }
                else
                {
                    field.FieldType = HtmlRowType.Button;
                }
            }

            // Only a Select has its current value captured, stored in FieldContent.
            if (field.FieldType == HtmlRowType.Select)
            {
                script = "document.activeElement.value";
                returnVal = await edgeBrowser.ExecuteScriptAsync(script);

                if (!string.IsNullOrEmpty(returnVal))
                {
                    var retVal = JsonConvert.DeserializeObject(returnVal)?.ToString() ?? string.Empty;

                    field.FieldContent = retVal;
                }
            }

            return field;
        }

        /// <summary>
        /// Searches each form depth-first and returns the first node that is a SUBMIT node with an
        /// id or name, or whose name contains "submit", or a BUTTON whose name contains "login".
        /// Forms come before frames. Frames are searched recursively with a "Frame:name;" prefix,
        /// which is the format that FillFields and SetHtmlElementValue read. Returns an empty
        /// string when nothing matches or when the control is null.
        /// </summary>
        public async Task<string> GetSubmitButtonFromDocument()
        {
            if (edgeBrowser == null)
                return string.Empty;

            string fieldId = string.Empty;

            string script = @"function findRecursively(aNode, prefix) {
	if (!aNode)
		return '';
	
	if(aNode.nodeName === 'SUBMIT'){
		if(aNode.id !== undefined && aNode.id !== null && aNode.id !== ''){
			return prefix + aNode.id;
		}
		
		if(aNode.name !== undefined && aNode.name !== null && aNode.name !== ''){
			return prefix + aNode.name;
		}
	}
	
	if(aNode.name !== undefined && aNode.name.toLowerCase().includes('submit')){
		return prefix + aNode.name;
	}
	
	if(aNode.name !== undefined && aNode.name.toLowerCase().includes('login') && aNode.nodeName === 'BUTTON'){
		return prefix + aNode.name;
	}
	
	for (var idx =0; idx<aNode.childNodes.length;idx++){
		var result = findRecursively(aNode.childNodes[idx], prefix);
		if(result !== ''){
			return result;
		}
	}
	
	return '';
}

function parseDocument(docElem, prefix)
{
	var formsFound = docElem.getElementsByTagName('form');
	
	for(var frmIndex =0; frmIndex < formsFound.length; frmIndex++)
	{
		var result = findRecursively(formsFound[frmIndex], prefix);
		if(result !== ''){
			return result;
		}
	}
	
	var docFrames = docElem.getElementsByTagName('frame');
	
	if(docFrames !== undefined && docFrames.length > 0){
		for (var frameIndex =0; frameIndex < docFrames.length; frameIndex++)
		{
			var result = parseDocument(docFrames[frameIndex].contentDocument, prefix + 'Frame:' + docFrames[frameIndex].name + ';');
			if(result !== ''){
				return result;
			}
		}
	}
	
	return '';
}

parseDocument(window.document, '');";

            var returnVal = await edgeBrowser.ExecuteScriptAsync(script);

            if (!string.IsNullOrEmpty(returnVal))
            {
                var retVal = JsonConvert.DeserializeObject(returnVal)?.ToString() ?? string.Empty;

                fieldId = retVal;
            }

            return fieldId;
        }

        /// <summary>
        /// Collects INPUT ids or names that look like user name or password fields, in document
        /// order across forms and then frames. Each node adds at most one entry: its id before its
        /// name, and a user match before a password match.
        /// </summary>
        public async Task<List<string>> GetUsernamePwdFieldsFromDocument()
        {
            var myFields = new List<string>();

            if (edgeBrowser == null)
                return myFields;

            // reUser matches, for example, "username", "user_name", "usrname" and "login-user".
            // rePwd matches exactly "pwd" or anything containing "password" or "pass_word". Both
            // ignore case.
            string script = @"function findRecursively(aNode, prefix) {
	if (!aNode)
		return;

	if (aNode.nodeName === 'INPUT' && aNode.id !== undefined && aNode.id.search(reUser) != -1){
		matchElements.push(prefix + aNode.id);
	}
	else if(aNode.nodeName === 'INPUT' && aNode.name !== undefined && aNode.name.search(reUser) != -1){
		matchElements.push(prefix + aNode.name);
	}
	else if (aNode.nodeName === 'INPUT' && aNode.id !== undefined && aNode.id.search(rePwd) != -1){
		matchElements.push(prefix + aNode.id);
	}
	else if(aNode.nodeName === 'INPUT' && aNode.name !== undefined && aNode.name.search(rePwd) != -1){
		matchElements.push(prefix + aNode.name);
	}

	for (var idx=0; idx<aNode.childNodes.length;idx++)
		findRecursively(aNode.childNodes[idx], prefix);
}

function parseDocument(docElem, prefix)
{
	var formsFound = docElem.getElementsByTagName('form');
	
	for(var frmIndex =0; frmIndex < formsFound.length; frmIndex++)
	{
		findRecursively(formsFound[frmIndex], prefix);
	}
	
	var docFrames = docElem.getElementsByTagName('frame');
	
	if(docFrames !== undefined && docFrames.length > 0){
		for (var frameIndex =0; frameIndex < docFrames.length; frameIndex++)
		{
			parseDocument(docFrames[frameIndex].contentDocument, prefix + 'Frame:' + docFrames[frameIndex].name + ';');
		}
	}
}

var matchElements = [];
var reUser = new RegExp('us[e]{0,1}r[-|_]{0,1}name|login[-|_]{0,1}user', 'i');
var rePwd = new RegExp('^pwd$|pass[-|_]{0,1}word', 'i');

parseDocument(window.document, '');

var result = '';

for(var matchIndex=0; matchIndex<matchElements.length; matchIndex++){
	
	if(result === ''){
		result = matchElements[matchIndex];
	}
	else{
		result = result + ',' + matchElements[matchIndex];
	}
}

result;";

            var returnVal = await edgeBrowser.ExecuteScriptAsync(script);

            if (!string.IsNullOrEmpty(returnVal))
            {
                var retVal = JsonConvert.DeserializeObject(returnVal)?.ToString() ?? string.Empty;

                // The script joins matches with commas, so this split restores them. When there
                // are no matches, the list holds one empty string, and an id containing a comma
                // would be split into two entries.
                foreach (var fieldstr in retVal.Split(','))
                {
                    myFields.Add(fieldstr);
                }
            }

            return myFields;
        }

        /// <summary>
        /// Sets a field addressed by the same frame-path format used for clicks, with the id and
        /// value embedded as JSON string literals. setFocus adds focus() before the assignment.
        /// keyboardInput adds keydown, keypress and keyup events with key 'm', then input and
        /// change events, all bubbling, so page scripts that listen for typing see the new value.
        /// </summary>
        public async Task SetHtmlElementValue(string id, string val, bool setFocus, bool keyboardInput)
        {
            if (edgeBrowser == null)
                return;

            string script = @"var elem = " + JsonConvert.SerializeObject(id ?? string.Empty) + @";var val = " + JsonConvert.SerializeObject(val ?? string.Empty) + @";
var splitToProcessFrames = elem.split(';');
var elementIdOrName = splitToProcessFrames[splitToProcessFrames.length-1];

var finalFrameDoc = window.document;

if(splitToProcessFrames.length > 1){
	for (var frmIndex=0;frmIndex<splitToProcessFrames.length-1;frmIndex++)
	{
		var frameName = splitToProcessFrames[frmIndex].substring(6);
		
		var nextFrame = finalFrameDoc.getElementsByName(frameName);
		
		if(nextFrame != undefined && nextFrame.length > 0)
		{
			finalFrameDoc = finalFrameDoc.getElementsByName(frameName)[0].contentDocument;
		}
	}
}

if(finalFrameDoc.getElementById(elementIdOrName) !== undefined 
&& finalFrameDoc.getElementById(elementIdOrName) !== null)
{
    " + (setFocus ? "finalFrameDoc.getElementById(elementIdOrName).focus();" : string.Empty) + @"
	finalFrameDoc.getElementById(elementIdOrName).value = val;
    " + (keyboardInput ? @"finalFrameDoc.getElementById(elementIdOrName).dispatchEvent(new KeyboardEvent('keydown', { key: 'm', bubbles: true }));
                            finalFrameDoc.getElementById(elementIdOrName).dispatchEvent(new KeyboardEvent('keypress', { key: 'm', bubbles: true }));
                            finalFrameDoc.getElementById(elementIdOrName).dispatchEvent(new KeyboardEvent('keyup', { key: 'm', bubbles: true }));

                            finalFrameDoc.getElementById(elementIdOrName).dispatchEvent(new Event('input', { bubbles: true }));
                            finalFrameDoc.getElementById(elementIdOrName).dispatchEvent(new Event('change', { bubbles: true }));" : string.Empty) + @"
}
else if(finalFrameDoc.getElementsByName(elementIdOrName) !== undefined 
&& finalFrameDoc.getElementsByName(elementIdOrName) !== null 
&& finalFrameDoc.getElementsByName(elementIdOrName).length > 0)
{
    " + (setFocus ? "finalFrameDoc.getElementsByName(elementIdOrName)[0].focus();" : string.Empty) + @"
    finalFrameDoc.getElementsByName(elementIdOrName)[0].value = val;
    " + (keyboardInput ? @"finalFrameDoc.getElementsByName(elementIdOrName)[0].dispatchEvent(new KeyboardEvent('keydown', { key: 'm', bubbles: true }));
                            finalFrameDoc.getElementsByName(elementIdOrName)[0].dispatchEvent(new KeyboardEvent('keypress', { key: 'm', bubbles: true }));
                            finalFrameDoc.getElementsByName(elementIdOrName)[0].dispatchEvent(new KeyboardEvent('keyup', { key: 'm', bubbles: true }));

                            finalFrameDoc.getElementsByName(elementIdOrName)[0].dispatchEvent(new Event('input', { bubbles: true }));
                            finalFrameDoc.getElementsByName(elementIdOrName)[0].dispatchEvent(new Event('change', { bubbles: true }));" : string.Empty) + @"
}";

            await edgeBrowser.ExecuteScriptAsync(script);
        }
        
        #endregion

        #region Dispose

        public void Dispose()
        {
            // Stops the core, detaches the control from its parent and disposes it, but only if
            // the core was created. Any exception in this sequence is swallowed. The fill timer is
            // not touched here.
            if (edgeBrowser != null && !edgeBrowser.IsDisposed)
            {
                try
                {
                    if (edgeBrowser.CoreWebView2 != null)
                    {
                        edgeBrowser.CoreWebView2.Stop();
                        edgeBrowser.Parent.Controls.Remove(edgeBrowser);
                        edgeBrowser.Dispose();
                    }                   
                }
                catch(Exception) { }
            }
        }

        #endregion

        #region ICustomBrowserScriptAccessAsync

        /// <summary>
        /// Runs an arbitrary script and discards both its result and any exception.
        /// </summary>
        public async Task RunScripts(string command)
        {
            try
            {
                await edgeBrowser.ExecuteScriptAsync(command);
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// The JSON result is decoded and parsed as an integer. For example, "1+2" returns "3",
        /// which becomes 3. "2.5" makes Convert.ToInt32 throw, which yields 0, and a null or empty
        /// result also yields 0.
        /// </summary>
        public async Task<int> RunScriptsAndGetInteger(string command)
        {
            try
            {
                var returnObject = await edgeBrowser.ExecuteScriptAsync(command);

                var retVal = JsonConvert.DeserializeObject(returnObject)?.ToString() ?? "";

                if (!string.IsNullOrEmpty(retVal))
                {
                    return Convert.ToInt32(retVal);
                }
            }
            catch (Exception)
            {
                return 0;
            }

            return 0;
        }

        /// <summary>
        /// The JSON result is decoded, so "'abc'" comes back as abc. A null result or an exception
        /// yields an empty string.
        /// </summary>
        public async Task<string> RunScriptsAndGetString(string command)
        {
            try
            {
                var returnObject = await edgeBrowser.ExecuteScriptAsync(command);

                var retVal = JsonConvert.DeserializeObject(returnObject)?.ToString() ?? "";

                if (!string.IsNullOrEmpty(retVal))
                {
                    return retVal;
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }

            return string.Empty;
        }

        #endregion

    }
}
