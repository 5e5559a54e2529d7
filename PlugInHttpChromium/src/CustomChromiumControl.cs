/*
 * Hosts a Chromium browser control for an HTTP connection and automates logins on the pages it
 * loads. Initialize sets up the process-wide CEF runtime once. It then creates the browser, either
 * on a URL or, for a Guacamole session, on an HTML string, and wires events and handlers. When a
 * page finishes loading with form-based auth configured, FillFields injects JavaScript that writes
 * the configured field values and then clicks buttons or submits the form, either at once or after
 * a one-shot timer. Element addresses use a "Frame:name;" prefix chain to reach elements inside
 * named frames; GetActiveElement and the discovery scripts build these addresses and
 * SetHtmlElementValue and the click script resolve them. The query methods run a script and pump
 * the WinForms message loop until its continuation sets a flag.
 */
using CefSharp;
using CefSharp.Web;
using CefSharp.WinForms;
using CloudAdminAPI.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using PlugInHttp.DataObjects;
using PlugInHttp.Helper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PlugInHttpChromium.Controls
{
    public class CustomChromiumControl : PlugInHttp.Interfaces.ICustomBrowser, PlugInHttp.Interfaces.ICustomBrowserExtension, IDisposable, PlugInHttp.Interfaces.ICustomBrowserFieldAccess, PlugInHttp.Interfaces.ICustomBrowserScriptAccess, PlugInHttp.Interfaces.ICustomBrowserGuacamole
    {
        #region Variabls
        /// <summary>
        /// Cast to Control in OnBrowserAddressChanged; close-on-error acts only when that control's
        /// Parent is an IConnectionDocument.
        /// </summary>
        private IWin32Window m_ParentControl;
        /// <summary>
        /// The Guacamole fields below can only be written through setters and are read in
        /// Initialize and OnBrowserAddressChanged, so they must be set before Initialize to load
        /// the HTML string instead of the URL.
        /// </summary>
        private string m_GuacamoleString = string.Empty;
        private bool m_GuacamoleSession, m_GuacamoleCloseOnError;
        private ChromiumWebBrowser chromiumBrowser;
        /// <summary>
        /// Set only after the browser is created and its events are attached; NavigateUrl and
        /// NavigateToString do nothing while it is false.
        /// </summary>
        private bool m_Initialized = false;
        #endregion { Variables }

        private List<IConnectionDocument> m_subWindows = new List<IConnectionDocument>();
        /// <summary>
        /// Created at most once; with FormBasedAuthDone it limits the delayed fill to a single run.
        /// </summary>
        System.Windows.Forms.Timer fillFieldsTimer;
        private ConnectionParameter m_ConnectionParams;
        private PlugInHttp.DataObjects.HttpConnectionProperties m_HttpConnectionProps;
        private CredentialsParameter m_CredParams;
        /// <summary>
        /// Once true, later load-finished events skip auto-fill, so pages reached after submitting
        /// the login are not filled again.
        /// </summary>
        private bool FormBasedAuthDone = false;

        public bool IgnoreCertificateWarning { get; set; }

        private event UrlChangedEventHandlerDelegate m_OnUrlChanged;
        public UrlChangedEventHandlerDelegate OnUrlChanged { get { return m_OnUrlChanged; } set { m_OnUrlChanged = value; } }

        private event ClientEventHandlerDelegate m_OnDisconnected;
        public ClientEventHandlerDelegate OnDisconnected { get { return m_OnDisconnected; } set { m_OnDisconnected = value; } }

        public event EventHandler Navigated;

        private bool m_SupressJavaScriptMessages = false;
        public bool SupressJavaScriptMessages { get { return m_SupressJavaScriptMessages; } set { m_SupressJavaScriptMessages = value; } }

        public System.Windows.Forms.Control BrowserControl { get { return chromiumBrowser; } }

        /// <summary>
        /// Stores the parameters for AddEvents and FillFields, which read them later, then
        /// delegates to the URL overload. When Url is empty, Destination is used as the start
        /// address.
        /// </summary>
        public bool Initialize(IWin32Window parent, ConnectionParameter connParams, CredentialsParameter credParams, HttpConnectionProperties httpConnProps)
        {
         
            m_ParentControl = parent;
            m_ConnectionParams = connParams;
            m_HttpConnectionProps = httpConnProps;
            m_CredParams = credParams;

            string connectionUrl = connParams.ConnectionProperties.Url;

            if (string.IsNullOrEmpty(connectionUrl))
            {
                connectionUrl = connParams.ConnectionProperties.Destination;
            }

            // Must be assigned before the inner Initialize, because AddEvents passes it into
            // CustomRequestHandler.
            IgnoreCertificateWarning = httpConnProps.IgnoreSecurityCertGecko;
            return Initialize(parent, connectionUrl);
        }

        


        /// <summary>
        /// Cef.IsInitialized is a nullable bool, and both null and false start the global runtime.
        /// The settings are process-wide, so the locale of the first control initialized is kept:
        /// later controls skip this block and their Language is not applied. Any exception reports
        /// ErrorInitializingChromium to the parent and returns false, with m_Initialized left
        /// false.
        /// </summary>
        public bool Initialize(IWin32Window parent, string connectionURL) {
            try {
                if (Cef.IsInitialized == null || !(bool)Cef.IsInitialized) {
                    CefSettings settings = new CefSettings() { CachePath = HttpConfigDataAccessor.HttpSettings.CacheFolderForEdge };
                    if (m_HttpConnectionProps != null && !string.IsNullOrEmpty(m_HttpConnectionProps.Language))
                    {
                        settings.Locale = m_HttpConnectionProps.Language;
                    }
                    // Chromium switches for media capture and screen capture;
                    // use-fake-ui-for-media-stream answers the media permission prompt without
                    // showing it.
                    settings.CefCommandLineArgs.Add("enable-media-stream");
                    settings.CefCommandLineArgs.Add("use-fake-ui-for-media-stream");
                    settings.CefCommandLineArgs.Add("enable-usermedia-screen-capturing");
                    Cef.Initialize(settings);
                }

                // A Guacamole session renders m_GuacamoleString as page content and ignores
                // connectionURL.
                if (m_GuacamoleSession)
                {
                    HtmlString htmlString = new HtmlString(m_GuacamoleString, false);
                    chromiumBrowser = new ChromiumWebBrowser(htmlString)
                    {
                        AllowDrop = false,
                        TabIndex = 0,
                        Dock = DockStyle.Fill
                    };
                }
                else
                {
                    chromiumBrowser = new ChromiumWebBrowser(connectionURL)
                    {
                        AllowDrop = false,
                        TabIndex = 0,
                        Dock = DockStyle.Fill
                    };
                }

                // Handlers are attached before m_Initialized is set, so navigation calls are
                // accepted only on a fully wired browser.
                AddEvents(chromiumBrowser);
                m_Initialized = true;

                chromiumBrowser.InitializeLifetimeService();
            }
            catch (Exception ex) {
                MessagesAccessor.Messages.AddMessage(parent, MessageTypes.Error, Properties.Resources.ErrorInitializingChromium, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hooks loading, title and address events and installs the lifespan, request and, in kiosk
        /// mode, menu and keyboard handlers. destination stays empty unless kiosk mode is on. In
        /// kiosk mode it takes the same Url-then-Destination fallback as Initialize and is handed
        /// to CustomRequestHandler with the connection parameters and the certificate flag.
        /// </summary>
        private void AddEvents(ChromiumWebBrowser chromiumBrowser)
        {

            chromiumBrowser.IsBrowserInitializedChanged += ChromiumBrowser_IsBrowserInitializedChanged;
            chromiumBrowser.LoadingStateChanged += OnLoadingStateChanged;
            chromiumBrowser.TitleChanged += OnBrowserTitleChanged;
            chromiumBrowser.AddressChanged += OnBrowserAddressChanged;

            chromiumBrowser.LifeSpanHandler = new CustomLifeSpanHandler();

            string destination = string.Empty;
            if (m_HttpConnectionProps != null)
            {
                if (m_HttpConnectionProps.KioskMode)
                {
                    chromiumBrowser.MenuHandler = new CefSharp.Handler.ContextMenuHandler();
                    chromiumBrowser.KeyboardHandler = new CefSharp.Handler.KeyboardHandler();

                    destination = m_ConnectionParams.ConnectionProperties.Url;

                    if (string.IsNullOrEmpty(destination))
                    {
                        destination = m_ConnectionParams.ConnectionProperties.Destination;
                    }
                }
            }

            // The two leading empty strings are passed as given; IgnoreCertificateWarning must
            // already hold its final value here.
            chromiumBrowser.RequestHandler = new CustomRequestHandler("", "", m_ConnectionParams, destination, IgnoreCertificateWarning);

        }

        /// <summary>
        /// Runs on every loading-state change; auto-fill starts only when IsLoading is false,
        /// AuthType is FormBased, Arguments is not null and no fill has been done. For example,
        /// with DelayInSec = 3 a 3000 ms timer is started and FormBasedAuthDone is set at once, so
        /// loads finishing during the wait start nothing new. With DelayInSec = 0, FillFields runs
        /// immediately and sets the flag itself.
        /// </summary>
        private void OnLoadingStateChanged(object sender, LoadingStateChangedEventArgs args)
        {
            SetCanGoBack(args.CanGoBack);
            SetCanGoForward(args.CanGoForward);

            SetIsLoading(!args.CanReload);

            if (!args.IsLoading && m_HttpConnectionProps != null && m_HttpConnectionProps.AuthType == HttpAuthTypes.FormBased && !FormBasedAuthDone)
            {
                if (m_HttpConnectionProps.Arguments != null)
                {
                    if (m_HttpConnectionProps.DelayInSec > 0)
                    {
                        if (fillFieldsTimer == null)
                        {
                            FormBasedAuthDone = true;
                            fillFieldsTimer = new System.Windows.Forms.Timer();                            
                            // Seconds to milliseconds, e.g. 5 gives 5000 ms; a WinForms timer
                            // ticks on the UI thread.
                            fillFieldsTimer.Interval = m_HttpConnectionProps.DelayInSec * 1000;
                            fillFieldsTimer.Tick += FillFieldsTimer_Tick;
                            fillFieldsTimer.Start();
                        }
                    } 
                    else
                    {
                        FillFields();
                    }
                }
            }
        }

        private void FillFieldsTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once; it is not recreated because the field
            // stays non-null.
            fillFieldsTimer.Stop();
            FillFields();
        }

        /// <summary>
        /// Two passes over Arguments. The first writes every Input and Select row, passing
        /// FieldContent through VariableParser.ParseArgs with the item id and credentials. The
        /// second, with AutoSubmit, clicks every Button row; without AutoSubmit but with
        /// AutoSubmitPage, the first form is submitted instead. Every script is started without
        /// waiting for its result.
        /// </summary>
        public void FillFields()
        {
            foreach (HtmlRowData arg in m_HttpConnectionProps.Arguments)
            {
                if (arg.FieldType == HtmlRowType.Input || arg.FieldType == HtmlRowType.Select)
                {
                    SetHtmlElementValue(arg.FieldId, VariableParser.ParseArgs(arg.FieldContent, m_ConnectionParams.BaseItem.ItemId, m_CredParams, null), arg.EmulateSetFocus, arg.EmulateKeyboardInput);
                }
            }

            if (m_HttpConnectionProps.AutoSubmit)
            {
                foreach (HtmlRowData arg in m_HttpConnectionProps.Arguments)
                {
                    if (arg.FieldType == HtmlRowType.Button)
                    {
                        // The field id is split on ';'. Each part but the last is "Frame:name",
                        // and substring(6) drops the six-character "Frame:". For
                        // "Frame:main;btnLogin" the script moves into the contentDocument of the
                        // first element named main, then clicks the element with id btnLogin, or
                        // else the first element named btnLogin. A frame name that is not found is
                        // skipped and the search stays in the current document.
                        string script = "var elem = '" + EscapeScriptString(arg.FieldId) + "';\r\n\r\nvar splitToProcessFrames = elem.split(';');\r\nvar elementIdOrName = splitToProcessFrames[splitToProcessFrames.length-1];\r\n\r\nvar finalFrameDoc = window.document;\r\n\r\nif(splitToProcessFrames.length > 1){\r\n\tfor (var frmIndex=0;frmIndex<splitToProcessFrames.length-1;frmIndex++)\r\n\t{\r\n\t\tvar frameName = splitToProcessFrames[frmIndex].substring(6);\r\n\t\t\r\n\t\tvar nextFrame = finalFrameDoc.getElementsByName(frameName);\r\n\t\t\r\n\t\tif(nextFrame !== undefined && nextFrame.length > 0)\r\n\t\t{\r\n\t\t\tfinalFrameDoc = finalFrameDoc.getElementsByName(frameName)[0].contentDocument;\r\n\t\t}\r\n\t}\r\n}\r\n\r\nif(finalFrameDoc.getElementById(elementIdOrName) !== undefined \r\n&& finalFrameDoc.getElementById(elementIdOrName) !== null)\r\n{\r\n\tfinalFrameDoc.getElementById(elementIdOrName).click();\r\n}\r\nelse if(finalFrameDoc.getElementsByName(elementIdOrName) !== undefined \r\n&& finalFrameDoc.getElementsByName(elementIdOrName) !== null \r\n&& finalFrameDoc.getElementsByName(elementIdOrName).length > 0)\r\n{\r\n\tfinalFrameDoc.getElementsByName(elementIdOrName)[0].click();\r\n}";
                        this.chromiumBrowser.GetMainFrame().EvaluateScriptAsync(script).ContinueWith(x =>
                        {
                            var response = x.Result;
                        });

                    }
                }

            }
            else if (m_HttpConnectionProps.AutoSubmitPage)
            {
                SubmitPage();
            }

            // Also covers the path without a timer, which reaches FillFields with the flag still
            // false.
            FormBasedAuthDone = true;
        }

        public void SubmitPage()
        {
            // Submits the first form of the main document without waiting for a result.
            string script = "document.forms[0].submit();";
            RunScripts(script);
        }

        private void OnBrowserTitleChanged(object sender, TitleChangedEventArgs args)
        {            
        }

        /// <summary>
        /// Forwards every new address to the OnUrlChanged subscriber. With close-on-error set, an
        /// address containing "logout" or "error" closes the hosting document's dock panel.
        /// Contains is case-sensitive, so ".../Error" does not match.
        /// </summary>
        private void OnBrowserAddressChanged(object sender, AddressChangedEventArgs args)
        {
            if (m_OnUrlChanged != null) { OnUrlChanged.Invoke(args.Address); }

            if (m_GuacamoleCloseOnError)
            {
                if (args.Address.Contains("logout") || args.Address.Contains("error"))
                {
                    // The `as` cast gives null when the parent control's Parent is not an
                    // IConnectionDocument, and then nothing is closed.
                    IConnectionDocument connForm = ((Control)m_ParentControl).Parent as IConnectionDocument;

                    if (connForm != null)
                    {
                        connForm.DockPanel.Close();
                    }
                }
            }
        }

        private void SetCanGoBack(bool canGoBack)
        {
        }

        private void SetCanGoForward(bool canGoForward)
        {
        }

        private void SetIsLoading(bool isLoading)
        {
        }

        public void DisplayOutput(string output)
        {
        }

        private void ChromiumBrowser_IsBrowserInitializedChanged(object sender, EventArgs e)
        {
            
        }

        #region BrowserNavigation

        /// <summary>
        /// Navigation members read and drive chromiumBrowser directly, so they require Initialize
        /// to have created it.
        /// </summary>
        public bool CanGoBack { get {  return chromiumBrowser.CanGoBack; } }

        public void GoBack()
        {
            chromiumBrowser.Back();
        }

        public bool CanGoForward { get { return chromiumBrowser.CanGoForward; } }

        public void GoForward()
        {
            chromiumBrowser.Forward();
        }

        public void NavigateUrl(string url)
        {
            if (!m_Initialized)
            {
                return;
            }

            // Loads into the main frame, replacing the current page including any frames.
            chromiumBrowser.GetMainFrame().LoadUrl(url);
        }

        public void NavigateToString(string html)
        {
            if (!m_Initialized) { return; }
            chromiumBrowser.LoadHtml(html, false);
        }

        public string GetCurrentUrl()
        {
            return chromiumBrowser.GetMainFrame().Url;
        }
        #endregion { Browser Navigation }
        public List<IConnectionDocument> SubWindows { get { return null; } }

        public bool GuacamoleSession { set { m_GuacamoleSession = value; } }

        public string GuacamoleString { set { m_GuacamoleString = value; } }

        public bool GuacamoleCloseOnError { set { m_GuacamoleCloseOnError = value; } }


        public void AuthenticateUsernamePwd(string username, string password)
        {

        }

        /// <summary>
        /// Runs up to three scripts in sequence on the focused frame: id-or-name, tag name, and the
        /// value for a select. After each one the thread pumps messages with DoEvents until the
        /// continuation sets finish. A failed evaluation leaves the field's current values
        /// unchanged. The result is later replayed through SetHtmlElementValue or the click script.
        /// </summary>
        public HtmlRowData GetActiveElement()
        {
            HtmlRowData field = new HtmlRowData();

            if (chromiumBrowser == null) { return field; }
            // Uses the id when it is non-empty, otherwise the name.
            string command = "document.activeElement.id? document.activeElement.id: document.activeElement.name";
            bool finish = false;

            var frame = chromiumBrowser.GetFocusedFrame();
            #region Get Field Id
            frame.EvaluateScriptAsync(command).ContinueWith(x =>
            {
                var response = x.Result;

                if (response.Success && response.Result != null)
                {
                    var result = response.Result;
                    field.FieldId = result.ToString();
                    field.FieldType = HtmlRowType.Input;
                }
                finish = true;
            });

            while (!finish)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            #endregion

            #region Get Field Type
            command = "document.activeElement.tagName";
            finish = false;
            frame.EvaluateScriptAsync(command).ContinueWith(x =>
            {
                var response = x.Result;

                if (response.Success && response.Result != null)
                {
                    var result = response.Result;
                    // The tag is compared in lower case: INPUT maps to Input, SELECT to Select,
                    // and any other tag, e.g. BUTTON, is recorded as Button.
                    if (result.ToString().ToLower() == "input")
                    {
                        field.FieldType = HtmlRowType.Input;
                    }
                    else if (result.ToString().ToLower() == "select")
                    {
                        field.FieldType = HtmlRowType.Select;
                    }
                    else
                    {
                        field.FieldType = HtmlRowType.Button;
                    }

                }
                finish = true;
            });
            while (!finish)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            #endregion

            #region Get Value if Select List
            // Only a select's current value is captured, so replaying the row writes the same
            // option back.
            if (field.FieldType == HtmlRowType.Select)
            {
                command = "document.activeElement.value";
                finish = false;
                frame.EvaluateScriptAsync(command).ContinueWith(x =>
                {
                    var response = x.Result;

                    if (response.Success && response.Result != null)
                    {
                        var result = response.Result;
                        field.FieldContent = result.ToString();
                        
                    }
                    finish = true;
                });
                while (!finish)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            #endregion


            // Walks up to the main frame, prepending one "Frame:name;" per level. Example: id
            // "user" in frame inner inside frame outer becomes "Frame:inner;user" and then
            // "Frame:outer;Frame:inner;user", which is the order the resolving scripts descend in.
            while(!frame.IsMain)
            {
                field.FieldId = "Frame:" + frame.Name + ";" + field.FieldId;
                frame = frame.Parent;
            }

            return field;
        }

        /// <summary>
        /// The script searches each form depth-first. A node matches when its nodeName is SUBMIT
        /// and it has an id or name, when its name contains "submit" in any case, or when it is a
        /// BUTTON whose name contains "login". The first match wins. Only then are &lt;frame&gt;
        /// elements searched, with the frame prefix added. The method returns an empty string when
        /// nothing matches or the evaluation fails.
        /// </summary>
        public string GetSubmitButtonFromDocument()
        {
            if(chromiumBrowser == null) { return string.Empty; }

            string fieldId = string.Empty;

            string findSubmitScript = "function findRecursively(aNode, prefix) {\r\n\tif (!aNode)\r\n\t\treturn '';\r\n\t\r\n\tif(aNode.nodeName === 'SUBMIT'){\r\n\t\tif(aNode.id !== undefined && aNode.id !== null && aNode.id !== ''){\r\n\t\t\treturn prefix + aNode.id;\r\n\t\t}\r\n\t\t\r\n\t\tif(aNode.name !== undefined && aNode.name !== null && aNode.name !== ''){\r\n\t\t\treturn prefix + aNode.name;\r\n\t\t}\r\n\t}\r\n\t\r\n\tif(aNode.name !== undefined && aNode.name.toLowerCase().includes('submit')){\r\n\t\treturn prefix + aNode.name;\r\n\t}\r\n\t\r\n\tif(aNode.name !== undefined && aNode.name.toLowerCase().includes('login') && aNode.nodeName === 'BUTTON'){\r\n\t\treturn prefix + aNode.name;\r\n\t}\r\n\t\r\n\tfor (var idx =0; idx<aNode.childNodes.length;idx++){\r\n\t\tvar result = findRecursively(aNode.childNodes[idx], prefix);\r\n\t\tif(result !== ''){\r\n\t\t\treturn result;\r\n\t\t}\r\n\t}\r\n\t\r\n\treturn '';\r\n}\r\n\r\nfunction parseDocument(docElem, prefix)\r\n{\r\n\tvar formsFound = docElem.getElementsByTagName('form');\r\n\t\r\n\tfor(var frmIndex =0; frmIndex < formsFound.length; frmIndex++)\r\n\t{\r\n\t\tvar result = findRecursively(formsFound[frmIndex], prefix);\r\n\t\tif(result !== ''){\r\n\t\t\treturn result;\r\n\t\t}\r\n\t}\r\n\t\r\n\tvar docFrames = docElem.getElementsByTagName('frame');\r\n\t\r\n\tif(docFrames !== undefined && docFrames.length > 0){\r\n\t\tfor (var frameIndex =0; frameIndex < docFrames.length; frameIndex++)\r\n\t\t{\r\n\t\t\tvar result = parseDocument(docFrames[frameIndex].contentDocument, prefix + 'Frame:' + docFrames[frameIndex].name + ';');\r\n\t\t\tif(result !== ''){\r\n\t\t\t\treturn result;\r\n\t\t\t}\r\n\t\t}\r\n\t}\r\n\t\r\n\treturn '';\r\n}\r\n\r\nparseDocument(window.document, '');";
            bool finish = false;
            this.chromiumBrowser.GetMainFrame().EvaluateScriptAsync(findSubmitScript).ContinueWith(x =>
            {
                var response = x.Result;

                if (response.Success && response.Result != null)
                {
                    var result = response.Result;
                    fieldId = result.ToString();
                }
                finish = true;
            });
            while (!finish)
            {
                System.Windows.Forms.Application.DoEvents();
            }

            return fieldId;
        }


        /// <summary>
        /// Collects every INPUT inside forms, including forms in nested &lt;frame&gt; documents,
        /// whose id or name matches the user or password pattern; the id is checked first and the
        /// else-if chain adds each input at most once. The user pattern matches "username",
        /// "usrname", "user_name" or "login-user" in any case; the password pattern matches exactly
        /// "pwd" or contains "password" or "pass_word". Matches are joined with commas and split
        /// back here.
        /// </summary>
        public List<string> GetUsernamePwdFieldsFromDocument()
        {
            List<string> myFields = new List<string>();
            if (chromiumBrowser == null) { return myFields; }

            string findUserAndPassInputsScript = "function findRecursively(aNode, prefix) {\r\n\tif (!aNode)\r\n\t\treturn;\r\n\r\n\tif (aNode.nodeName === 'INPUT' && aNode.id !== undefined && aNode.id.search(reUser) != -1){\r\n\t\tmatchElements.push(prefix + aNode.id);\r\n\t}\r\n\telse if(aNode.nodeName === 'INPUT' && aNode.name !== undefined && aNode.name.search(reUser) != -1){\r\n\t\tmatchElements.push(prefix + aNode.name);\r\n\t}\r\n\telse if (aNode.nodeName === 'INPUT' && aNode.id !== undefined && aNode.id.search(rePwd) != -1){\r\n\t\tmatchElements.push(prefix + aNode.id);\r\n\t}\r\n\telse if(aNode.nodeName === 'INPUT' && aNode.name !== undefined && aNode.name.search(rePwd) != -1){\r\n\t\tmatchElements.push(prefix + aNode.name);\r\n\t}\r\n\r\n\tfor (var idx=0; idx<aNode.childNodes.length;idx++)\r\n\t\tfindRecursively(aNode.childNodes[idx], prefix);\r\n}\r\n\r\nfunction parseDocument(docElem, prefix)\r\n{\r\n\tvar formsFound = docElem.getElementsByTagName('form');\r\n\t\r\n\tfor(var frmIndex =0; frmIndex < formsFound.length; frmIndex++)\r\n\t{\r\n\t\tfindRecursively(formsFound[frmIndex], prefix);\r\n\t}\r\n\t\r\n\tvar docFrames = docElem.getElementsByTagName('frame');\r\n\t\r\n\tif(docFrames !== undefined && docFrames.length > 0){\r\n\t\tfor (var frameIndex =0; frameIndex < docFrames.length; frameIndex++)\r\n\t\t{\r\n\t\t\tparseDocument(docFrames[frameIndex].contentDocument, prefix + 'Frame:' + docFrames[frameIndex].name + ';');\r\n\t\t}\r\n\t}\r\n}\r\n\r\nvar matchElements = [];\r\nvar reUser = new RegExp('us[e]{0,1}r[-|_]{0,1}name|login[-|_]{0,1}user', 'i');\r\nvar rePwd = new RegExp('^pwd$|pass[-|_]{0,1}word', 'i');\r\n\r\nparseDocument(window.document, '');\r\n\r\nvar result = '';\r\n\r\nfor(var matchIndex=0; matchIndex<matchElements.length; matchIndex++){\r\n\t\r\n\tif(result === ''){\r\n\t\tresult = matchElements[matchIndex];\r\n\t}\r\n\telse{\r\n\t\tresult = result + ',' + matchElements[matchIndex];\r\n\t}\r\n}\r\n\r\nresult;";
            bool finish = false;
            this.chromiumBrowser.GetMainFrame().EvaluateScriptAsync(findUserAndPassInputsScript).ContinueWith(x =>
            {
                var response = x.Result;

                if (response.Success && response.Result != null)
                {
                    var result = response.Result;
                    // When nothing matches, the script returns "", and Split yields one empty
                    // string, so the list holds a single "" entry rather than being empty.
                    string[] matches = ((string)result).Split(',');
                    foreach (string str in matches)
                    {
                        myFields.Add(str);
                    }
                }
                finish = true;
            });
            while (!finish)
            {
                System.Windows.Forms.Application.DoEvents();
            }

            return myFields;
        }

        /// <summary>
        /// Does nothing when no browser exists. The id and value are escaped into string literals,
        /// and the frame path is resolved as in the click script; the element is found by id first
        /// and otherwise as the first element by name. setFocus focuses it before the value is
        /// written. keyboardInput then dispatches bubbling keydown, keypress and keyup events for
        /// 'm', followed by input and change, so page listeners observe an edit. The script is
        /// fire-and-forget.
        /// </summary>
        public void SetHtmlElementValue(string id, string val, bool setFocus, bool keyboardInput)
        {
            if (chromiumBrowser == null) { return; }
            string script = "var elem = '" + EscapeScriptString(id) + "';var val = '" + EscapeScriptString(val) + "';\r\nvar splitToProcessFrames = elem.split(';');\r\nvar elementIdOrName = splitToProcessFrames[splitToProcessFrames.length-1];\r\n\r\nvar finalFrameDoc = window.document;\r\n\r\nif(splitToProcessFrames.length > 1){\r\n\tfor (var frmIndex=0;frmIndex<splitToProcessFrames.length-1;frmIndex++)\r\n\t{\r\n\t\tvar frameName = splitToProcessFrames[frmIndex].substring(6);\r\n\t\t\r\n\t\tvar nextFrame = finalFrameDoc.getElementsByName(frameName);\r\n\t\t\r\n\t\tif(nextFrame != undefined && nextFrame.length > 0)\r\n\t\t{\r\n\t\t\tfinalFrameDoc = finalFrameDoc.getElementsByName(frameName)[0].contentDocument;\r\n\t\t}\r\n\t}\r\n}\r\n\r\nif(finalFrameDoc.getElementById(elementIdOrName) !== undefined \r\n&& finalFrameDoc.getElementById(elementIdOrName) !== null)\r\n{\r\n\t" + (setFocus ? "finalFrameDoc.getElementById(elementIdOrName).focus();" : string.Empty) + "\r\n\tfinalFrameDoc.getElementById(elementIdOrName).value = val;\r\n    " + (keyboardInput ? "finalFrameDoc.getElementById(elementIdOrName).dispatchEvent(new KeyboardEvent('keydown', { key: 'm', bubbles: true }));\r\n                            finalFrameDoc.getElementById(elementIdOrName).dispatchEvent(new KeyboardEvent('keypress', { key: 'm', bubbles: true }));\r\n                            finalFrameDoc.getElementById(elementIdOrName).dispatchEvent(new KeyboardEvent('keyup', { key: 'm', bubbles: true }));\r\n\r\n                            finalFrameDoc.getElementById(elementIdOrName).dispatchEvent(new Event('input', { bubbles: true }));\r\n                            finalFrameDoc.getElementById(elementIdOrName).dispatchEvent(new Event('change', { bubbles: true }));" : string.Empty) + "\r\n}\r\nelse if(finalFrameDoc.getElementsByName(elementIdOrName) !== undefined \r\n&& finalFrameDoc.getElementsByName(elementIdOrName) !== null \r\n&& finalFrameDoc.getElementsByName(elementIdOrName).length > 0)\r\n{\r\n\t" + (setFocus ? "finalFrameDoc.getElementsByName(elementIdOrName)[0].focus();" : string.Empty) + "\r\n\tfinalFrameDoc.getElementsByName(elementIdOrName)[0].value = val;\r\n    " + (keyboardInput ? "finalFrameDoc.getElementsByName(elementIdOrName)[0].dispatchEvent(new KeyboardEvent('keydown', { key: 'm', bubbles: true }));\r\n                            finalFrameDoc.getElementsByName(elementIdOrName)[0].dispatchEvent(new KeyboardEvent('keypress', { key: 'm', bubbles: true }));\r\n                            finalFrameDoc.getElementsByName(elementIdOrName)[0].dispatchEvent(new KeyboardEvent('keyup', { key: 'm', bubbles: true }));\r\n\r\n                            finalFrameDoc.getElementsByName(elementIdOrName)[0].dispatchEvent(new Event('input', { bubbles: true }));\r\n                            finalFrameDoc.getElementsByName(elementIdOrName)[0].dispatchEvent(new Event('change', { bubbles: true }));" : string.Empty) + "\r\n}";
            this.chromiumBrowser.GetMainFrame().EvaluateScriptAsync(script).ContinueWith(x =>
            {
                var response = x.Result;
            });
        }

        /// <summary>
        /// Backslashes are doubled first so the backslashes added for quotes and line breaks are
        /// not doubled again. For example, C:\tmp becomes C:\\tmp and it's becomes it\'s. Null or
        /// empty input gives "", so a null value writes an empty string to the field.
        /// </summary>
        private static string EscapeScriptString(string value)
        {
            if (string.IsNullOrEmpty(value)) { return string.Empty; }
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        /// <summary>
        /// Removes the browser from its parent's Controls before disposing it; any exception is
        /// caught, and a call on an already disposed browser does nothing.
        /// </summary>
        public void Dispose() {
            if (!chromiumBrowser.IsDisposed)
            {
                try
                {
                    chromiumBrowser.Parent.Controls.Remove(chromiumBrowser);
                    chromiumBrowser.Dispose();
                }
                catch (Exception ex)
                {

                }
            }
        }


        /// <summary>
        /// Executes without returning a result; exceptions thrown by the call are caught and
        /// discarded.
        /// </summary>
        public void RunScripts(string command)
        {
            try
            {
                chromiumBrowser.ExecuteScriptAsync(command);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// The continuation is scheduled on the caller's synchronization context. It stores Result,
        /// the string "null" for a null result, or the error message on failure. The value is read
        /// after the call is issued: null gives 0, and a value Convert.ToInt32 cannot parse, e.g.
        /// "null", throws and is caught, also giving 0.
        /// </summary>
        public int RunScriptsAndGetInteger(string command)
        {
            try
            {
                object result = null;

                chromiumBrowser.EvaluateScriptAsync(command).ContinueWith(t =>
                {
                    if (!t.IsFaulted)
                    {
                        var response = t.Result;
                        result = response.Success ? (response.Result ?? "null") : response.Message;
                    }

                }, TaskScheduler.FromCurrentSynchronizationContext());

                if (result != null)
                {
                    return Convert.ToInt32(result);
                }
                return 0;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// Uses the same continuation scheme as RunScriptsAndGetInteger, but returns text. A null
        /// script result comes back as "null", a failed evaluation as its error message, and an
        /// unset or faulted result as an empty string.
        /// </summary>
        public string RunScriptsAndGetString(string command)
        {
            try
            {
                object result = null;

                chromiumBrowser.EvaluateScriptAsync(command).ContinueWith(t =>
                {
                    if (!t.IsFaulted)
                    {
                        var response = t.Result;
                        result = response.Success ? (response.Result ?? "null") : response.Message;
                    }

                }, TaskScheduler.FromCurrentSynchronizationContext());

                if (result != null)
                {
                    return result.ToString();
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }
    }
}
