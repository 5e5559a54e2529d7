/*
 * Wraps a GeckoFx browser behind ICustomBrowser. Initialize starts the Gecko runtime through
 * GeckoFxHelper, creates the browser, hooks its events and loads a blank page. Each finished
 * document reports its address to OnUrlChanged, and a closed window calls OnDisconnected. When a
 * page opens a new window, the request is cancelled and replaced by a new HTTP connection from the
 * connection manager, which is kept in SubWindows. Certificate errors are overridden only when the
 * connection's properties ask for it, and AuthenticateUsernamePwd passes credentials to Gecko's
 * prompt service.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Interfaces;
using Gecko;
using Gecko.Events;
using PlugInHttp.DataObjects;
using PlugInHttp.Helper;
using PlugInHttp.Interfaces;

namespace PlugInHttp.Controls
{
    internal class CustomGeckoControl : ICustomBrowser
    {
        private GeckoWebBrowser geckoWebBrowser;
        /// <summary>
        /// Stored by Initialize. The new-window handler takes its item text, display properties and
        /// parent id from it.
        /// </summary>
        ConnectionParameter m_ConnectionParams;
        private bool m_SupressJavaScriptMessages;

        private event UrlChangedEventHandlerDelegate m_OnUrlChanged;
        private event ClientEventHandlerDelegate m_OnDisconnected;
        private List<IConnectionDocument> m_subWindows = new List<IConnectionDocument>();

        public UrlChangedEventHandlerDelegate OnUrlChanged { get { return m_OnUrlChanged; } set { m_OnUrlChanged = value; } }
        public ClientEventHandlerDelegate OnDisconnected { get { return m_OnDisconnected; } set { m_OnDisconnected = value; } }
        public bool SupressJavaScriptMessages { get { return m_SupressJavaScriptMessages; } set { m_SupressJavaScriptMessages = value; } }

        public Control BrowserControl { get { return geckoWebBrowser; } }


        public void Initialize(IWin32Window parent, ConnectionParameter connParams, CredentialsParameter credParams, HttpConnectionProperties httpConnProps)
        {
            try
            {
                m_ConnectionParams = connParams;

                // This must run before the browser is created, because the browser needs the Gecko
                // runtime.
                GeckoFxHelper.Start();

                geckoWebBrowser = new GeckoWebBrowser();
                this.geckoWebBrowser.Name = "geckoWebBrowser1";
                this.geckoWebBrowser.TabIndex = 0;
                this.geckoWebBrowser.UseHttpActivityObserver = false;

                this.geckoWebBrowser.WindowClosed += browser_WindowClosed;
                this.geckoWebBrowser.DocumentCompleted += geckoWebBrowser_DocumentCompleted;
                this.geckoWebBrowser.AllowDrop = false;
                this.geckoWebBrowser.CreateWindow += geckoWebBrowser_CreateWindow;
                // The NSS error handler is attached only when the ignore flag is set; otherwise
                // certificate errors are left to Gecko.
                if (httpConnProps.IgnoreSecurityCertGecko)
                {
                    this.geckoWebBrowser.NSSError += geckoWebBrowser_NSSError;
                }
                // Only a blank page is loaded here; the connection's destination is not.
                this.geckoWebBrowser.Navigate("about:blank");
            }
            catch (System.Exception e)
            {
                MessagesAccessor.Messages.AddMessage(parent, CloudAdminAPI.Access.MessageTypes.Error, Properties.Resources.ErrorInitializingGeckoFX, e);
            }
        }

        private void geckoWebBrowser_DocumentCompleted(object sender, GeckoDocumentCompletedEventArgs e)
        {
            if (m_OnUrlChanged != null)
            {
                // Fires once per finished document, not on every address change as in the Chromium
                // wrapper.
                m_OnUrlChanged(e.Uri.ToString());
            }
        }

        void browser_WindowClosed(object sender, EventArgs e)
        {
            if (m_OnDisconnected != null)
            {
                m_OnDisconnected();
            }
        }

        /// <summary>
        /// Turns a window that a page tries to open into a connection of its own.
        /// </summary>
        void geckoWebBrowser_CreateWindow(object sender, GeckoCreateWindowEventArgs e)
        {
            ConnectionParameter newConnectionParams = new ConnectionParameter();

            // Only the display text is taken from the current item.
            BaseItem baseItem      = new BaseItem();
            baseItem.Text          = m_ConnectionParams.BaseItem.Text;

            ConnectionProperties       connProps = new ConnectionProperties();
            connProps.Protocol       = ConnectionProtocols.HTTP;
            connProps.Destination    = e.Uri;

            HttpConnectionProperties httpConnProps = new HttpConnectionProperties();
            httpConnProps.UseStandardBrowser = false;
            // The sub-window is set to the Firefox browser type rather than the standard browser.
            httpConnProps.BrowserType = BrowserTypes.Firefox;

            if (newConnectionParams.SpecialParameters == null)
            {
                newConnectionParams.SpecialParameters = new Dictionary<string, object>();
            }
            // NewWindowOnly marks the new connection, so windows it opens in turn take the branch
            // below.
            newConnectionParams.SpecialParameters.Add("NewWindowOnly", true);
            Guid parentConnId        = m_ConnectionParams.BaseItem.ItemId;
            // Chains of windows keep the first connection as parent: when this browser is itself a
            // sub-window, its stored ParentConnId replaces its own item id. Example: connection A
            // opens B, and B opens C; C gets A's id, not B's. A stored id that is unreadable or
            // empty falls back to the current item id.
            if (m_ConnectionParams.SpecialParameters != null && m_ConnectionParams.SpecialParameters.ContainsKey("NewWindowOnly"))
            {
                if (m_ConnectionParams.SpecialParameters.ContainsKey("ParentConnId"))
                {
                    try
                    {
                        Guid parentGuid = new Guid(m_ConnectionParams.SpecialParameters["ParentConnId"].ToString());
                        if (!parentGuid.Equals(Guid.Empty))
                        {
                            parentConnId = parentGuid;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // Sets the key or adds it, so an existing key cannot make Add throw.
            if (newConnectionParams.SpecialParameters.ContainsKey("ParentConnId"))
            {
                newConnectionParams.SpecialParameters["ParentConnId"] = parentConnId;
            }
            else
            {
                newConnectionParams.SpecialParameters.Add("ParentConnId", parentConnId);
            }

            // The display settings and connection place are taken from the current connection.
            DisplayProperties linkDisplayProps        = m_ConnectionParams.DisplayProperties.Clone() as DisplayProperties;

            newConnectionParams.BaseItem             = baseItem;
            newConnectionParams.ConnectionProperties = connProps;
            newConnectionParams.DisplayProperties    = linkDisplayProps;
            newConnectionParams.ConnPlace            = linkDisplayProps.ConnectionPlace;

            // The same objects also go into the Properties list; the HTTP properties are added
            // only there.
            if (newConnectionParams.Properties == null) { newConnectionParams.Properties = new List<object>(); }
            newConnectionParams.Properties.Add(baseItem);
            newConnectionParams.Properties.Add(connProps);
            newConnectionParams.Properties.Add(httpConnProps);
            newConnectionParams.Properties.Add(linkDisplayProps);

            IConnectionDocument newDoc = null;
            // The connection manager creates the document, and its client control is then
            // connected directly with no credentials.
            ConnectionManagerAccessor.ConnectionManager.Connect(newConnectionParams, ref newDoc);
            var newPingClient = newDoc.ClientControl as HttpClientControl;
            newPingClient.Connect(newConnectionParams, null);
            // Cancelling stops Gecko from opening a window of its own, since the page now opens in
            // the new connection.
            e.Cancel = true;

            // Every window this browser opens is added here, and none is removed.
            m_subWindows.Add(newDoc);
        }

        private void geckoWebBrowser_NSSError(object sender, GeckoNSSErrorEventArgs e)
        {
            // Only errors whose message contains "Certificate" are overridden: the bad certificate
            // is remembered for that address, the address is loaded again and the error is marked
            // handled. Other NSS errors go through unchanged.
            if (e.Message.Contains("Certificate"))
            {
                var sv = CertOverrideService.GetService();
                sv.RememberRecentBadCert(e.Uri, e.SSLStatus);
                this.geckoWebBrowser.Navigate(e.Uri.AbsoluteUri);
                e.Handled = true;
            }
        }

        public void NavigateUrl(string url)
        {
            geckoWebBrowser.Navigate(url);
        }
        public string GetCurrentUrl()
        {
            return geckoWebBrowser.Url.ToString();
        }
        public bool CanGoBack { get { return geckoWebBrowser.CanGoBack; } }
        public void GoBack()
        {
            geckoWebBrowser.GoBack();
        }
        public bool CanGoForward { get { return geckoWebBrowser.CanGoForward; } }
        public void GoForward()
        {
            geckoWebBrowser.GoForward();
        }

        public List<IConnectionDocument> SubWindows
        {
            get
            {
                return m_subWindows;
            }
        }

        public void AuthenticateUsernamePwd(string username, string password)
        {
            // The credentials go to the static prompt service held by GeckoFxHelper, not to this
            // browser instance.
            GeckoFxHelper.ThePromptService.SetUserAndPassword(username, password);
        }
    }
}
