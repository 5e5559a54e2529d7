/*
 * Serves a tiny HTTP/1.1 site on the loopback interface for tests. The constructor starts a
 * listener on a port the system picks, then starts a background thread that accepts clients and
 * hands each one to its own thread. Answer reads one request, after a TLS handshake when a
 * certificate is set. Page chooses the reply by path and records the path for Hits. Every reply
 * closes the connection. Root gives the base address tests use, and Dispose stops the listener,
 * which ends the accept loop through its SocketException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web;

namespace PlugInHttp.Tests
{
    /// <summary>
    /// A small web site on 127.0.0.1: /login shows a log-in form that answers only to the right
    /// name and password with a session for /home (which links to /help in a new window); /basic
    /// asks for HTTP basic authentication. With https the site answers over TLS with a
    /// certificate nobody trusts.
    /// </summary>
    internal sealed class WebServer : IDisposable
    {
        /// <summary>
        /// Credentials that both the log-in form and /basic accept; tests read them from here so
        /// client and server agree.
        /// </summary>
        public const string User = "webadmin";
        public const string Password = "S3cret!";

        /// <summary>
        /// Port 0 lets the system choose a free port at Start, so servers in parallel tests never
        /// clash; Root reads the chosen port back from the listener.
        /// </summary>
        private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Null for plain HTTP; when set, Answer wraps every connection in TLS and Root reports
        /// https.
        /// </summary>
        private readonly X509Certificate2 m_Certificate;

        public WebServer(bool https = false)
        {
            // The certificate is built before the listener starts, so no client can connect before
            // Answer knows whether to use TLS.
            if (https)
                m_Certificate = SelfSignedCertificate();
            m_Listener.Start();
            // A background thread, so a test run can end even if the server is never disposed.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Root { get { return (m_Certificate != null ? "https" : "http") + "://127.0.0.1:" + ((IPEndPoint)m_Listener.LocalEndpoint).Port; } }

        public void Dispose()
        {
            // Stopping the listener makes the blocked AcceptTcpClient in Serve throw, which ends
            // that thread.
            m_Listener.Stop();
        }

        private void Serve()
        {
            try
            {
                // Loops until the listener is stopped; one thread per client means a slow client
                // never holds up the others.
                while (true)
                {
                    TcpClient client = m_Listener.AcceptTcpClient();
                    // client is a new local on each pass, so each lambda captures its own
                    // connection.
                    new Thread(() => Answer(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // stopped
            }
        }

        private void Answer(TcpClient client)
        {
            // Disposing the client closes the connection after one reply, matching the Connection:
            // close header that every reply carries.
            using (client)
            {
                try
                {
                    Stream stream = client.GetStream();
                    if (m_Certificate != null)
                    {
                        SslStream tls = new SslStream(stream);
                        // The handshake runs before any request byte is read; a client that
                        // refuses the certificate shows up here as an IOException.
                        tls.AuthenticateAsServer(m_Certificate);
                        stream = tls;
                    }
                    Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    // A request line such as GET /login?x=1 HTTP/1.1 splits into method, path with
                    // query, and version.
                    string[] request = ReadLine(stream).Split(' ');
                    // Headers are read until the blank line; names match case-insensitively and a
                    // repeated header keeps its last value.
                    for (string line = ReadLine(stream); line.Length > 0; line = ReadLine(stream))
                        headers[line.Substring(0, line.IndexOf(':'))] = line.Substring(line.IndexOf(':') + 1).Trim();
                    string body = string.Empty;
                    // A body is read only when Content-Length is given; otherwise it stays empty,
                    // which the GET paths expect.
                    if (headers.ContainsKey("Content-Length"))
                    {
                        byte[] data = new byte[int.Parse(headers["Content-Length"])];
                        // Read may return fewer bytes than asked for, so it loops until the
                        // declared length has arrived.
                        for (int read = 0; read < data.Length;)
                            read += stream.Read(data, read, data.Length - read);
                        body = Encoding.UTF8.GetString(data);
                    }
                    // Page returns the whole response text, with status line, headers and body, so
                    // it is written in one piece.
                    string reply = Page(request[0], request[1], headers, body);
                    byte[] bytes = Encoding.UTF8.GetBytes(reply);
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Flush();
                }
                catch (IOException)
                {
                    // the client gave up (e.g. refused the certificate)
                }
            }
        }

        /// <summary>How often the path was asked for.</summary>
        public int Hits(string path)
        {
            // Counts under the same lock Page takes, so hits recorded by concurrent client threads
            // are seen consistently; a query string never counts, because it is cut off before
            // recording.
            lock (m_Hits) return m_Hits.Count(hit => hit == path);
        }

        /// <summary>
        /// Every requested path, without its query string, in arrival order; all client threads
        /// share it, guarded by locking the list itself.
        /// </summary>
        private readonly List<string> m_Hits = new List<string>();

        private string Page(string method, string path, Dictionary<string, string> headers, string body)
        {
            // Recorded before the reply is chosen, so redirects and 404s count as hits too.
            lock (m_Hits) m_Hits.Add(path.Split('?')[0]);
            // The session is only the text session=ok anywhere in the Cookie header, which is what
            // a successful log-in sets.
            bool session = headers.ContainsKey("Cookie") && headers["Cookie"].Contains("session=ok");
            switch (path.Split('?')[0])
            {
                case "/login":
                    // A GET shows the empty form; a POST checks the posted fields.
                    if (method == "POST")
                    {
                        // The body is url-encoded form data as the form posts it, e.g.
                        // username=a&password=b gives the fields a and b.
                        var form = HttpUtility.ParseQueryString(body);
                        if (form["username"] == User && form["password"] == Password)
                            return "HTTP/1.1 302 Found\r\nLocation: /home\r\nSet-Cookie: session=ok; Path=/\r\nContent-Length: 0\r\nConnection: close\r\n\r\n";
                        return Html("200 OK", "Log-in", "<p>Wrong user name or password.</p>" + LoginForm);
                    }
                    return Html("200 OK", "Log-in", LoginForm);
                case "/home":
                    // Without the cookie, /home sends the client back to /login.
                    if (!session)
                        return "HTTP/1.1 302 Found\r\nLocation: /login\r\nContent-Length: 0\r\nConnection: close\r\n\r\n";
                    return Html("200 OK", "Welcome", "<p>Welcome, " + User + ".</p>");
                case "/about":
                    // target="_blank" makes the Help link open /help in a new window.
                    return Html("200 OK", "About", "<p>About this site.</p><a id=\"help\" href=\"/help\" target=\"_blank\">Help</a>");
                case "/help":
                    return Html("200 OK", "Help", "<p>Help for this site.</p>");
                case "/basic":
                    // The exact header a client sends for the right credentials: "Basic " plus the
                    // Base64 of user:password, compared as whole text.
                    string expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(User + ":" + Password));
                    if (headers.ContainsKey("Authorization") && headers["Authorization"] == expected)
                        return Html("200 OK", "Protected", "<p>Basic authentication passed.</p>");
                    string page = "<html><head><title>Unauthorized</title></head><body><p>Log-in refused.</p></body></html>";
                    // WWW-Authenticate with a 401 makes a client ask for basic credentials; the
                    // response is built here because Html adds no extra header.
                    return "HTTP/1.1 401 Unauthorized\r\nWWW-Authenticate: Basic realm=\"site\"\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: " + Encoding.UTF8.GetByteCount(page) + "\r\nConnection: close\r\n\r\n" + page;
                default:
                    return Html("404 Not Found", "Not found", "<p>Not found.</p>");
            }
        }

        private const string LoginForm = "<form method=\"post\" action=\"/login\"><input id=\"username\" name=\"username\" type=\"text\"><input id=\"password\" name=\"password\" type=\"password\"><input id=\"submit\" type=\"submit\" value=\"Log in\"></form>";

        /// <summary>
        /// Wraps content in a minimal page and builds the full response; Content-Length counts
        /// UTF-8 bytes, not characters, so non-ASCII text still gets the right length.
        /// </summary>
        private static string Html(string status, string title, string content)
        {
            string page = "<html><head><title>" + title + "</title></head><body>" + content + "</body></html>";
            return "HTTP/1.1 " + status + "\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: " + Encoding.UTF8.GetByteCount(page) + "\r\nConnection: close\r\n\r\n" + page;
        }

        /// <summary>
        /// Reads one line byte by byte so that no bytes of the body are consumed early; carriage
        /// returns are dropped, and end of stream also ends the line.
        /// </summary>
        private static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            // Each byte becomes one char, which is exact for the ASCII text of request and header
            // lines.
            for (int b = stream.ReadByte(); b >= 0 && b != '\n'; b = stream.ReadByte())
                if (b != '\r') line.Append((char)b);
            return line.ToString();
        }

        /// <summary>A certificate for 127.0.0.1 that no one trusts (Mono's own certificate tools).</summary>
        private static X509Certificate2 SelfSignedCertificate()
        {
            // The certificate types come from the Mono.Security assembly loaded by its full name;
            // because they are used through reflection and dynamic, member names are checked only
            // at run time.
            Assembly mono = Assembly.Load("Mono.Security, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756");
            RSA key = RSA.Create(2048);
            dynamic builder = Activator.CreateInstance(mono.GetType("Mono.Security.X509.X509CertificateBuilder"));
            builder.SerialNumber = new byte[] { 2 };
            // Issuer and subject are the same name, which makes the certificate self-signed.
            builder.IssuerName = builder.SubjectName = "CN=127.0.0.1";
            // Valid from a day before until a day after the current time, so clock skew cannot
            // make it not yet valid.
            builder.NotBefore = DateTime.Now.AddDays(-1);
            builder.NotAfter = DateTime.Now.AddDays(1);
            builder.SubjectPublicKey = key;
            builder.Hash = "SHA256";
            // The builder is signed with the same key it carries as subject key, and the signed
            // bytes are read back as a certificate object.
            dynamic issued = Activator.CreateInstance(mono.GetType("Mono.Security.X509.X509Certificate"), (byte[])builder.Sign(key));
            // A PKCS#12 container carries both the certificate and its private key, which
            // SslStream needs to act as a server.
            dynamic pfx = Activator.CreateInstance(mono.GetType("Mono.Security.X509.PKCS12"));
            pfx.Password = "pfx";
            pfx.AddCertificate(issued);
            pfx.AddPkcs8ShroudedKeyBag(key);
            // The password passed here must match the one set on the container.
            return new X509Certificate2((byte[])pfx.GetBytes(), "pfx");
        }
    }
}
