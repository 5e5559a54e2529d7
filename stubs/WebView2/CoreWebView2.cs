// Stands in for Microsoft.Web.WebView2.Core: the core of a WebView2 control, its settings and event
// arguments, only what the Edge engine calls. No Edge runtime is loaded; the page helper fetches
// the pages.
using System;
using PageHelper;

namespace Microsoft.Web.WebView2.Core
{
    public static class CoreWebView2Environment
    {
        /// <summary>Version of the runtime the controls use (the page helper's).</summary>
        public static string GetAvailableBrowserVersionString()
        {
            // Gives the version of the page helper's assembly, while WebView2 gives the version of
            // the installed Edge runtime and throws when no runtime is installed.
            return typeof(PageBrowser).Assembly.GetName().Version.ToString();
        }
    }

    public class CoreWebView2Settings
    {
        public bool AreDefaultContextMenusEnabled { get; set; } = true;
        public bool IsStatusBarEnabled { get; set; } = true;
        public bool AreBrowserAcceleratorKeysEnabled { get; set; } = true;
    }

    public enum CoreWebView2ServerCertificateErrorAction
    {
        AlwaysAllow,
        Cancel,
        Default
    }

    public class CoreWebView2InitializationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; internal set; }
    }

    public class CoreWebView2NavigationStartingEventArgs : EventArgs
    {
        public string Uri { get; internal set; }
        public bool Cancel { get; set; }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; internal set; }
        public int HttpStatusCode { get; internal set; }
    }

    public class CoreWebView2SourceChangedEventArgs : EventArgs
    {
    }

    public class CoreWebView2NewWindowRequestedEventArgs : EventArgs
    {
        public string Uri { get; internal set; }
        public bool Handled { get; set; }
    }

    public class CoreWebView2BasicAuthenticationResponse
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    public class CoreWebView2BasicAuthenticationRequestedEventArgs : EventArgs
    {
        public string Uri { get; internal set; }
        public CoreWebView2BasicAuthenticationResponse Response { get; } = new CoreWebView2BasicAuthenticationResponse();
        public bool Cancel { get; set; }
    }

    public class CoreWebView2ServerCertificateErrorDetectedEventArgs : EventArgs
    {
        public string RequestUri { get; internal set; }
        public CoreWebView2ServerCertificateErrorAction Action { get; set; } = CoreWebView2ServerCertificateErrorAction.Default;
    }

    /// <summary>No client certificates are asked for here.</summary>
    public class CoreWebView2ClientCertificateRequestedEventArgs : EventArgs
    {
    }

    public class CoreWebView2
    {
        private readonly PageBrowser m_Page;

        internal CoreWebView2(PageBrowser page)
        {
            m_Page = page;
            m_Page.Navigating += (sender, e) =>
            {
                CoreWebView2NavigationStartingEventArgs args = new CoreWebView2NavigationStartingEventArgs { Uri = e.Uri.ToString() };
                NavigationStarting?.Invoke(this, args);
                e.Cancel = args.Cancel;
            };
            m_Page.NewWindowRequested += (sender, e) =>
            {
                CoreWebView2NewWindowRequestedEventArgs args = new CoreWebView2NewWindowRequestedEventArgs { Uri = e.Uri.ToString() };
                NewWindowRequested?.Invoke(this, args);
                e.Handled = args.Handled;
            };
            m_Page.AuthenticationRequested += (sender, e) =>
            {
                CoreWebView2BasicAuthenticationRequestedEventArgs args = new CoreWebView2BasicAuthenticationRequestedEventArgs { Uri = e.Uri.ToString() };
                BasicAuthenticationRequested?.Invoke(this, args);
                if (!args.Cancel)
                {
                    e.UserName = args.Response.UserName;
                    e.Password = args.Response.Password;
                }
            };
            m_Page.CertificateError += (sender, e) =>
            {
                CoreWebView2ServerCertificateErrorDetectedEventArgs args = new CoreWebView2ServerCertificateErrorDetectedEventArgs { RequestUri = e.Uri.ToString() };
                ServerCertificateErrorDetected?.Invoke(this, args);
                e.Allow = args.Action == CoreWebView2ServerCertificateErrorAction.AlwaysAllow;
            };
        }

        public CoreWebView2Settings Settings { get; } = new CoreWebView2Settings();

        public event EventHandler<CoreWebView2NavigationStartingEventArgs> NavigationStarting;
        public event EventHandler<CoreWebView2NewWindowRequestedEventArgs> NewWindowRequested;
        public event EventHandler<CoreWebView2BasicAuthenticationRequestedEventArgs> BasicAuthenticationRequested;
        public event EventHandler<CoreWebView2ServerCertificateErrorDetectedEventArgs> ServerCertificateErrorDetected;
        /// <summary>
        /// ClientCertificateRequested and WindowCloseRequested are never raised in this stub, while
        /// WebView2 raises them when a server asks for a client certificate or a script closes its
        /// window.
        /// </summary>
        public event EventHandler<CoreWebView2ClientCertificateRequestedEventArgs> ClientCertificateRequested;
        /// <summary>Raised when a page closes its window (scripts are not run here, so never).</summary>
        public event EventHandler<object> WindowCloseRequested;

        /// <summary>Stops loading: the page being fetched is not shown.</summary>
        public void Stop()
        {
            m_Page.Stop();
        }
    }
}
