// Stands in for CefSharp.WinForms.ChromiumWebBrowser: the page helper fetches and shows the pages;
// the request handler decides on navigations, log-ins and untrusted certificates, the life span
// handler on new windows; scripts are answered only from the page's content.
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using CefSharp.Web;
using PageHelper;

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : UserControl, IWebBrowser
    {
        private readonly PageBrowser m_Page = new PageBrowser { Dock = DockStyle.Fill };
        private readonly Frame m_MainFrame;

        public ChromiumWebBrowser(string address) : this()
        {
            m_Page.Navigate(address);
        }

        public ChromiumWebBrowser(HtmlString html) : this()
        {
            m_Page.LoadHtml(html.Html);
        }

        private ChromiumWebBrowser()
        {
            m_MainFrame = new Frame(this);
            m_Page.IgnoreCertificateErrors = Cef.Settings != null && Cef.Settings.IgnoreCertificateErrors;
            m_Page.Language = Cef.Settings != null ? Cef.Settings.Locale : null;
            Controls.Add(m_Page);
            m_Page.Navigating += (sender, e) =>
            {
                // userGesture and isRedirect are always false in this stub, unlike CefSharp, which
                // passes the real values of each navigation.
                if (RequestHandler != null && RequestHandler.OnBeforeBrowse(this, m_MainFrame, new Request { Url = e.Uri.ToString() }, false, false))
                    e.Cancel = true;
            };
            m_Page.LoadingChanged += (sender, e) => LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs { IsLoading = m_Page.IsLoading, CanReload = !m_Page.IsLoading, CanGoBack = m_Page.CanGoBack, CanGoForward = m_Page.CanGoForward });
            m_Page.Navigated += (sender, e) => AddressChanged?.Invoke(this, new AddressChangedEventArgs { Address = e.Uri.ToString() });
            m_Page.TitleChanged += (sender, e) => TitleChanged?.Invoke(this, new TitleChangedEventArgs { Title = m_Page.Title });
            m_Page.NewWindowRequested += (sender, e) => e.Handled = LifeSpanHandler != null && LifeSpanHandler.OnBeforePopup(this, m_MainFrame, e.Uri.ToString());
            m_Page.AuthenticationRequested += (sender, e) =>
            {
                AuthCallback callback = new AuthCallback();
                // isProxy is always false and the scheme always basic here, whereas CefSharp
                // passes the proxy flag and scheme of the actual challenge.
                if (RequestHandler != null && RequestHandler.GetAuthCredentials(this, e.Uri.ToString(), false, e.Uri.Host, e.Uri.Port, e.Realm, "basic", callback))
                {
                    e.UserName = callback.UserName;
                    e.Password = callback.Password;
                }
            };
            m_Page.CertificateError += (sender, e) =>
            {
                RequestCallback callback = new RequestCallback();
                // The callback is read as soon as the handler returns; CefSharp also lets a
                // handler that returns true continue the callback later, which this stub treats as
                // refusal.
                e.Allow = RequestHandler != null && RequestHandler.OnCertificateError(this, e.Uri.ToString(), callback) && callback.Allow;
            };
            HandleCreated += (sender, e) => IsBrowserInitializedChanged?.Invoke(this, EventArgs.Empty);
        }

        public ILifeSpanHandler LifeSpanHandler { get; set; }
        public IRequestHandler RequestHandler { get; set; }
        public IContextMenuHandler MenuHandler { get; set; }
        public IKeyboardHandler KeyboardHandler { get; set; }

        public bool CanGoBack { get { return m_Page.CanGoBack; } }
        public bool CanGoForward { get { return m_Page.CanGoForward; } }

        public event EventHandler IsBrowserInitializedChanged;
        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;
        public event EventHandler<TitleChangedEventArgs> TitleChanged;
        public event EventHandler<AddressChangedEventArgs> AddressChanged;

        internal PageBrowser Page { get { return m_Page; } }

        public void Back()
        {
            m_Page.GoBack();
        }

        public void Forward()
        {
            m_Page.GoForward();
        }

        public void LoadHtml(string html, bool base64Encode)
        {
            // base64Encode is ignored here; in CefSharp it chooses how the HTML is encoded into
            // the data URI that is loaded.
            m_Page.LoadHtml(html);
        }

        public IFrame GetMainFrame()
        {
            return m_MainFrame;
        }

        /// <summary>The page helper loads no frames: the focused frame is the main frame.</summary>
        public IFrame GetFocusedFrame()
        {
            return m_MainFrame;
        }

        public Task<JavascriptResponse> EvaluateScriptAsync(string script)
        {
            return m_MainFrame.EvaluateScriptAsync(script);
        }

        public void ExecuteScriptAsync(string script)
        {
            m_MainFrame.EvaluateScriptAsync(script);
        }

        public override void Refresh()
        {
            base.Refresh();
            m_Page.Reload();
        }

        private class Frame : IFrame
        {
            private readonly ChromiumWebBrowser m_Browser;

            public Frame(ChromiumWebBrowser browser)
            {
                m_Browser = browser;
            }

            public string Url { get { return m_Browser.m_Page.Url.ToString(); } }
            public string Name { get { return string.Empty; } }
            public bool IsMain { get { return true; } }
            public IFrame Parent { get { return null; } }

            public void LoadUrl(string url)
            {
                m_Browser.m_Page.Navigate(url);
            }

            public Task<JavascriptResponse> EvaluateScriptAsync(string script)
            {
                try
                {
                    return Task.FromResult(new JavascriptResponse { Success = true, Result = PageScript.Evaluate(m_Browser.m_Page, script) });
                }
                catch (PageScriptException ex)
                {
                    return Task.FromResult(new JavascriptResponse { Success = false, Message = ex.Message });
                }
            }
        }

        private class Request : IRequest
        {
            public string Url { get; set; }
        }

        private class AuthCallback : IAuthCallback
        {
            public string UserName;
            public string Password;

            public void Continue(string username, string password)
            {
                UserName = username;
                Password = password;
            }

            public void Cancel()
            {
                UserName = null;
            }
        }

        private class RequestCallback : IRequestCallback
        {
            public bool Allow;

            public void Continue(bool allow)
            {
                Allow = allow;
            }
        }
    }
}
