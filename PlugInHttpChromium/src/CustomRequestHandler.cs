using System;
using CefSharp;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;

namespace PlugInHttpChromium.Controls
{
    /// <summary>
    /// Answers a server's log-in with the given user name and password (none when empty) and, in
    /// kiosk mode, lets the browser go to no address outside the connection's destination; a page of a
    /// server with an untrusted certificate loads only when the connection ignores certificate warnings.
    /// </summary>
    public class CustomRequestHandler : CefSharp.Handler.RequestHandler
    {
        private readonly string m_Username;
        private readonly string m_Password;
        private readonly ConnectionParameter m_ConnectionParams;
        private readonly string m_KioskDestination;
        private readonly bool m_IgnoreCertificateErrors;

        public CustomRequestHandler(string username, string password, ConnectionParameter connParams, string kioskDestination, bool ignoreCertificateErrors)
        {
            m_Username = username;
            m_Password = password;
            m_ConnectionParams = connParams;
            m_KioskDestination = kioskDestination;
            m_IgnoreCertificateErrors = ignoreCertificateErrors;
        }

        public override bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IFrame frame, IRequest request, bool userGesture, bool isRedirect)
        {
            if (string.IsNullOrEmpty(m_KioskDestination) || m_ConnectionParams.BaseItem.ItemId == ConnectionManager.ID_FOR_INTERNAL_HELPLINKS)
            {
                return false;
            }
            return !request.Url.StartsWith(m_KioskDestination, StringComparison.OrdinalIgnoreCase);
        }

        public override bool GetAuthCredentials(IWebBrowser chromiumWebBrowser, string originUrl, bool isProxy, string host, int port, string realm, string scheme, IAuthCallback callback)
        {
            if (string.IsNullOrEmpty(m_Username))
            {
                return false;
            }
            callback.Continue(m_Username, m_Password);
            return true;
        }

        public override bool OnCertificateError(IWebBrowser chromiumWebBrowser, string requestUrl, IRequestCallback callback)
        {
            if (!m_IgnoreCertificateErrors)
            {
                return false;
            }
            callback.Continue(true);
            return true;
        }
    }
}
