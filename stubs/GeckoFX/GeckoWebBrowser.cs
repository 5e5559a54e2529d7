// Stands in for GeckoFX's GeckoWebBrowser and its event arguments: the page helper fetches and shows
// the pages; a log-in asked by the server goes to the prompt service of PromptFactory, an untrusted
// certificate raises NSSError unless CertOverrideService holds an exception for the host.
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Gecko.DOM;
using Gecko.Events;
using PageHelper;

namespace Gecko
{
    public class GeckoNavigatedEventArgs : EventArgs
    {
        public Uri Uri { get; internal set; }
    }

    public class GeckoNavigatingEventArgs : EventArgs
    {
        public Uri Uri { get; internal set; }
        public bool Cancel { get; set; }
    }

    public class GeckoCreateWindowEventArgs : EventArgs
    {
        /// <summary>The address the new window opens.</summary>
        public string Uri { get; internal set; }
        /// <summary>The browser of the new window, not yet loaded: its Url is the address it opens.</summary>
        public GeckoWebBrowser WebBrowser { get; set; }
        public bool Cancel { get; set; }
    }

    [Flags]
    public enum CertOverride
    {
        Untrusted = 1,
        Mismatch = 2,
        Time = 4
    }

    public class CertOverrideService
    {
        private static readonly CertOverrideService m_Service = new CertOverrideService();
        private readonly HashSet<string> m_Hosts = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public static CertOverrideService GetService()
        {
            return m_Service;
        }

        /// <summary>Pages of the host (and port) load from now on despite the certificate.</summary>
        public void RememberValidityOverride(Uri uri, X509Certificate certificate, CertOverride flags, bool temporary)
        {
            // The host and port are the only key in this stub: the certificate, flags and
            // temporary arguments are ignored, whereas Firefox's override service, which GeckoFX
            // wraps, ties an override to the certificate and the kinds of error it excuses.
            lock (m_Hosts) m_Hosts.Add(uri.Authority);
        }

        internal bool HasOverride(Uri uri)
        {
            lock (m_Hosts) return m_Hosts.Contains(uri.Authority);
        }
    }

    public class GeckoWindow
    {
        internal GeckoWindow(GeckoWebBrowser browser)
        {
            DomWindow = browser;
            Document = browser.Document;
        }

        internal GeckoWindow(GeckoDomDocument document)
        {
            Document = document;
        }

        public object DomWindow { get; }
        public GeckoDomDocument Document { get; }
    }

    public class GeckoWebBrowser : UserControl
    {
        private readonly PageBrowser m_Page = new PageBrowser { Dock = DockStyle.Fill };
        private Uri m_PendingUrl;

        public GeckoWebBrowser()
        {
            Controls.Add(m_Page);
            m_Page.Navigating += (sender, e) =>
            {
                GeckoNavigatingEventArgs args = new GeckoNavigatingEventArgs { Uri = e.Uri };
                Navigating?.Invoke(this, args);
                e.Cancel = args.Cancel;
            };
            m_Page.Navigated += (sender, e) => Navigated?.Invoke(this, new GeckoNavigatedEventArgs { Uri = e.Uri });
            m_Page.DocumentCompleted += (sender, e) => DocumentCompleted?.Invoke(this, new GeckoDocumentCompletedEventArgs { Uri = e.Uri });
            m_Page.NewWindowRequested += (sender, e) =>
            {
                GeckoCreateWindowEventArgs args = new GeckoCreateWindowEventArgs { Uri = e.Uri.ToString(), WebBrowser = new GeckoWebBrowser { m_PendingUrl = e.Uri } };
                CreateWindow?.Invoke(this, args);
                e.Handled = args.Cancel;
            };
            m_Page.AuthenticationRequested += (sender, e) =>
            {
                nsIAuthPrompt2 prompt = PromptFactory.PromptServiceCreator == null ? null : PromptFactory.PromptServiceCreator() as nsIAuthPrompt2;
                AuthInformation info = new AuthInformation { Flags = AuthInformation.AUTH_HOST | (e.PreviousFailed ? AuthInformation.PREVIOUS_FAILED : 0) };
                if (prompt != null && prompt.PromptAuth(new Channel { Uri = e.Uri }, 0, info))
                {
                    e.UserName = info.UserName;
                    e.Password = info.Password;
                }
            };
            m_Page.CertificateError += (sender, e) =>
            {
                if (CertOverrideService.GetService().HasOverride(e.Uri))
                {
                    e.Allow = true;
                    return;
                }
                NSSError?.Invoke(this, new GeckoNSSErrorEventArgs { Uri = e.Uri, Certificate = e.Certificate, Message = "The certificate of " + e.Uri.Host + " is not trusted (" + e.Errors + ")." });
            };
        }

        /// <summary>
        /// Both settings are only stored here and change nothing; in GeckoFX, NoDefaultContextMenu
        /// keeps the browser from showing its own context menu.
        /// </summary>
        public bool UseHttpActivityObserver { get; set; }
        public bool NoDefaultContextMenu { get; set; }

        public Uri Url { get { return m_Page.Document == null && m_PendingUrl != null ? m_PendingUrl : m_Page.Url; } }
        public bool CanGoBack { get { return m_Page.CanGoBack; } }
        public bool CanGoForward { get { return m_Page.CanGoForward; } }
        public GeckoDocument Document { get { return m_Page.Document == null ? null : new GeckoDocument(m_Page, m_Page.Document); } }
        public GeckoWindow Window { get { return m_Page.Document == null ? null : new GeckoWindow(this); } }
        internal PageBrowser Page { get { return m_Page; } }

        public event EventHandler<GeckoNavigatingEventArgs> Navigating;
        public event EventHandler<GeckoNavigatedEventArgs> Navigated;
        public event EventHandler<GeckoDocumentCompletedEventArgs> DocumentCompleted;
        public event EventHandler<GeckoCreateWindowEventArgs> CreateWindow;
        public event EventHandler<GeckoNSSErrorEventArgs> NSSError;
        /// <summary>Raised when a page closes its window (scripts are not run here, so never).</summary>
        public event EventHandler WindowClosed;

        public void Navigate(string url)
        {
            m_Page.Navigate(url);
        }

        public void LoadHtml(string html)
        {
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
    }
}

namespace Gecko.Events
{
    public class GeckoDocumentCompletedEventArgs : EventArgs
    {
        public Uri Uri { get; internal set; }
    }

    public class GeckoNSSErrorEventArgs : EventArgs
    {
        public string Message { get; internal set; }
        public Uri Uri { get; internal set; }
        public X509Certificate Certificate { get; internal set; }
        /// <summary>
        /// Nothing in this stub sets SSLStatus, so it is always null here, whereas GeckoFX passes
        /// the SSL status of the failed connection.
        /// </summary>
        public object SSLStatus { get; internal set; }
        public bool Handled { get; set; }
    }
}
