/*
 * Wraps a Gecko web browser behind the plugin's browser interfaces and drives it for one
 * connection. The first Initialize overload sets it up for a saved connection: form-based
 * auto-login, a kiosk URL filter, certificate overrides, and popups reopened as new connection
 * documents. The second overload sets it up for a plain URL or Guacamole view. After each page
 * load, DocumentCompleted raises the URL callback and, for form-based auth, fills the configured
 * fields once, either at once or after a one-shot timer, then clicks buttons or submits the first
 * form. Field ids may carry "Frame:name;" prefixes, which GetActiveElement builds and InvokeClick
 * and SetHtmlElementValue resolve. Every member except the Guacamole setters and
 * IgnoreCertificateWarning uses geckoWebBrowser, so one Initialize overload must run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Gecko;
using Gecko.DOM;
using PlugInHttp.Helper;
using PlugInHttp.Controls;
using PlugInHttp.DataObjects;
using PlugInHttp.Interfaces;
using PlugInHttpGecko.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using System.Linq;
using System.Runtime.InteropServices;


namespace PlugInHttpGecko.Controls
{
    public class CustomGeckoControl : ICustomBrowser, ICustomBrowserExtension, IDisposable, ICustomBrowserFieldAccess, ICustomBrowserScriptAccess, ICustomBrowserGuacamole
    {

        /// <summary>
        /// Holds every popup document opened through geckoWebBrowser_CreateWindow, in opening
        /// order; SubWindows hands out this same list, and nothing here removes entries.
        /// </summary>
        private readonly List<IConnectionDocument> m_subWindows = new List<IConnectionDocument>();

        public bool IgnoreCertificateWarning { get; set; }

        /// <summary>
        /// Set only through the write-only Guacamole properties below; when true, NavigateUrl
        /// replaces whatever it loaded with m_GuacamoleString.
        /// </summary>
        private bool m_GuacamoleSession;
        private string m_GuacamoleString = string.Empty;
        /// <summary>
        /// When true, geckoWebBrowser_Navigated raises OnDisconnected once the URL contains
        /// "logout" or "error".
        /// </summary>
        private bool m_GuacamoleCloseOnError;
        /// <summary>
        /// Exposed through the OnUrlChanged and OnDisconnected properties, so assigning through a
        /// property replaces any handler instead of adding one.
        /// </summary>
        private event UrlChangedEventHandlerDelegate m_OnUrlChanged;
        private event ClientEventHandlerDelegate m_OnDisconnected;
        private GeckoWebBrowser geckoWebBrowser;
        private ConnectionParameter m_ConnectionParams;
        private CredentialsParameter m_CredParams;
        private HttpConnectionProperties m_HttpConnectionProps;
        /// <summary>
        /// Created at most once per instance, on the first delayed fill; the null check keeps later
        /// page loads from starting a second timer.
        /// </summary>
        private Timer fillFieldsTimer;
        /// <summary>
        /// Keeps the automatic form fill to a single run per instance; later page loads skip the
        /// fill once it is true.
        /// </summary>
        private bool FormBasedAuthDone;

        public UrlChangedEventHandlerDelegate OnUrlChanged
        {
            get => m_OnUrlChanged;

            set => m_OnUrlChanged = value;
        }

        public ClientEventHandlerDelegate OnDisconnected
        {
            get => m_OnDisconnected;
            set => m_OnDisconnected = value;
        }

        /// <summary>
        /// Stores the three parameter objects first because the handlers attached below read them
        /// on later events. Any failure is reported through MessagesAccessor and returns false, so
        /// the caller can fall back to another plugin instead of crashing.
        /// </summary>
        public bool Initialize(IWin32Window parent, ConnectionParameter connParams, CredentialsParameter credParams, HttpConnectionProperties httpConnProps)
        {
            try
            {
                m_ConnectionParams = connParams;
                m_HttpConnectionProps = httpConnProps;
                m_CredParams = credParams;

                // Initialize Geckofx
                GeckoFxHelper.Start();

                // Create the Gecko web browser
                geckoWebBrowser = new GeckoWebBrowser()
                {
                    Name = "geckoWebBrowser1",
                    TabIndex = 0,
                    UseHttpActivityObserver = false,
                    AllowDrop = false,
                };

                // Closing the page's window is reported to the owner as a disconnect through
                // browser_WindowClosed.
                geckoWebBrowser.WindowClosed += browser_WindowClosed;

                // When a Web site is loaded, try to check if it is a site we can log on automatically
                geckoWebBrowser.DocumentCompleted += geckoWebBrowser_DocumentCompleted;
                geckoWebBrowser.CreateWindow += geckoWebBrowser_CreateWindow;

                // Ignore Certificate Warning if needed
                if (httpConnProps.IgnoreSecurityCertGecko)
                {
                    // Subscribed only when the connection asks to ignore certificate problems;
                    // otherwise NSS errors are left to Gecko.
                    geckoWebBrowser.NSSError += geckoWebBrowser_NSSError;
                }

                // Navigate to a URL (display a start page)
                geckoWebBrowser.Navigate("about:blank");

                // Kiosk Mode in Gecko => Cancel any url outside the destination
                if (httpConnProps.KioskMode)
                {
                    geckoWebBrowser.NoDefaultContextMenu = true;

                    geckoWebBrowser.Navigating += (s, e) =>
                    {
                        var url = connParams.ConnectionProperties.Url;
                        if (string.IsNullOrEmpty(url))
                        {
                            url = connParams.ConnectionProperties.Destination;
                        }

                        // Allow internal help links
                        if (m_ConnectionParams.BaseItem.ItemId != ConnectionManager.ID_FOR_INTERNAL_HELPLINKS)
                        {
                            // Only the item with the internal help-link id is exempt from the
                            // prefix check.
                            if (!e.Uri.ToString().StartsWith(url, StringComparison.OrdinalIgnoreCase))
                            {
                                e.Cancel = true;
                            }
                        }
                    };
                }
            }
            catch (Exception e)
            {
                // When something bad happened, we have to leave the other plugins do their work
                MessagesAccessor.Messages.AddMessage(parent, MessageTypes.Error, Properties.Resources.ErrorInitializingGeckoFX, e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lighter setup used without connection parameters. m_HttpConnectionProps stays unset, so
        /// DocumentCompleted, WindowClosed and CreateWindow are deliberately not hooked. The
        /// certificate bypass depends on IgnoreCertificateWarning, which must be set before this
        /// call.
        /// </summary>
        public bool Initialize(IWin32Window parent, string connectionURL)
        {
            try
            {
                // Initialize Geckofx
                GeckoFxHelper.Start();

                // Create the Gecko web browser
                geckoWebBrowser = new GeckoWebBrowser()
                {
                    Dock = DockStyle.Fill,
                };

                // Navigated feeds both the public Navigated event and the Guacamole close-on-error
                // check.
                geckoWebBrowser.Navigated += geckoWebBrowser_Navigated;

                // Ignore Certificate Warning if needed
                if (IgnoreCertificateWarning)
                {
                    geckoWebBrowser.NSSError += geckoWebBrowser_NSSError;
                }
            }
            catch (Exception e)
            {
                // When something bad happened, we have to leave the othe plugins do their work
                MessagesAccessor.Messages.AddMessage(parent, MessageTypes.Error, Properties.Resources.ErrorInitializingGeckoFX, e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clicks the element named by id, peeling one "Frame:name;" level per recursion. For
        /// example, "Frame:main;btnLogin" gives fName "main" and recurses into that frame with
        /// "btnLogin". A prefixed id must contain ';', otherwise the Substring length goes negative
        /// and throws. If no frame matches, the full id is looked up in the current document. Only
        /// input elements are clicked; a missing id or any other element type does nothing.
        /// </summary>
        private void InvokeClick(GeckoDocument doc, string id)
        {
            // Handle ids with frame: prefix
            if (id.ToLower().StartsWith("frame:"))
            {
                // The 6 skips the six characters of "frame:"; the prefix test is case-insensitive,
                // so "Frame:" and "FRAME:" work alike.
                var fName = id.Substring(6, id.IndexOf(';') - 6);
                foreach (var element in doc.GetElementsByTagName("frame"))
                {
                    var f = (GeckoFrameElement)element;
                    if (f.Name == fName)
                    {
                        InvokeClick(f.ContentDocument, id.Substring(id.IndexOf(';') + 1));
                        return;
                    }
                }
            }

            var inputElement = ((GeckoDomDocument)doc).GetElementById(id) as GeckoInputElement;
            inputElement?.Click();
        }

        /// <summary>
        /// Runs after every completed document load. It first reports the URL, then decides whether
        /// to auto-fill. Arguments must be non-null, because FillFields iterates them without
        /// checking.
        /// </summary>
        private void geckoWebBrowser_DocumentCompleted(object sender, Gecko.Events.GeckoDocumentCompletedEventArgs e)
        {
            m_OnUrlChanged?.Invoke(e.Uri.ToString());

            if (m_HttpConnectionProps.AuthType == HttpAuthTypes.FormBased && !FormBasedAuthDone && m_HttpConnectionProps.Arguments != null)
            {
                // A positive delay defers the fill; for example, DelayInSec 3 gives an Interval of
                // 3000 ms. FormBasedAuthDone is set before the timer starts, so loads that
                // complete during the wait do not schedule another fill.
                if (m_HttpConnectionProps.DelayInSec > 0)
                {
                    if (fillFieldsTimer == null)
                    {
                        FormBasedAuthDone = true;
                        fillFieldsTimer = new Timer
                        {
                            Interval = m_HttpConnectionProps.DelayInSec * 1000
                        };
                        fillFieldsTimer.Tick += FillFieldsTimer_Tick;
                        fillFieldsTimer.Start();
                    }
                }
                else
                {
                    // Without a delay the fill happens on this same load, and FillFields itself
                    // sets FormBasedAuthDone at its end.
                    FillFields();
                }
            }
        }

        /// <summary>
        /// Makes the Windows Forms timer one-shot by stopping it before filling. The tick arrives
        /// on the UI thread, so touching the DOM here is allowed.
        /// </summary>
        private void FillFieldsTimer_Tick(object sender, EventArgs e)
        {
            fillFieldsTimer.Stop();
            FillFields();
        }

        /// <summary>
        /// First pass writes every Input and Select row; its content is expanded through
        /// VariableParser with the item id and credentials, so credential placeholders resolve
        /// here. Then AutoSubmit clicks every Button row in list order; otherwise AutoSubmitPage
        /// submits the first form. Public callers must ensure Arguments is not null.
        /// </summary>
        public void FillFields()
        {
            foreach (var row in m_HttpConnectionProps.Arguments)
            {
                if (row.FieldType == HtmlRowType.Input || row.FieldType == HtmlRowType.Select)
                {
                    SetHtmlElementValue(row.FieldId, VariableParser.ParseArgs(row.FieldContent, m_ConnectionParams.BaseItem.ItemId, m_CredParams), row.EmulateSetFocus, row.EmulateKeyboardInput);
                }
            }

            if (m_HttpConnectionProps.AutoSubmit)
            {
                foreach (var row in m_HttpConnectionProps.Arguments)
                {
                    // Invoke button
                    if (row.FieldType == HtmlRowType.Button && row.FieldType == HtmlRowType.Button)
                    {
                        InvokeClick(geckoWebBrowser.Document, row.FieldId);
                    }

                }
            }
            else
            {
                if (m_HttpConnectionProps.AutoSubmitPage)
                {
                    SubmitPage();
                }
            }

            FormBasedAuthDone = true;
        }

        /// <summary>
        /// When GeckoFxHelper reports Gecko as no longer initialized, the close is dropped and no
        /// disconnect is raised.
        /// </summary>
        private void browser_WindowClosed(object sender, EventArgs e)
        {
            if (!GeckoFxHelper.GeckoInitialized)
            {
                return;
            }

            m_OnDisconnected?.Invoke();
        }

        /// <summary>
        /// Intercepts a popup request and reopens it as a separate HTTP connection document that
        /// shows the popup URL in Gecko. It copies the parent's display text and a clone of its
        /// display settings. The popup is tagged NewWindowOnly and given a ParentConnId. If
        /// e.WebBrowser is null, it returns without cancelling, so Gecko keeps its default
        /// handling.
        /// </summary>
        private void geckoWebBrowser_CreateWindow(object sender, GeckoCreateWindowEventArgs e)
        {
            ConnectionParameter cp = new ConnectionParameter();

            BaseItem baseItem = new BaseItem()
            {
                Text = m_ConnectionParams.BaseItem.Text,
            };

            ConnectionProperties connectionProps = new ConnectionProperties()
            {
                Protocol = ConnectionProtocols.HTTP,
            };

            if (e.WebBrowser != null)
            {
                connectionProps.Destination = e.WebBrowser.Url.ToString();
            }
            else
            {
                return;
            }

            HttpConnectionProperties httpConnectionProps = new HttpConnectionProperties()
            {
                UseStandardBrowser = false,
                BrowserType = BrowserTypes.GeckoFX,
                Url = connectionProps.Destination
            };

            // cp was just constructed, so this only creates the dictionary when the constructor
            // left it null.
            if (cp.SpecialParameters == null)
            {
                cp.SpecialParameters = new Dictionary<string, object>();
            }
            cp.SpecialParameters.Add("NewWindowOnly", true);

            // Defaults to this connection's id. If this window is itself a popup that carries a
            // ParentConnId, that id is reused, so chained popups all point to the first
            // connection. A value that fails to parse, or parses to Guid.Empty, leaves the
            // default.
            var parentConnId = m_ConnectionParams.BaseItem.ItemId;
            if (m_ConnectionParams.SpecialParameters != null && m_ConnectionParams.SpecialParameters.ContainsKey("NewWindowOnly") && m_ConnectionParams.SpecialParameters.ContainsKey("ParentConnId"))
            {
                try
                {
                    var foundGuid = new Guid(m_ConnectionParams.SpecialParameters["ParentConnId"].ToString());
                    if (!foundGuid.Equals(Guid.Empty))
                    {
                        parentConnId = foundGuid;
                    }
                }
                catch (Exception) { }
            }

            // Updates the key if present, otherwise adds it, so the entry ends up set exactly once
            // either way.
            if (cp.SpecialParameters.ContainsKey("ParentConnId"))
            {
                cp.SpecialParameters["ParentConnId"] = parentConnId;
            }
            else
            {
                cp.SpecialParameters.Add("ParentConnId", parentConnId);
            }

            // Cloned so the popup gets its own display settings object; ConnPlace is then taken
            // from that copy.
            DisplayProperties displayProps = (DisplayProperties)m_ConnectionParams.DisplayProperties.Clone();

            cp.BaseItem = baseItem;
            cp.ConnectionProperties = connectionProps;
            cp.DisplayProperties = displayProps;
            cp.ConnPlace = displayProps.ConnectionPlace;

            // Properties receives the same instances that were assigned to the typed members
            // above, so changes through either path are visible in both.
            if (cp.Properties == null)
            {
                cp.Properties = new List<object>();
            }
            cp.Properties.Add(baseItem);
            cp.Properties.Add(connectionProps);
            cp.Properties.Add(httpConnectionProps);
            cp.Properties.Add(displayProps);

            IConnectionDocument connDoc = null;

            // Connect returns the new document through the ref argument. Its ClientControl is then
            // cast to HttpClientControl, connected with the same parameters, and given the
            // destination as its current URL.
            ConnectionManagerAccessor.ConnectionManager.Connect(cp, ref connDoc);

            ((HttpClientControl)connDoc.ClientControl).Connect(cp, null);
            ((HttpClientControl)connDoc.ClientControl).CurrentUrl = connectionProps.Destination;

            // Cancelling stops Gecko from opening its own window, so the popup exists only as the
            // managed document recorded in m_subWindows.
            e.Cancel = true;
            m_subWindows.Add(connDoc);
        }

        /// <summary>
        /// Handles only NSS errors whose message contains "certificate", case-insensitively. It
        /// records an override for untrusted, mismatched and expired certificates for that URI,
        /// marks the error handled, and reloads the same address so the page loads with the
        /// override. Other NSS errors stay unhandled.
        /// </summary>
        private void geckoWebBrowser_NSSError(object sender, Gecko.Events.GeckoNSSErrorEventArgs e)
        {
            if (e.Message.ToLower().Contains("certificate"))
            {
                var certService = CertOverrideService.GetService();
                certService.RememberValidityOverride(e.Uri, e.Certificate, CertOverride.Untrusted | CertOverride.Mismatch | CertOverride.Time, false);

                e.Handled = true;

                geckoWebBrowser.Navigate(e.Uri.AbsoluteUri);
            }
        }

        /// <summary>
        /// The three Guacamole properties are write-only; their values are read only inside this
        /// class.
        /// </summary>
        public bool GuacamoleSession
        {
            set => m_GuacamoleSession = value;
        }

        public string GuacamoleString
        {
            set => m_GuacamoleString = value;
        }

        public bool GuacamoleCloseOnError
        {
            set => m_GuacamoleCloseOnError = value;
        }

        /// <summary>
        /// Forwards each navigation to the public Navigated event with Gecko's own arguments. In
        /// close-on-error mode, a URL containing "logout" or "error" (case-sensitive; for example
        /// ".../#/logout") raises OnDisconnected. The raise is marshalled through the browser
        /// control's Invoke onto its UI thread.
        /// </summary>
        private void geckoWebBrowser_Navigated(object sender, GeckoNavigatedEventArgs e)
        {
            Navigated?.Invoke(sender, e);

            // Exit the session when close on error: the "Disconnected" from the server
            if (m_GuacamoleCloseOnError)
            {
                if (GetCurrentUrl().Contains("logout") || GetCurrentUrl().Contains("error"))
                {
                    geckoWebBrowser.Invoke(new Action(() =>
                    {
                        OnDisconnected.Invoke();
                    }));
                }
            }
        }

        public void NavigateUrl(string url)
        {
            if (url.StartsWith("file:"))
            {
                url = url.Replace("%3F", "?");
            }

            geckoWebBrowser.Navigate(url);

            // In a Guacamole session the requested URL is navigated first and then replaced by the
            // stored HTML through LoadHtml.
            if (m_GuacamoleSession)
            {
                NavigateToString(m_GuacamoleString);
                return;
            }
        }

        public void NavigateToString(string html)
        {
            geckoWebBrowser.LoadHtml(html);
        }

        public string GetCurrentUrl()
        {
            return geckoWebBrowser.Url.ToString();
        }

        public event EventHandler Navigated;

        public bool CanGoBack => geckoWebBrowser.CanGoBack;

        public void GoBack()
        {
            geckoWebBrowser.GoBack();
        }

        public bool CanGoForward => geckoWebBrowser.CanGoForward;

        public void GoForward()
        {
            geckoWebBrowser.GoForward();
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers see popups as they are added.
        /// </summary>
        public List<IConnectionDocument> SubWindows => m_subWindows;

        /// <summary>
        /// Submits only document.forms[0]; script errors are swallowed by RunScripts, so a page
        /// without forms does nothing.
        /// </summary>
        public void SubmitPage()
        {
            RunScripts("document.forms[0].submit();");
        }

        /// <summary>
        /// Passes the credentials to the shared prompt service held by GeckoFxHelper; this call
        /// does not navigate or submit anything.
        /// </summary>
        public void AuthenticateUsernamePwd(string username, string password)
        {
            GeckoFxHelper.ThePromptService.SetUserAndPassword(username, password);
        }

        /// <summary>
        /// Describes the focused element as an HtmlRowData for the argument editor. The
        /// "Frame:name;" prefix it builds is the format InvokeClick and SetHtmlElementValue read
        /// back. Any exception, such as having no document or no focused element, is caught and
        /// returns whatever was filled so far, possibly an empty row.
        /// </summary>
        public HtmlRowData GetActiveElement()
        {
            HtmlRowData rowData = new HtmlRowData();

            try
            {
                // Get a possible full frame name (Prefix & Zoom => Frame:Prefix;FormName;InputName)
                string prefix = string.Empty;

                // Get the focused element, it can be a frame element and we have to dig down
                var activeElement = (geckoWebBrowser.Document as GeckoDomDocument)?.ActiveElement;
                // Tag matching uses Contains, so both frame and iframe elements are descended. For
                // example, nested frames "top" and "login" with a focused "user" field give
                // "Frame:top;Frame:login;user".
                while (activeElement.TagName.ToLower().Contains("frame"))
                {
                    var frame = (GeckoFrameElement)activeElement;
                    prefix = prefix + "Frame:" + frame.Name + ";";
                    activeElement = frame.ContentWindow.Document.ActiveElement;
                }

                // Prefer the Id
                if (!string.IsNullOrEmpty(activeElement.Id))
                {
                    rowData.FieldId = prefix + activeElement.Id;
                }
                // Sometimes we have to take the Name (%name%) attribute
                else
                {
                    rowData.FieldId = prefix + activeElement.GetAttribute("Name");
                }

                // Checkout the tag type
                if (activeElement.TagName.ToLower().Contains("input"))
                {
                    rowData.FieldType = HtmlRowType.Input;
                }
                else if (activeElement.TagName.ToLower().Contains("select"))
                {
                    rowData.FieldType = HtmlRowType.Select;
                    rowData.FieldContent = (activeElement as GeckoSelectElement).Value;
                }
                else
                {
                    rowData.FieldType = HtmlRowType.Button;
                }
            }
            catch (Exception) { }

            return rowData;
        }

        /// <summary>
        /// Writes val into an input or select element, focusing it first when setFocus is set.
        /// Unlike InvokeClick, a prefixed id is resolved only one level deep: everything after the
        /// first ';' is used as the element id inside the frame. Only frame elements are searched,
        /// by name, and every frame with a matching name gets the value. Missing ids and other
        /// element types are silently skipped.
        /// </summary>
        public void SetHtmlElementValue(string id, string val, bool setFocus, bool keyboardInput)
        {
            // Handle ids with frame: prefix
            if (id.ToLower().StartsWith("frame:"))
            {
                // Example: "Frame:login;user" gives fName "login" and looks up id "user" inside
                // that frame.
                var fName = id.Substring(6, id.IndexOf(';') - 6);   // Value between "Frame:" & ";"
                foreach (var element in geckoWebBrowser.Document.GetElementsByTagName("frame"))
                {
                    var f = (GeckoFrameElement)element;
                    if (f.Name == fName)
                    {
                        // Find the Input using the Name like "FormName;InputName"
                        var fieldElement = f.ContentWindow.Document.GetElementById(id.Substring(id.IndexOf(';') + 1));

                        // Set content
                        var input = fieldElement as GeckoInputElement;

                        if (input != null)
                        {
                            if (setFocus)
                            {
                                input.Focus();
                            }
                            input.Value = val;
                        }

                        // Set content
                        else if (fieldElement is GeckoSelectElement)
                        {
                            if (setFocus)
                            {
                                (fieldElement as GeckoSelectElement).Focus();
                            }
                            (fieldElement as GeckoSelectElement).Value = val;
                        }
                    }
                }
            }
            else
            {
                // Find the Input
                var fieldElement = geckoWebBrowser.Document.GetElementById(id);

                // Set content
                var input = fieldElement as GeckoInputElement;

                if (input != null)
                {
                    if (setFocus)
                    {
                        input.Focus();
                    }
                    input.Value = val;
                }
                // Set content
                else if (fieldElement is GeckoSelectElement)
                {
                    if (setFocus)
                    {
                        (fieldElement as GeckoSelectElement).Focus();
                    }
                    (fieldElement as GeckoSelectElement).Value = val;
                }
            }
        }

        /// <summary>
        /// Starts the submit-button search at the document's forms with an empty prefix. It returns
        /// the first id found depth-first, or an empty string.
        /// </summary>
        public string GetSubmitButtonFromDocument()
        {
            return GetSubmitButtonFromHtmlCollection(geckoWebBrowser.Document.Forms, string.Empty);
        }

        /// <summary>
        /// For each element, it checks the element's own id (or tag) for "submit"
        /// case-insensitively, then searches its children through the node overload. An exception
        /// during the child search is shown in a message box, and the loop moves on to the next
        /// element.
        /// </summary>
        public string GetSubmitButtonFromHtmlCollection(GeckoElementCollection coll, string prefix)
        {
            foreach (GeckoHtmlElement el in coll)
            {
                // Check if Frames also
                while (el.TagName.ToLower().Contains("frame"))
                {
                    var frame = (GeckoFrameElement)el;
                    prefix = prefix + "Frame:" + frame.Name + ";";
                    var submitButtonId = GetSubmitButtonFromHtmlCollection(((GeckoDocument)frame.ContentWindow.Document).Forms, prefix);
                    if (!string.IsNullOrEmpty(submitButtonId))
                    {
                        return submitButtonId;
                    }
                }

                if (el.Id != null)
                {
                    // Check if we have a OK/Go/Submit Button
                    if (el.Id.ToLower().Contains("submit") || el.TagName.ToLower().Contains("submit"))
                    {
                        return el.Id;
                    }
                }

                try
                {
                    if (el.HasChildNodes && el.ChildNodes != null)
                    {
                        var submitButtonId = GetSubmitButtonFromHtmlCollection(el.ChildNodes, prefix);
                        if (!string.IsNullOrEmpty(submitButtonId))
                        {
                            return submitButtonId;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Only input elements are candidates here; other nodes are just descended. The first match
        /// in document order ends the whole search.
        /// </summary>
        public string GetSubmitButtonFromHtmlCollection(GeckoNodeCollection coll, string prefix)
        {
            foreach (GeckoNode node in coll)
            {
                if (node.NodeName != null)
                {
                    GeckoInputElement input = node as GeckoInputElement;
                    if (input != null)
                    {
                        if (input.Id.ToLower().Contains("submit") || input.TagName.ToLower().Contains("submit"))
                        {
                            return input.Id;
                        }
                    }
                }

                if (node.HasChildNodes && node.ChildNodes != null)
                {
                    var submitButtonId = GetSubmitButtonFromHtmlCollection(node.ChildNodes, prefix);
                    if (!string.IsNullOrEmpty(submitButtonId))
                    {
                        return submitButtonId;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Collects the ids of input fields that look like login fields, searching all forms
        /// depth-first. It returns an empty list when nothing matches.
        /// </summary>
        public List<string> GetUsernamePwdFieldsFromDocument()
        {
            List<string> myFields = new List<string>();
            GetUsernamePwdFieldsFromHtmlCollection(ref myFields, geckoWebBrowser.Document.Forms, string.Empty);
            return myFields;
        }

        public void GetUsernamePwdFieldsFromHtmlCollection(ref List<string> myFields, GeckoElementCollection coll, string prefix)
        {
            foreach (GeckoHtmlElement el in coll)
            {
                // Check if Frames also
                while (el.TagName.ToLower().Contains("frame"))
                {
                    var frame = (GeckoFrameElement)el;
                    prefix = prefix + "Frame:" + frame.Name + ";";
                    GetUsernamePwdFieldsFromHtmlCollection(ref myFields, ((GeckoDocument)frame.ContentWindow.Document).Forms, prefix);
                }

                if (el.Id != null)
                {
                    // The element id is lower-cased before Contains, so only lowercase entries in
                    // MatchingIds can match. The break adds an element at most once, even when
                    // several entries match it; for example, "user" and "name" both match
                    // "UserName", yet it is listed once.
                    foreach (var sId in HtmlRowHelper.MatchingIds)
                    {
                        if (el.Id.ToLower().Contains(sId) && el.TagName.ToLower().Contains("input"))
                        {
                            myFields.Add(el.Id);
                            break;
                        }
                    }
                }

                try
                {
                    if (el.HasChildNodes && el.ChildNodes != null)
                    {
                        GetUsernamePwdFieldsFromHtmlCollection(ref myFields, el.ChildNodes, prefix);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// The node-level walk adds any input whose id contains a matching entry, then recurses
        /// into every node's children, so fields nested anywhere inside a form are found.
        /// </summary>
        public void GetUsernamePwdFieldsFromHtmlCollection(ref List<string> myFields, GeckoNodeCollection coll, string prefix)
        {
            foreach (GeckoNode node in coll)
            {
                if (node.NodeName != null)
                {
                    GeckoInputElement input = node as GeckoInputElement;
                    if (input != null)
                    {
                        foreach (var sId in HtmlRowHelper.MatchingIds)
                        {
                            if (input.Id.ToLower().Contains(sId))
                            {
                                myFields.Add(input.Id);
                                break;
                            }
                        }
                    }
                }

                if (node.HasChildNodes && node.ChildNodes != null)
                {
                    GetUsernamePwdFieldsFromHtmlCollection(ref myFields, node.ChildNodes, prefix);
                }
            }
        }

        /// <summary>
        /// Evaluates the script in a JS context bound to the page's DOM window; the using block
        /// releases the context even when evaluation throws. JavaScript errors are swallowed. Other
        /// exceptions are rethrown with their original stack. With no window the call does nothing.
        /// </summary>
        public void RunScripts(string command)
        {
            try
            {
                if (geckoWebBrowser.Window != null)
                {
                    using (var context = new AutoJSContext(geckoWebBrowser.Window.DomWindow))
                    {
                        context.EvaluateScript(command);
                    }
                }
            }
            catch (GeckoJavaScriptException e)
            {
                // Swallow errors
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the script result only when it is a JS string. Any other result type, a
        /// JavaScript error, or a missing window gives an empty string, so an empty script result
        /// cannot be told apart from these cases.
        /// </summary>
        public string RunScriptsAndGetString(string command)
        {
            try
            {
                if (geckoWebBrowser.Window != null)
                {
                    using (var context = new AutoJSContext(geckoWebBrowser.Window.DomWindow))
                    {
                        JsVal value = context.EvaluateScript(command);
                        if (value.IsString)
                        {
                            return value.ToString();
                        }
                    }
                }
            }

            catch (GeckoJavaScriptException e)
            {
                // Swallow errors
                return string.Empty;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the result only when the JS value is integer-typed; for example, "1+1" gives 2,
        /// while a string such as "7" gives 0. A JavaScript error or a missing window also gives 0.
        /// </summary>
        public int RunScriptsAndGetInteger(string command)
        {
            try
            {
                if (geckoWebBrowser.Window != null)
                {
                    using (var context = new AutoJSContext(geckoWebBrowser.Window.DomWindow))
                    {
                        JsVal value = context.EvaluateScript(command);
                        if (value.IsInt)
                        {
                            return value.I32;
                        }
                    }
                }
            }
            catch (GeckoJavaScriptException e)
            {
                // Swallow errors
                return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return 0;
        }

        /// <summary>
        /// Backed by m_SupressJavaScriptMessages, which is declared at the end of the class.
        /// </summary>
        public bool SupressJavaScriptMessages
        {
            get { return m_SupressJavaScriptMessages; }
            set { m_SupressJavaScriptMessages = value; }
        }

        /// <summary>
        /// Requires that Initialize created the browser. The IsDisposed check lets Dispose run more
        /// than once without disposing the control twice.
        /// </summary>
        public void Dispose()
        {
            if (!geckoWebBrowser.IsDisposed)
            {
                geckoWebBrowser.Dispose();
            }
        }

        /// <summary>
        /// The Gecko control to host in a form; it is null until one of the Initialize overloads
        /// has created it.
        /// </summary>
        public Control BrowserControl => geckoWebBrowser;

        private bool m_SupressJavaScriptMessages;
    }
}
