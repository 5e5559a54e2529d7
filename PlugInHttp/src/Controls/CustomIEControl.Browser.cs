/*
 * Sets up the Internet Explorer engine of CustomIEControl. Both Initialize overloads create the
 * browser through CreateBrowser: one for a connection, and one for a plain address that is loaded
 * at once. CreateBrowser hooks page completion, navigation and window closing, and routes
 * new-window requests through the automation object when one is available.
 */
using System;
using System.Windows.Forms;
using CloudAdminCommon.DataObjects;
using PlugInHttp.DataObjects;

namespace PlugInHttp.Controls
{
    /// <summary>
    /// The Internet Explorer engine: Windows Forms' web browser, and Internet Explorer's automation
    /// object behind it for windows a page opens.
    /// </summary>
    internal partial class CustomIEControl
    {
        public bool IgnoreCertificateWarning { get; set; }

        public event EventHandler Navigated;

        public bool Initialize(IWin32Window parent, ConnectionParameter connParams, CredentialsParameter credParams, HttpConnectionProperties httpConnProps)
        {
            m_ConnectionParams = connParams;
            IgnoreCertificateWarning = httpConnProps.IgnoreSecurityCertGecko;
            // Unlike the address overload, this overload does not navigate.
            return CreateBrowser();
        }

        public bool Initialize(IWin32Window parent, string connectionURL)
        {
            if (!CreateBrowser())
            {
                return false;
            }
            NavigateUrl(connectionURL);
            return true;
        }

        private bool CreateBrowser()
        {
            ieBrowser = new HttpClientControl.ExtendedWebBrowser();
            // The script-error setting is read only here, so it must be set before Initialize to
            // take effect.
            ieBrowser.ScriptErrorsSuppressed = m_SupressJavaScriptMessages;
            ieBrowser.DocumentCompleted += browser_DocumentCompleted;
            // Re-raises the browser's Navigated with the same sender and arguments, and does
            // nothing when no handler is attached.
            ieBrowser.Navigated += (sender, e) => Navigated?.Invoke(sender, e);
            ieBrowser.WindowClosed += browser_WindowClosed;

            // new windows of a page become sub-windows
            ie = ieBrowser.ActiveXInstance as SHDocVw.InternetExplorer;
            // Without the automation object, new-window requests are not handled here.
            if (ie != null)
            {
                ie.NewWindow2 += ie_NewWindow2;
            }
            return true;
        }

        public void NavigateToString(string htmlContent)
        {
            ieBrowser.DocumentText = htmlContent;
        }

        public void Dispose()
        {
            // Skipping a browser that is already disposed lets Dispose be called more than once.
            if (!ieBrowser.IsDisposed)
            {
                ieBrowser.Dispose();
            }
        }
    }
}
