/*
 * Hosts an embedded Internet Explorer browser for an HTTP connection and exposes it through
 * ICustomBrowser. Navigation calls are forwarded to ieBrowser, and browser events raise the
 * URL-changed and disconnected callbacks. When a page opens a new window, ie_NewWindow2 creates a
 * separate HTTP connection document through the connection manager and connects its client. It
 * then hands that client's IE instance back so the popup loads there, and keeps the document in
 * m_subWindows. Credentials are supplied by building a WebBrowserAuthenticator on ieBrowser.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Interfaces;
using PlugInHttp.Interfaces;
using CloudAdminCommon.Access;
using PlugInHttp.DataObjects;
using SHDocVw;

namespace PlugInHttp.Controls
{
    internal partial class CustomIEControl : ICustomBrowser
    {
        public HttpClientControl.ExtendedWebBrowser ieBrowser;
        public WebBrowserAuthenticator browserAuth;
        ConnectionParameter m_ConnectionParams;
        private bool m_SupressJavaScriptMessages;

        /// <summary>
        /// Both callbacks are stored as private events but exposed through plain delegate
        /// properties, so assigning OnUrlChanged or OnDisconnected replaces any earlier handler
        /// rather than adding one.
        /// </summary>
        private event UrlChangedEventHandlerDelegate m_OnUrlChanged;
        private event ClientEventHandlerDelegate m_OnDisconnected;
        /// <summary>
        /// Grows by one document for each popup opened; nothing in this class removes entries.
        /// </summary>
        private List<IConnectionDocument> m_subWindows = new List<IConnectionDocument>();

        public UrlChangedEventHandlerDelegate OnUrlChanged { get { return m_OnUrlChanged; } set { m_OnUrlChanged = value; } }
        public ClientEventHandlerDelegate OnDisconnected { get { return m_OnDisconnected; } set { m_OnDisconnected = value; } }
        public bool SupressJavaScriptMessages { get { return m_SupressJavaScriptMessages; } set { m_SupressJavaScriptMessages = value; } }

        private void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Reports the address of each completed document to the subscriber; if no handler is
            // set, nothing happens.
            if (m_OnUrlChanged != null)
            {
                m_OnUrlChanged(e.Url.ToString());
            }
        }

        private void browser_WindowClosed(object sender, EventArgs e)
        {
            if (m_OnDisconnected != null)
            {
                m_OnDisconnected();
            }
        }
        /// <summary>
        /// ie_NewWindow2 reads this field on a newly created client's browser to turn on
        /// RegisterAsBrowser and to pass its Application back as the popup target.
        /// </summary>
        public SHDocVw.InternetExplorer ie;
        private void ie_NewWindow2(ref object ppDisp, ref bool Cancel)
        {
            ConnectionParameter newConnectionParams = new ConnectionParameter();

            BaseItem baseItem       = new BaseItem();
            baseItem.Text           = m_ConnectionParams.BaseItem.Text;

            ConnectionProperties       connProps  = new ConnectionProperties();
            connProps.Protocol        = ConnectionProtocols.HTTP;
            connProps.Destination     = "NewIeWindow";

            HttpConnectionProperties httpConnProps = new HttpConnectionProperties();

            httpConnProps.BrowserType = BrowserTypes.IE;
            httpConnProps.UseStandardBrowser = false;

            if (newConnectionParams.SpecialParameters == null)
            {
                newConnectionParams.SpecialParameters = new Dictionary<string, object>();
            }
            // Marks the new connection as popup-only; popups opened later from it check this key
            // to inherit the parent id.
            newConnectionParams.SpecialParameters.Add("NewWindowOnly", true);
            // The parent id defaults to this connection's item id. If this connection is itself a
            // popup with a parseable, non-empty ParentConnId, that id is used instead. Example:
            // root A opens B, so B's parent is A; B then opens C, and C's parent is also A, not B.
            Guid parentConnId        = m_ConnectionParams.BaseItem.ItemId;
            if (m_ConnectionParams.SpecialParameters != null && m_ConnectionParams.SpecialParameters.ContainsKey("NewWindowOnly"))
            {
                if (m_ConnectionParams.SpecialParameters.ContainsKey("ParentConnId"))
                {
                    try
                    {
                        // A value whose text is not a valid Guid throws here, and the empty catch
                        // keeps the default parent id.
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
            // Sets the key whether or not it already exists, since Dictionary.Add throws on a
            // duplicate key.
            if (newConnectionParams.SpecialParameters.ContainsKey("ParentConnId"))
            {
                newConnectionParams.SpecialParameters["ParentConnId"] = parentConnId;
            }
            else
            {
                newConnectionParams.SpecialParameters.Add("ParentConnId", parentConnId);
            }

            // ConnPlace is read from this same display-properties object, so the two settings
            // agree.
            DisplayProperties linkDisplayProps        = m_ConnectionParams.DisplayProperties.Clone() as DisplayProperties;

            newConnectionParams.BaseItem             = baseItem;
            newConnectionParams.ConnectionProperties = connProps;
            newConnectionParams.DisplayProperties    = linkDisplayProps;
            newConnectionParams.ConnPlace            = linkDisplayProps.ConnectionPlace;

            // All four property objects are also placed in Properties, besides the typed fields
            // set above.
            if (newConnectionParams.Properties == null) { newConnectionParams.Properties = new List<object>(); }
            newConnectionParams.Properties.Add(baseItem);
            newConnectionParams.Properties.Add(connProps);
            newConnectionParams.Properties.Add(httpConnProps);
            newConnectionParams.Properties.Add(linkDisplayProps);

            IConnectionDocument newDoc = null;
            // The connection manager fills newDoc with the created document. Its client control is
            // then connected with the same parameters before its browser is used.
            ConnectionManagerAccessor.ConnectionManager.Connect(newConnectionParams, ref newDoc);
            var newPingClient = newDoc.ClientControl as HttpClientControl;
            newPingClient.Connect(newConnectionParams, null);
            (newPingClient.m_CustomBrowser as CustomIEControl).ie.RegisterAsBrowser = true;
            // RegisterAsBrowser is set on the new IE instance first. Returning its Application
            // through ppDisp then makes IE open the requested page in that embedded browser
            // instead of in a separate window.
            ppDisp = (newPingClient.m_CustomBrowser as CustomIEControl).ie.Application;

            m_subWindows.Add(newDoc);
        }

        public void NavigateUrl(string url)
        {
            ieBrowser.Navigate(url);
        }
        public string GetCurrentUrl()
        {
            return ieBrowser.Url.ToString();
        }
        public bool CanGoBack { get { return ieBrowser.CanGoBack; } }
        public void GoBack()
        {
            ieBrowser.GoBack();
        }
        public bool CanGoForward { get { return ieBrowser.CanGoForward; } }
        public void GoForward()
        {
            ieBrowser.GoForward();
        }

        public Control BrowserControl { get { return ieBrowser; } }

        public List<IConnectionDocument> SubWindows
        {
            get
            {
                return m_subWindows;
            }
        }

        /// <summary>
        /// Each call builds a new authenticator with these credentials, and browserAuth keeps only
        /// the latest one.
        /// </summary>
        public void AuthenticateUsernamePwd(string username, string password)
        {
            browserAuth = new WebBrowserAuthenticator(ieBrowser, username, password);
        }
    }
}
