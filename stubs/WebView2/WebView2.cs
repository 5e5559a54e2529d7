// Stands in for Microsoft.Web.WebView2.WinForms: the WebView2 control and its creation properties.
// Setting Source (or EnsureCoreWebView2Async) creates the core first, as the control does; the page
// helper fetches and shows the pages, and answers scripts only from the page's content (as JSON).
using System;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using PageHelper;

namespace Microsoft.Web.WebView2.WinForms
{
    public class CoreWebView2CreationProperties
    {
        public string UserDataFolder { get; set; }
        public string Language { get; set; }
    }

    public class WebView2 : UserControl
    {
        private readonly PageBrowser m_Page = new PageBrowser { Dock = DockStyle.Fill };

        public WebView2()
        {
            Controls.Add(m_Page);
            m_Page.Navigated += (sender, e) => SourceChanged?.Invoke(this, new CoreWebView2SourceChangedEventArgs());
            m_Page.DocumentCompleted += (sender, e) => NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs { IsSuccess = e.Success, HttpStatusCode = e.StatusCode });
        }

        public CoreWebView2CreationProperties CreationProperties { get; set; }
        public CoreWebView2 CoreWebView2 { get; private set; }

        public event EventHandler<CoreWebView2InitializationCompletedEventArgs> CoreWebView2InitializationCompleted;
        public event EventHandler<CoreWebView2NavigationStartingEventArgs> NavigationStarting;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;
        public event EventHandler<CoreWebView2SourceChangedEventArgs> SourceChanged;

        public Uri Source
        {
            get { return m_Page.Url; }
            set
            {
                EnsureCore();
                m_Page.Navigate(value.ToString());
            }
        }

        public bool CanGoBack { get { return m_Page.CanGoBack; } }
        public bool CanGoForward { get { return m_Page.CanGoForward; } }

        /// <summary>
        /// The environment argument is ignored and the core is made at once, so the returned task
        /// is already complete and CoreWebView2InitializationCompleted has fired before the call
        /// returns; in WebView2 it fires later, on the UI thread.
        /// </summary>
        public Task EnsureCoreWebView2Async(object environment = null)
        {
            EnsureCore();
            return Task.CompletedTask;
        }

        private void EnsureCore()
        {
            if (CoreWebView2 != null)
                return;
            // Only Language is passed on here; UserDataFolder is ignored, while WebView2 keeps its
            // profile data in that folder.
            if (CreationProperties != null)
                m_Page.Language = CreationProperties.Language;
            CoreWebView2 = new CoreWebView2(m_Page);
            CoreWebView2.NavigationStarting += (sender, e) => NavigationStarting?.Invoke(this, e);
            CoreWebView2InitializationCompleted?.Invoke(this, new CoreWebView2InitializationCompletedEventArgs { IsSuccess = true });
        }

        public void NavigateToString(string html)
        {
            EnsureCore();
            m_Page.LoadHtml(html);
        }

        public void GoBack()
        {
            m_Page.GoBack();
        }

        public void GoForward()
        {
            m_Page.GoForward();
        }

        public override void Refresh()
        {
            base.Refresh();
            m_Page.Reload();
        }

        /// <summary>The script's value as JSON; "null" when the page's content does not answer it.</summary>
        public Task<string> ExecuteScriptAsync(string script)
        {
            try
            {
                return Task.FromResult(new JavaScriptSerializer().Serialize(PageScript.Evaluate(m_Page, script)));
            }
            catch (PageScriptException)
            {
                return Task.FromResult("null");
            }
        }
    }
}
