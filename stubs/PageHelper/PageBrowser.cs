// Part of the page helper the browser-engine stand-ins share (no vendor code): a control that fetches
// pages over HTTP(S) or reads them from file: addresses, shows their title and text, submits forms,
// follows links, keeps the back/forward history and raises the navigation events. Scripts are not run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;

namespace PageHelper
{
    /// <summary>
    /// Navigate first raises Navigating, which can cancel. It then bumps a shared navigation
    /// counter and loads the page on a worker thread. The finished page is posted back to the
    /// synchronization context captured when the call started, and it is shown only if no later
    /// navigation, Stop or LoadHtml has bumped the counter in the meantime. Authentication and
    /// certificate prompts raised during a fetch run synchronously on that captured context. Each
    /// of these prompts gets at most two retries. Show then updates the history, raising Navigated,
    /// then TitleChanged, then LoadingChanged, then DocumentCompleted, in that order.
    /// </summary>
    public class PageNavigatingEventArgs : EventArgs
    {
        public Uri Uri { get; set; }
        public bool Cancel { get; set; }
    }

    public class PageNavigatedEventArgs : EventArgs
    {
        public Uri Uri { get; set; }
        public bool Success { get; set; }
        public int StatusCode { get; set; }
    }

    public class PageNewWindowEventArgs : EventArgs
    {
        public Uri Uri { get; set; }
        /// <summary>Set when the new window was taken care of; else the link opens in this page.</summary>
        public bool Handled { get; set; }
    }

    /// <summary>A server asks for a user name and password (HTTP basic authentication).</summary>
    public class PageAuthenticationEventArgs : EventArgs
    {
        public Uri Uri { get; set; }
        public string Realm { get; set; }
        /// <summary>True when the answer given before was refused.</summary>
        public bool PreviousFailed { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    /// <summary>The server's certificate is not trusted.</summary>
    public class PageCertificateEventArgs : EventArgs
    {
        public Uri Uri { get; set; }
        public X509Certificate Certificate { get; set; }
        public SslPolicyErrors Errors { get; set; }
        /// <summary>Set to load the page anyway.</summary>
        public bool Allow { get; set; }
    }

    public class PageBrowser : UserControl
    {
        private readonly TextBox m_View = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
        private readonly List<Uri> m_History = new List<Uri>();
        private int m_HistoryIndex = -1;
        private readonly CookieContainer m_Cookies = new CookieContainer();
        private int m_Navigation;

        public PageBrowser()
        {
            Controls.Add(m_View);
        }

        public PageDocument Document { get; private set; }
        public Uri Url { get { return Document == null ? new Uri("about:blank") : Document.Url; } }
        public string Title { get { return Document == null ? string.Empty : Document.Title; } }
        public bool IsLoading { get; private set; }
        public bool CanGoBack { get { return m_HistoryIndex > 0; } }
        public bool CanGoForward { get { return m_HistoryIndex >= 0 && m_HistoryIndex < m_History.Count - 1; } }
        /// <summary>Pages of servers whose certificate is not trusted load without asking.</summary>
        public bool IgnoreCertificateErrors { get; set; }
        /// <summary>Language asked from the server (Accept-Language).</summary>
        public string Language { get; set; }

        public event EventHandler<PageNavigatingEventArgs> Navigating;
        public event EventHandler<PageNavigatedEventArgs> Navigated;
        public event EventHandler<PageNavigatedEventArgs> DocumentCompleted;
        public event EventHandler TitleChanged;
        public event EventHandler LoadingChanged;
        public event EventHandler<PageNewWindowEventArgs> NewWindowRequested;
        public event EventHandler<PageAuthenticationEventArgs> AuthenticationRequested;
        public event EventHandler<PageCertificateEventArgs> CertificateError;

        public void Navigate(string url)
        {
            Navigate(new Uri(url), "GET", null, true);
        }

        /// <summary>Shows the HTML as a page of its own.</summary>
        public void LoadHtml(string html, string url = "about:blank")
        {
            Uri uri = new Uri(url);
            if (!RaiseNavigating(uri)) return;
            Interlocked.Increment(ref m_Navigation);
            Show(new PageDocument(uri, html), true, 200);
        }

        public void GoBack()
        {
            if (!CanGoBack) return;
            m_HistoryIndex--;
            Navigate(m_History[m_HistoryIndex], "GET", null, false);
        }

        public void GoForward()
        {
            if (!CanGoForward) return;
            m_HistoryIndex++;
            Navigate(m_History[m_HistoryIndex], "GET", null, false);
        }

        public void Reload()
        {
            if (Document != null && Document.Url.Scheme != "about")
                Navigate(Document.Url, "GET", null, false);
        }

        /// <summary>Stops loading: the page being fetched is not shown.</summary>
        public void Stop()
        {
            Interlocked.Increment(ref m_Navigation);
            SetLoading(false);
        }

        /// <summary>Puts the focus on the element, as a click into it does.</summary>
        public void Focus(PageElement element)
        {
            if (Document != null) Document.ActiveElement = element;
        }

        /// <summary>
        /// Clicks the element: a link is followed (into a new window when its target asks for one),
        /// a submit button submits its form.
        /// </summary>
        public void Click(PageElement element)
        {
            Focus(element);
            if (element.Tag == "a" && element.GetAttribute("href") != null)
            {
                Uri target = new Uri(Document.Url, element.GetAttribute("href"));
                string windowTarget = element.GetAttribute("target");
                if (!string.IsNullOrEmpty(windowTarget) && windowTarget != "_self" && windowTarget != "_top" && windowTarget != "_parent")
                {
                    PageNewWindowEventArgs args = new PageNewWindowEventArgs { Uri = target };
                    NewWindowRequested?.Invoke(this, args);
                    if (args.Handled) return;
                }
                Navigate(target, "GET", null, true);
            }
            else if (element.IsSubmitButton && element.Form != null)
            {
                Submit(element.Form, element);
            }
        }

        /// <summary>Submits the form with its fields as a browser does (GET or POST).</summary>
        public void Submit(PageElement form, PageElement submitter = null)
        {
            StringBuilder query = new StringBuilder();
            foreach (PageElement field in form.Descendants().Where(cp => cp.Form == form))
            {
                if (field.Name == string.Empty || field.Attributes.ContainsKey("disabled")) continue;
                bool include = field.Tag == "select" || field.Tag == "textarea"
                    || (field.Tag == "input" && !field.IsSubmitButton && field.Type != "button" && field.Type != "reset" && field.Type != "file"
                        && ((field.Type != "checkbox" && field.Type != "radio") || field.Attributes.ContainsKey("checked")))
                    || field == submitter;
                if (!include) continue;
                if (query.Length > 0) query.Append('&');
                query.Append(HttpUtility.UrlEncode(field.Name)).Append('=').Append(HttpUtility.UrlEncode(field.Tag == "input" && (field.Type == "checkbox" || field.Type == "radio") && field.GetAttribute("value") == null ? "on" : field.Value));
            }
            string action = form.GetAttribute("action");
            Uri target = string.IsNullOrEmpty(action) ? Document.Url : new Uri(Document.Url, action);
            if ((form.GetAttribute("method") ?? "get").Equals("post", StringComparison.OrdinalIgnoreCase))
            {
                Navigate(target, "POST", query.ToString(), true);
            }
            else
            {
                UriBuilder builder = new UriBuilder(target) { Query = query.ToString() };
                Navigate(builder.Uri, "GET", null, true);
            }
        }

        /// <summary>
        /// Answers a script from the page without running it: the few expressions a page's content
        /// answers (see <see cref="PageScript"/>). Null when it can't.
        /// </summary>
        public object Evaluate(string script)
        {
            return PageScript.Evaluate(this, script);
        }

        private bool RaiseNavigating(Uri uri)
        {
            PageNavigatingEventArgs args = new PageNavigatingEventArgs { Uri = uri };
            Navigating?.Invoke(this, args);
            return !args.Cancel;
        }

        private void Navigate(Uri uri, string method, string body, bool addToHistory)
        {
            if (!RaiseNavigating(uri)) return;
            int navigation = Interlocked.Increment(ref m_Navigation);
            SetLoading(true);
            SynchronizationContext context = SynchronizationContext.Current;
            string language = Language;
            // as a browser does, the page is shown later (a navigation started meanwhile replaces it)
            Task<Tuple<PageDocument, int>> load = uri.Scheme == "about" ? Task.FromResult(Tuple.Create(new PageDocument(uri, string.Empty), 200)) : Task.Run(() => Fetch(uri, method, body, language, context));
            load.ContinueWith(task =>
            {
                Action done = () =>
                {
                    if (navigation != m_Navigation || IsDisposed) return;
                    if (task.IsFaulted)
                        Show(ErrorPage(uri, task.Exception.InnerException.Message), addToHistory, 0);
                    else
                        Show(task.Result.Item1, addToHistory, task.Result.Item2);
                };
                if (context != null) context.Post(cp => done(), null); else done();
            });
        }

        private Tuple<PageDocument, int> Fetch(Uri uri, string method, string body, string language, SynchronizationContext context)
        {
            string userName = null, password = null;
            bool askedBefore = false;
            bool certificateAllowed = IgnoreCertificateErrors;
            // a file: address is read from disk, without its query; Mono reads the first folder of the
            // file:////folder/... form (file:/// and an absolute path) as the host
            if (uri.IsFile)
                return Tuple.Create(new PageDocument(uri, File.ReadAllText(Uri.UnescapeDataString((uri.Host.Length > 0 ? "/" + uri.Host : string.Empty) + uri.AbsolutePath))), 200);
            for (int attempt = 0; ; attempt++)
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                request.Method = method;
                request.CookieContainer = m_Cookies;
                request.AllowAutoRedirect = true;
                request.UserAgent = "Mozilla/5.0 (PageHelper)";
                if (!string.IsNullOrEmpty(language)) request.Headers[HttpRequestHeader.AcceptLanguage] = language;
                if (userName != null)
                    request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(userName + ":" + password));
                X509Certificate badCertificate = null;
                SslPolicyErrors certificateErrors = SslPolicyErrors.None;
                request.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
                {
                    if (errors == SslPolicyErrors.None || certificateAllowed) return true;
                    badCertificate = certificate;
                    certificateErrors = errors;
                    return false;
                };
                try
                {
                    if (body != null)
                    {
                        byte[] data = Encoding.UTF8.GetBytes(body);
                        request.ContentType = "application/x-www-form-urlencoded";
                        request.ContentLength = data.Length;
                        using (Stream stream = request.GetRequestStream()) stream.Write(data, 0, data.Length);
                    }
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                        return Tuple.Create(new PageDocument(response.ResponseUri, Read(response)), (int)response.StatusCode);
                }
                catch (WebException ex) when (ex.Response is HttpWebResponse response)
                {
                    using (response)
                    {
                        string html = Read(response);
                        if (response.StatusCode == HttpStatusCode.Unauthorized && attempt < 2)
                        {
                            PageAuthenticationEventArgs args = new PageAuthenticationEventArgs { Uri = uri, Realm = response.Headers["WWW-Authenticate"], PreviousFailed = askedBefore };
                            OnUiThread(context, () => AuthenticationRequested?.Invoke(this, args));
                            if (!string.IsNullOrEmpty(args.UserName) && !(askedBefore && args.UserName == userName && args.Password == password))
                            {
                                askedBefore = true;
                                userName = args.UserName;
                                password = args.Password;
                                continue;
                            }
                        }
                        return Tuple.Create(new PageDocument(uri, html), (int)response.StatusCode);
                    }
                }
                catch (WebException ex) when (badCertificate != null && attempt < 2)
                {
                    PageCertificateEventArgs args = new PageCertificateEventArgs { Uri = uri, Certificate = badCertificate, Errors = certificateErrors };
                    OnUiThread(context, () => CertificateError?.Invoke(this, args));
                    if (args.Allow)
                    {
                        certificateAllowed = true;
                        continue;
                    }
                    return Tuple.Create(ErrorPage(uri, "The certificate of the server is not trusted (" + certificateErrors + ")."), 0);
                }
                catch (Exception ex)
                {
                    return Tuple.Create(ErrorPage(uri, ex.Message), 0);
                }
            }
        }

        private static PageDocument ErrorPage(Uri uri, string message)
        {
            return new PageDocument(uri, "<html><head><title>" + WebUtility.HtmlEncode(uri.Host) + "</title></head><body><p>" + WebUtility.HtmlEncode(message) + "</p></body></html>");
        }

        private static void OnUiThread(SynchronizationContext context, Action action)
        {
            if (context != null) context.Send(cp => action(), null); else action();
        }

        private static string Read(HttpWebResponse response)
        {
            Encoding encoding = Encoding.UTF8;
            try
            {
                if (!string.IsNullOrEmpty(response.CharacterSet)) encoding = Encoding.GetEncoding(response.CharacterSet);
            }
            catch (ArgumentException) { }
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                return reader.ReadToEnd();
        }

        private void Show(PageDocument document, bool addToHistory, int statusCode)
        {
            string oldTitle = Title;
            Document = document;
            if (addToHistory && document.Url.Scheme != "about")
            {
                if (m_HistoryIndex < m_History.Count - 1) m_History.RemoveRange(m_HistoryIndex + 1, m_History.Count - m_HistoryIndex - 1);
                m_History.Add(document.Url);
                m_HistoryIndex = m_History.Count - 1;
            }
            m_View.Text = (document.Title.Length > 0 ? document.Title + Environment.NewLine + Environment.NewLine : string.Empty) + document.VisibleText;
            PageNavigatedEventArgs args = new PageNavigatedEventArgs { Uri = document.Url, Success = statusCode >= 200 && statusCode < 400, StatusCode = statusCode };
            Navigated?.Invoke(this, args);
            if (oldTitle != Title) TitleChanged?.Invoke(this, EventArgs.Empty);
            SetLoading(false);
            DocumentCompleted?.Invoke(this, args);
        }

        private void SetLoading(bool loading)
        {
            IsLoading = loading;
            LoadingChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
