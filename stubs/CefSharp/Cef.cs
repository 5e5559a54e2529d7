// Stands in for CefSharp's global start-up (Cef, CefSettings), its event arguments, frames, script
// answers and handler interfaces: only what the Chromium engine calls. No Chromium runtime is
// loaded; the page helper fetches the pages and answers scripts only from the page's content.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CefSharp
{
    public class CommandLineArgDictionary : Dictionary<string, string>
    {
        public void Add(string name)
        {
            Add(name, "1");
        }
    }

    public class CefSettings
    {
        public string CachePath { get; set; }
        public string Locale { get; set; }
        /// <summary>Pages of servers whose certificate is not trusted load without asking.</summary>
        public bool IgnoreCertificateErrors { get; set; }
        public CommandLineArgDictionary CefCommandLineArgs { get; } = new CommandLineArgDictionary();
    }

    public static class Cef
    {
        internal static CefSettings Settings;

        /// <summary>Null before Initialize was called.</summary>
        public static bool? IsInitialized { get; private set; }

        public static bool Initialize(CefSettings settings)
        {
            Settings = settings;
            IsInitialized = true;
            return true;
        }
    }

    public class LoadingStateChangedEventArgs : EventArgs
    {
        public bool CanGoBack { get; internal set; }
        public bool CanGoForward { get; internal set; }
        public bool CanReload { get; internal set; }
        public bool IsLoading { get; internal set; }
    }

    public class AddressChangedEventArgs : EventArgs
    {
        public string Address { get; internal set; }
    }

    public class TitleChangedEventArgs : EventArgs
    {
        public string Title { get; internal set; }
    }

    public class JavascriptResponse
    {
        public bool Success { get; internal set; }
        public object Result { get; internal set; }
        public string Message { get; internal set; }
    }

    public interface IWebBrowser
    {
        IFrame GetMainFrame();
    }

    public interface IFrame
    {
        string Url { get; }
        string Name { get; }
        bool IsMain { get; }
        IFrame Parent { get; }
        void LoadUrl(string url);
        Task<JavascriptResponse> EvaluateScriptAsync(string script);
    }

    public interface IRequest
    {
        string Url { get; }
    }

    /// <summary>Answers a log-in a server asks for.</summary>
    public interface IAuthCallback
    {
        void Continue(string username, string password);
        void Cancel();
    }

    /// <summary>Answers whether a page of a server with an untrusted certificate loads.</summary>
    public interface IRequestCallback
    {
        void Continue(bool allow);
    }

    public interface ILifeSpanHandler
    {
        /// <summary>A page opens a new window; true when the handler took care of it.</summary>
        bool OnBeforePopup(IWebBrowser chromiumWebBrowser, IFrame frame, string targetUrl);
    }

    public interface IRequestHandler
    {
        /// <summary>True cancels the navigation.</summary>
        bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IFrame frame, IRequest request, bool userGesture, bool isRedirect);
        /// <summary>True when the callback is (or will be) answered; false cancels the log-in.</summary>
        bool GetAuthCredentials(IWebBrowser chromiumWebBrowser, string originUrl, bool isProxy, string host, int port, string realm, string scheme, IAuthCallback callback);
        /// <summary>True when the callback is (or will be) answered; false refuses the page.</summary>
        bool OnCertificateError(IWebBrowser chromiumWebBrowser, string requestUrl, IRequestCallback callback);
    }

    public interface IContextMenuHandler { }
    public interface IKeyboardHandler { }
}

namespace CefSharp.Handler
{
    /// <summary>Shows no context menu.</summary>
    public class ContextMenuHandler : IContextMenuHandler { }

    /// <summary>Leaves the keys to the page.</summary>
    public class KeyboardHandler : IKeyboardHandler { }

    /// <summary>Opens no windows of its own.</summary>
    public class LifeSpanHandler : ILifeSpanHandler
    {
        public virtual bool OnBeforePopup(IWebBrowser chromiumWebBrowser, IFrame frame, string targetUrl)
        {
            return false;
        }
    }

    /// <summary>Lets every navigation go, answers no log-in and refuses untrusted certificates.</summary>
    public class RequestHandler : IRequestHandler
    {
        public virtual bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IFrame frame, IRequest request, bool userGesture, bool isRedirect)
        {
            return false;
        }

        public virtual bool GetAuthCredentials(IWebBrowser chromiumWebBrowser, string originUrl, bool isProxy, string host, int port, string realm, string scheme, IAuthCallback callback)
        {
            return false;
        }

        public virtual bool OnCertificateError(IWebBrowser chromiumWebBrowser, string requestUrl, IRequestCallback callback)
        {
            return false;
        }
    }
}

namespace CefSharp.Web
{
    /// <summary>HTML shown as a page of its own.</summary>
    public class HtmlString
    {
        public HtmlString(string html, bool base64Encode)
        {
            Html = html;
        }

        public string Html { get; }
    }
}
