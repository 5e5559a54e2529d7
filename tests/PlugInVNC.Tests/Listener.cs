/*
 * Runs a TCP server on a system-chosen loopback port. A background thread accepts each client,
 * writes the fixed greeting and keeps the client open until Dispose, counting accepts so tests can
 * wait on Accepted. ClosedPort gives a port that refuses connections. Wait pumps the UI message
 * loop while polling a condition, and the connection tests do all their waiting through it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// A server on 127.0.0.1 for the connection tests: accepts connections, sends each the
    /// greeting and holds it open until disposed.
    /// </summary>
    internal sealed class Listener : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which Port reads back after Start.
        /// </summary>
        private readonly TcpListener m_Server = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<TcpClient> m_Clients = new List<TcpClient>();
        /// <summary>
        /// Written with Interlocked by the accept thread and read by tests on the UI thread.
        /// </summary>
        private int m_Accepted;

        public Listener(string greeting)
        {
            m_Server.Start();
            byte[] bytes = Encoding.ASCII.GetBytes(greeting);
            new Thread(() =>
            {
                try
                {
                    // The loop only ends when Stop in Dispose makes AcceptTcpClient throw, which
                    // the catch below treats as the end.
                    while (true)
                    {
                        TcpClient client = m_Server.AcceptTcpClient();
                        client.GetStream().Write(bytes, 0, bytes.Length);
                        // Clients are kept only so Dispose can close them; until then every
                        // accepted connection stays open.
                        lock (m_Clients)
                            m_Clients.Add(client);
                        Interlocked.Increment(ref m_Accepted);
                    }
                }
                catch (Exception)
                {
                    // stopped
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>A port on 127.0.0.1 that nobody listens on.</summary>
        public static int ClosedPort()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            // The port is read before Stop; after Stop nothing listens there, though another
            // process could take it.
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            server.Stop();
            return port;
        }

        public int Port
        {
            get { return ((IPEndPoint)m_Server.LocalEndpoint).Port; }
        }

        public int Accepted
        {
            get { return m_Accepted; }
        }

        public void Dispose()
        {
            m_Server.Stop();
            lock (m_Clients)
                m_Clients.ForEach(client => client.Close());
        }

        /// <summary>Lets the window work until the condition holds (at most 30 s).</summary>
        public static void Wait(Func<bool> condition)
        {
            // 300 rounds of 100 ms bound the wait to about 30 s; DoEvents lets window messages and
            // WinForms timers run, since tests wait on the UI thread.
            for (int i = 0; i < 300 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            // The condition is checked once more after the loop, so running out of time fails the
            // test.
            Assert.True(condition());
        }
    }
}
