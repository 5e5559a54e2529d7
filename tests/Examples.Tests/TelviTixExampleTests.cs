/*
 * Runs the console example's Main against a local TCP port and checks its exit code and output.
 * The first run is against a listener that accepts the connection, and the second is against the
 * same port after the listener has stopped.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Examples.Tests
{
    public class TelviTixExampleTests
    {
        /// <summary>
        /// Runs Main once with the loopback address and the given port, capturing Console.Out and
        /// restoring it in finally even if Main throws.
        /// </summary>
        private static (int Code, string Output) Run(int port)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try { return (TelviTixExample.Program.Main(new[] { "127.0.0.1", port.ToString() }), output.ToString()); }
            finally { Console.SetOut(console); }
        }

        [Fact]
        public void ConsoleEventsReachTheHostingControlThroughTheMulticaster()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            var (code, output) = Run(port);
            Assert.Equal(0, code);
            Assert.Contains("control connected", output);
            Assert.Contains("control disconnected", output);

            // a port that does not answer: the console's error message, and it never connects
            server.Stop();
            (code, output) = Run(port);
            // With nothing listening, Main returns 1 and prints the console's error message
            // instead of the connect events.
            Assert.Equal(1, code);
            Assert.Contains("message VMRC_MESSAGE_ERROR", output);
        }
    }
}
