using System;

namespace CloudVaultPlugIns.Tests
{
    /// <summary>
    /// A server stand-in of stubs/ started on a free port of 127.0.0.1 with the data the test seeds
    /// (it reads the data file again on every request).
    /// </summary>
    internal sealed class Server : IDisposable
    {
        private readonly System.Diagnostics.Process m_Process;
        private readonly string m_DataFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "rrd-server-" + Guid.NewGuid().ToString("N") + ".json");

        public Server(string program, object data)
        {
            Seed(data);
            System.Net.Sockets.TcpListener free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            Port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string exe = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(Server).Assembly.Location), program + ".exe");
            m_Process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "\"" + exe + "\" " + Port + " \"" + m_DataFile + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            m_Process.StandardOutput.ReadLine();
        }

        public int Port { get; }

        public string Url => "http://127.0.0.1:" + Port;

        public void Seed(object data)
        {
            System.IO.File.WriteAllText(m_DataFile, Newtonsoft.Json.JsonConvert.SerializeObject(data));
        }

        public void Dispose()
        {
            if (!m_Process.HasExited)
                m_Process.Kill();
            m_Process.WaitForExit();
            System.IO.File.Delete(m_DataFile);
        }
    }
}
