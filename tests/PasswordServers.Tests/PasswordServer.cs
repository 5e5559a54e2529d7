using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json;

namespace PasswordServers.Tests
{
    /// <summary>
    /// A server stand-in of stubs/ started on a free port of 127.0.0.1 with the data the test seeds
    /// (it reads the data file again on every request).
    /// </summary>
    internal sealed class PasswordServer : IDisposable
    {
        private readonly Process m_Process;
        private readonly string m_DataFile = Path.Combine(Path.GetTempPath(), "rrd-server-" + Guid.NewGuid().ToString("N") + ".json");

        public PasswordServer(string program, object data, string arguments = "")
        {
            Seed(data);
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string exe = Path.Combine(Path.GetDirectoryName(typeof(PasswordServer).Assembly.Location), program + ".exe");
            m_Process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + Port + " \"" + m_DataFile + "\" " + arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            m_Process.StandardOutput.ReadLine();
        }

        public int Port { get; }

        public string Url => "http://127.0.0.1:" + Port + "/";

        public void Seed(object data)
        {
            File.WriteAllText(m_DataFile, JsonConvert.SerializeObject(data));
        }

        /// <summary>The data as the stand-in keeps it now.</summary>
        public Newtonsoft.Json.Linq.JObject Data => Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(m_DataFile));

        public void Dispose()
        {
            if (!m_Process.HasExited)
                m_Process.Kill();
            m_Process.WaitForExit();
            File.Delete(m_DataFile);
        }
    }
}
