using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CloudAdminCommon.Access;
using CommonHelper.License;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// Help > Check for updates asks the update server through the profile's proxy.
    /// </summary>
    public class UpdateCheckTests
    {
        [Fact]
        public void CheckForUpdatesAsksThroughTheProfilesProxyAndReportsTheOutcome()
        {
            string version = null;
            TcpListener proxy = StartProxy(path => path == "/update/version.txt" ? version : "01.01.2000", out Action untrust);
            try
            {
                MainWindow.Open("update", desktop =>
                {
                    UseProxy(proxy);
                    version = typeof(Desktop).Assembly.GetName().Version.ToString();
                    Assert.Equal("No update available", CheckForUpdates(desktop, out _));
                    version = "0.9.0.0";
                    Assert.Equal("Newer version", CheckForUpdates(desktop, out _));
                    proxy.Stop();
                    Assert.Equal("Update check failed", CheckForUpdates(desktop, out _));
                });
            }
            finally
            {
                proxy.Stop();
                untrust();
            }
        }

        /// <summary>
        /// A version published later is offered; its offer reads the licence's maintenance end,
        /// so the test stands behind the licence check with the licence a passed check leaves.
        /// </summary>
        [Fact]
        public void ALaterVersionIsOfferedAndSaysWhenTheMaintenanceHasEnded()
        {
            TcpListener proxy = StartProxy(path => path == "/update/version.txt" ? "99.0.0.0" : "01.01.2020", out Action untrust);
            try
            {
                MainWindow.Open("update-available", desktop =>
                {
                    UseProxy(proxy);
                    try
                    {
                        LicenseClass license = MainWindow.PassedLicense(ProductType.Standard);
                        license.MaintenanceEnd = new DateTime(2021, 1, 1);
                        Assert.Equal("Update available", CheckForUpdates(desktop, out string text));
                        Assert.Equal("An update is available. Do you want to open the update page?", text);
                        license.MaintenanceEnd = new DateTime(2019, 12, 31);
                        Assert.Equal("Update available", CheckForUpdates(desktop, out text));
                        Assert.Equal("An update is available, but your maintenance has ended. Do you want to open the update page?", text);
                    }
                    finally
                    {
                        ConfigDataAccessor.ResetCachedSettings();
                    }
                });
            }
            finally
            {
                proxy.Stop();
                untrust();
            }
        }

        /// <summary>
        /// A proxy that asks for a login gets the one the profile keeps for it.
        /// </summary>
        [Fact]
        public void AProxyThatAsksForItsLoginGetsTheProfilesProxyLogin()
        {
            TcpListener proxy = StartProxy(path => path == "/update/version.txt" ? "0.9.0.0" : "01.01.2000", out Action untrust, "proxyuser:proxypwd");
            try
            {
                MainWindow.Open("update-proxy-login", desktop =>
                {
                    UseProxy(proxy);
                    Assert.Equal("Newer version", CheckForUpdates(desktop, out _));
                });
            }
            finally
            {
                proxy.Stop();
                untrust();
            }
        }

        /// <summary>The profile's proxy (with its login) is the local proxy.</summary>
        private static void UseProxy(TcpListener proxy)
        {
            ProfileAccessor.Profile.UseProxy = true;
            ProfileAccessor.Profile.ProxyUrl = "http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port + "/";
            ProfileAccessor.Profile.ProxyUser = "proxyuser";
            ProfileAccessor.Profile.ProxyPwd = prileno.vSIT2.vSecureIT2.Encrypt("proxypwd");
            ProfileAccessor.SaveProfile();
        }

        /// <summary>
        /// Clicks Help > Check for updates and closes its message box (no download page is
        /// opened); returns its title and its text.
        /// </summary>
        private static string CheckForUpdates(Desktop desktop, out string text)
        {
            string title = null, shown = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(openForm => openForm.Modal && openForm.Visible);
                if (box == null)
                    return;
                timer.Dispose();
                title = box.Text;
                shown = MainWindow.Field<string>(box, "msgbox_text");
                box.Close();
            };
            timer.Start();
            MainWindow.Call(desktop, "barButtonItemCheckForUpdates_ItemClick", null, null);
            text = shown;
            return title;
        }

        /// <summary>
        /// A proxy on a free local port that intercepts https like a company proxy whose
        /// certificate the user trusts: it opens the tunnel a request asks for and answers there
        /// itself with the text for the requested path. untrust removes the trust again. With a
        /// login ("user:password") it opens the tunnel only for a request that gives that login.
        /// </summary>
        private static TcpListener StartProxy(Func<string, string> answer, out Action untrust, string login = null)
        {
            X509Certificate2 certificate = InterceptingProxy.TrustedCertificate("www.rocketremotedesktop.com", out untrust);

            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            try
                            {
                                NetworkStream stream = client.GetStream();
                                string request = ReadHeader(stream);
                                if (login != null && !request.Contains("Proxy-Authorization: Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(login)) + "\r\n"))
                                {
                                    byte[] refused = Encoding.ASCII.GetBytes("HTTP/1.1 407 Proxy Authentication Required\r\nProxy-Authenticate: Basic realm=\"proxy\"\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                                    stream.Write(refused, 0, refused.Length);
                                    continue;
                                }
                                byte[] established = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
                                stream.Write(established, 0, established.Length);
                                using (SslStream tunnel = new SslStream(stream))
                                {
                                    tunnel.AuthenticateAsServer(certificate);
                                    string body = answer(ReadHeader(tunnel).Split(' ')[1]);
                                    byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
                                    tunnel.Write(reply, 0, reply.Length);
                                }
                            }
                            catch (IOException)
                            {
                                // the client gave up on this connection; the next one is served
                            }
                        }
                }
                catch (SocketException)
                {
                    // the listener was stopped
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        /// <summary>Reads a request's header byte by byte (nothing beyond it) and returns it, its first line first.</summary>
        private static string ReadHeader(Stream stream)
        {
            string header = string.Empty;
            while (!header.EndsWith("\r\n\r\n"))
                header += (char)stream.ReadByte();
            return header;
        }
    }
}
