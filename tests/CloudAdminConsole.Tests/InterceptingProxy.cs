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

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// A proxy on a free local port that intercepts https like a company proxy whose certificates
    /// the user trusts: each tunnel is answered with a certificate for its host, and every request
    /// in it (and every plain http request) is handed on to a local stand-in on targetPort, with
    /// the host it was meant for in X-Forwarded-Host. Disposing stops it and removes the trust.
    /// </summary>
    public sealed class InterceptingProxy : IDisposable
    {
        private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly int m_TargetPort;
        private readonly Dictionary<string, X509Certificate2> m_Certificates = new Dictionary<string, X509Certificate2>();
        private readonly List<Action> m_Untrust = new List<Action>();

        public InterceptingProxy(int targetPort)
        {
            m_TargetPort = targetPort;
            m_Listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = m_Listener.AcceptTcpClient();
                        new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException)
                {
                    // the listener was stopped
                }
            }) { IsBackground = true }.Start();
        }

        public string Url { get { return "http://127.0.0.1:" + ((IPEndPoint)m_Listener.LocalEndpoint).Port + "/"; } }

        /// <summary>
        /// A certificate for the host with its key, trusted in Mono's store of the current user
        /// (Mono's own certificate tools: Mono does not support CertificateRequest); untrust removes it.
        /// </summary>
        public static X509Certificate2 TrustedCertificate(string host, out Action untrust)
        {
            Assembly mono = Assembly.Load("Mono.Security, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756");
            RSA key = RSA.Create(2048);
            dynamic builder = Activator.CreateInstance(mono.GetType("Mono.Security.X509.X509CertificateBuilder"));
            builder.SerialNumber = Guid.NewGuid().ToByteArray();
            builder.IssuerName = builder.SubjectName = "CN=" + host;
            builder.NotBefore = DateTime.Now.AddDays(-1);
            builder.NotAfter = DateTime.Now.AddDays(1);
            builder.SubjectPublicKey = key;
            builder.Hash = "SHA256";
            dynamic issued = Activator.CreateInstance(mono.GetType("Mono.Security.X509.X509Certificate"), (byte[])builder.Sign(key));
            dynamic pfx = Activator.CreateInstance(mono.GetType("Mono.Security.X509.PKCS12"));
            pfx.Password = "pfx";
            pfx.AddCertificate(issued);
            pfx.AddPkcs8ShroudedKeyBag(key);
            // Mono's PKCS#12 import loses the key of about one in a hundred of these: such a one is made anew
            X509Certificate2 certificate = new X509Certificate2((byte[])pfx.GetBytes(), "pfx");
            if (!certificate.HasPrivateKey)
                return TrustedCertificate(host, out untrust);
            dynamic trusted = ((dynamic)mono.GetType("Mono.Security.X509.X509StoreManager").GetProperty("NewCurrentUser").GetValue(null)).TrustedRoot;
            // one a stopped run left for the host would be taken in place of this one
            foreach (dynamic left in new List<object>(((System.Collections.IEnumerable)trusted.Certificates).Cast<object>()))
                if (left.SubjectName == "CN=" + host)
                    trusted.Remove(left);
            trusted.Import(issued);
            untrust = () => trusted.Remove(issued);
            return certificate;
        }

        /// <summary>
        /// Runs the steps with the process going through this proxy: WebRequest's default proxy and
        /// the variables Mono's HttpClient reads (local addresses stay direct); all are put back afterwards.
        /// </summary>
        public void Route(Action steps)
        {
            string[] names = { "https_proxy", "http_proxy", "no_proxy" };
            string[] before = names.Select(Environment.GetEnvironmentVariable).ToArray();
            IWebProxy defaultProxy = WebRequest.DefaultWebProxy;
            Environment.SetEnvironmentVariable("https_proxy", Url);
            Environment.SetEnvironmentVariable("http_proxy", Url);
            Environment.SetEnvironmentVariable("no_proxy", "localhost,127.0.0.1");
            WebRequest.DefaultWebProxy = new WebProxy(Url);
            try
            {
                steps();
            }
            finally
            {
                for (int i = 0; i < names.Length; i++)
                    Environment.SetEnvironmentVariable(names[i], before[i]);
                WebRequest.DefaultWebProxy = defaultProxy;
            }
        }

        public void Dispose()
        {
            m_Listener.Stop();
            lock (m_Certificates)
                m_Untrust.ForEach(untrust => untrust());
        }

        private X509Certificate2 Certificate(string host)
        {
            lock (m_Certificates)
            {
                if (!m_Certificates.ContainsKey(host))
                {
                    m_Certificates[host] = TrustedCertificate(host, out Action untrust);
                    m_Untrust.Add(untrust);
                }
                return m_Certificates[host];
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    Stream stream = client.GetStream();
                    string header = ReadHeader(stream);
                    string[] request = header.Substring(0, header.IndexOf('\r')).Split(' ');
                    string host;
                    if (request[0] == "CONNECT")
                    {
                        host = request[1].Split(':')[0];
                        X509Certificate2 certificate = Certificate(host);
                        byte[] established = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
                        stream.Write(established, 0, established.Length);
                        SslStream tunnel = new SslStream(stream);
                        tunnel.AuthenticateAsServer(certificate);
                        stream = tunnel;
                        header = ReadHeader(stream);
                    }
                    else
                    {
                        Uri target = new Uri(request[1]);
                        host = target.Host;
                        header = request[0] + " " + target.PathAndQuery + header.Substring(header.IndexOf(' ', request[0].Length + 1));
                    }
                    Forward(stream, header, host);
                }
            }
            catch (Exception)
            {
                // the client gave up on this connection or its handshake failed: it ends alone
            }
        }

        /// <summary>
        /// Hands one request on to the stand-in and its answer back; the connection is closed
        /// afterwards, so the client opens a new one for its next request.
        /// </summary>
        private void Forward(Stream client, string header, string host)
        {
            StringBuilder request = new StringBuilder();
            int length = 0;
            foreach (string line in header.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string name = line.Split(':')[0].ToLowerInvariant();
                if (name == "content-length")
                    length = int.Parse(line.Substring(line.IndexOf(':') + 1).Trim());
                if (name != "host" && name != "connection" && name != "proxy-connection" && name != "keep-alive")
                    request.Append(line).Append("\r\n");
            }
            request.Append("Host: 127.0.0.1:" + m_TargetPort + "\r\nX-Forwarded-Host: " + host + "\r\nConnection: close\r\n\r\n");
            byte[] body = new byte[length];
            for (int read = 0; read < length;)
                read += client.Read(body, read, length - read);

            using (TcpClient standIn = new TcpClient("127.0.0.1", m_TargetPort))
            {
                Stream server = standIn.GetStream();
                byte[] head = Encoding.ASCII.GetBytes(request.ToString());
                server.Write(head, 0, head.Length);
                server.Write(body, 0, body.Length);
                StringBuilder answer = new StringBuilder();
                foreach (string line in ReadHeader(server).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                    if (!line.StartsWith("Connection:", StringComparison.OrdinalIgnoreCase) && !line.StartsWith("Keep-Alive:", StringComparison.OrdinalIgnoreCase))
                        answer.Append(line).Append("\r\n");
                byte[] answerHead = Encoding.ASCII.GetBytes(answer.Append("Connection: close\r\n\r\n").ToString());
                client.Write(answerHead, 0, answerHead.Length);
                server.CopyTo(client);
                client.Flush();
            }
        }

        /// <summary>Reads a request's or answer's header byte by byte (nothing beyond it).</summary>
        private static string ReadHeader(Stream stream)
        {
            StringBuilder header = new StringBuilder();
            while (header.Length < 4 || header.ToString(header.Length - 4, 4) != "\r\n\r\n")
            {
                int b = stream.ReadByte();
                if (b < 0)
                    throw new IOException("connection closed");
                header.Append((char)b);
            }
            return header.ToString();
        }
    }
}
