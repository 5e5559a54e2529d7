/*
 * Hosts a CefSharp Chromium browser behind ICustomBrowser, so an HTTP connection's destination
 * page is shown in a WinForms control. Initialize must run first, because every other member uses
 * the browser it creates. Initialize also wires the browser's events: the initialization event
 * sets a flag that gates NavigateUrl, and address changes are passed to whoever set OnUrlChanged.
 * A nested request handler decides, from the connection's certificate setting, whether pages with
 * certificate errors may load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using CloudAdminAPI.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Interfaces;
using PlugInHttp.DataObjects;
using PlugInHttp.Interfaces;

namespace PlugInHttp.Controls
{
    internal class CustomChromiumControl : ICustomBrowser
    {
        private ChromiumWebBrowser chromiumBrowser;
        /// <summary>
        /// Becomes true only after Chromium reports the browser ready; until then NavigateUrl does
        /// nothing.
        /// </summary>
        private bool m_Initialized;
        private IWin32Window m_Parent;
        ConnectionParameter m_ConnectionParams;
        CredentialsParameter m_CredParams;
        private bool m_SupressJavaScriptMessages;

        private event UrlChangedEventHandlerDelegate m_OnUrlChanged;
        private event ClientEventHandlerDelegate m_OnDisconnected;
        private List<IConnectionDocument> m_subWindows = new List<IConnectionDocument>();

        /// <summary>
        /// The setter replaces the delegate rather than adding to it, so only the last assigned
        /// handler receives URL changes.
        /// </summary>
        public UrlChangedEventHandlerDelegate OnUrlChanged { get { return m_OnUrlChanged; } set { m_OnUrlChanged = value; } }
        public ClientEventHandlerDelegate OnDisconnected { get { return m_OnDisconnected; } set { m_OnDisconnected = value; } }
        public bool SupressJavaScriptMessages { get { return m_SupressJavaScriptMessages; } set { m_SupressJavaScriptMessages = value; } }

        public Control BrowserControl { get { return chromiumBrowser; } }


        public void Initialize(IWin32Window parent, ConnectionParameter connParams, CredentialsParameter credParams, HttpConnectionProperties httpConnProps)
        {
            m_ConnectionParams = connParams;
            m_CredParams = credParams;
            m_Parent = parent;
            try
            {
                // CEF may be initialized only once per process, so a second control reuses the
                // runtime already started.
                if (!Cef.IsInitialized)
                {
                    Cef.Initialize(new CefSettings());
                }
                // The browser starts loading the connection's destination on its own; the first
                // page does not need NavigateUrl.
                chromiumBrowser = new ChromiumWebBrowser(connParams.ConnectionProperties.Destination, null);
                // The certificate choice is fixed here for this browser's lifetime; changing the
                // connection property later has no effect on it.
                this.chromiumBrowser.RequestHandler = new CertificateRequestHandler(httpConnProps.IgnoreSecurityCertGecko);
                this.chromiumBrowser.Name = "chromiumWebBrowser1";
                this.chromiumBrowser.TabIndex = 0;
                this.chromiumBrowser.AddressChanged += ChromiumBrowser_AddressChanged;
                this.chromiumBrowser.AllowDrop = false;
                this.chromiumBrowser.IsBrowserInitializedChanged += ChromiumBrowser_IsBrowserInitializedChanged;
                this.chromiumBrowser.InitializeLifetimeService();
            }
            catch (Exception e)
            {
                // Failures are reported to the user against the parent window instead of being
                // rethrown to the caller.
                MessagesAccessor.Messages.AddMessage(parent, CloudAdminAPI.Access.MessageTypes.Error, Properties.Resources.ErrorInitializingChromium, e);
            }
        }

        private void ChromiumBrowser_IsBrowserInitializedChanged(object sender, IsBrowserInitializedChangedEventArgs e)
        {
            // Copies the reported state, so the flag follows both transitions rather than only
            // being set once.
            m_Initialized = e.IsBrowserInitialized;
        }

        private void ChromiumBrowser_AddressChanged(object sender, AddressChangedEventArgs e)
        {
            if (m_OnUrlChanged != null)
            {
                // Every address Chromium reports is forwarded, including ones reached by redirects
                // or Back and Forward.
                m_OnUrlChanged(e.Address);
            }
        }

        public bool CanGoBack { get { return chromiumBrowser.CanGoBack; } }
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
            // Requests made before the browser is ready are dropped, not queued, so such a URL is
            // never loaded.
            if (!m_Initialized) { return; }

            chromiumBrowser.GetMainFrame().LoadUrl(url);
        }
        public string GetCurrentUrl()
        {
            // Only the main frame's address is returned; navigation inside child frames does not
            // change it.
            return chromiumBrowser.GetMainFrame().Url;
        }

        public List<IConnectionDocument> SubWindows
        {
            get
            {
                // not implemented
                return null;
            }
        }

        public void AuthenticateUsernamePwd(string username, string password)
        {
        }

        /// <summary>A page of a server with an untrusted certificate loads only when the connection ignores certificate warnings.</summary>
        private class CertificateRequestHandler : CefSharp.Handler.RequestHandler
        {
            private readonly bool m_IgnoreCertificateErrors;

            public CertificateRequestHandler(bool ignoreCertificateErrors)
            {
                m_IgnoreCertificateErrors = ignoreCertificateErrors;
            }

            public override bool OnCertificateError(IWebBrowser chromiumWebBrowser, string requestUrl, IRequestCallback callback)
            {
                // Returning false leaves the error to Chromium, which then refuses the page.
                if (!m_IgnoreCertificateErrors)
                {
                    return false;
                }
                // Continue(true) lets the request proceed despite the certificate; returning true
                // tells Chromium the callback has handled it.
                callback.Continue(true);
                return true;
            }
        }
    }
}
