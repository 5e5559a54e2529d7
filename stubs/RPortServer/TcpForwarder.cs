// Part of the RPort and Azure CLI stand-ins (stubs/AzureCli links this file): a tunnel's forwarding.
using System;
using System.Net.Sockets;
using System.Threading;

namespace Stubs
{
    internal static class TcpForwarder
    {
        /// <summary>
        /// Forwards each connection the listener accepts to host:port, both ways, until the listener is
        /// stopped; a connection the target refuses is closed.
        /// </summary>
        public static void Serve(TcpListener listener, string host, int port)
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    try
                    {
                        TcpClient target = new TcpClient(host, port);
                        new Thread(() => Pump(client, target)) { IsBackground = true }.Start();
                        new Thread(() => Pump(target, client)) { IsBackground = true }.Start();
                    }
                    catch (SocketException)
                    {
                        client.Close();
                    }
                }
            }
            // the listener is stopped
            catch (Exception) { }
        }

        private static void Pump(TcpClient from, TcpClient to)
        {
            try
            {
                from.GetStream().CopyTo(to.GetStream());
                to.Client.Shutdown(SocketShutdown.Send);
            }
            catch (Exception) { }
        }
    }
}
