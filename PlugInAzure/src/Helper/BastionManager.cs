/*
 * Starts and stops Azure Bastion tunnels through the az CLI, each on a loopback port chosen by
 * probing. StartBastionTunnel picks a port and launches the CLI on a background thread, which
 * registers the process under that port in a shared static dictionary. It then returns the port
 * after an optional wait. StopBastionTunnel removes that entry and kills the process. The
 * registration lets the thread tell a deliberate stop from a failure, so a tunnel stopped any
 * other way may still raise an error box.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using CloudAdminAPI.DataObjects;

namespace PlugInAzure.Helper
{
    public static class BastionManager
    {
        /// <summary>
        /// Maps each local port to its running CLI process; tunnel threads add entries and
        /// StopBastionTunnel removes them.
        /// </summary>
        private static Dictionary<int, Process> bastionProcesses = new Dictionary<int, System.Diagnostics.Process>();
        private static int GetNextAvailablePort(int startPort = 3390)
        {
            int currentPort = startPort;
            // Probes upward one port at a time from startPort; for example, with 3390 and 3391
            // taken, the result is 3392.
            while (IsPortInUse(currentPort))
            {
                currentPort++;
            }
            return currentPort;
        }

        private static bool IsPortInUse(int port)
        {
            bool inUse = false;
            try
            {
                // A port counts as in use when a listener on the loopback address cannot bind it;
                // a successful bind is released straight away.
                TcpListener listener = new TcpListener(IPAddress.Loopback, port);
                listener.Start();
                listener.Stop();
            }
            catch (SocketException)
            {
                inUse = true;
            }
            return inUse;
        }

        private static string QuoteArgument(string value)
        {
            if (value == null)
            {
                return "\"\"";
            }
            // Strips double quotes, percent signs and line breaks, then wraps the value in quotes,
            // so the value cannot close the quoted argument or trigger cmd.exe variable expansion;
            // null becomes an empty quoted string.
            return "\"" + value.Replace("\"", string.Empty).Replace("%", string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty) + "\"";
        }

        public static int StartBastionTunnel(ConnectionProtocols protocol, string bastionName, string resourceGroup, string vmResourceId, int resourcePort, int waitTime)
        {
            int localPort;

            // SSH tunnels search for a free port from 5000, and every other protocol from 3390.
            if (protocol == ConnectionProtocols.SSH)
            {
                localPort = GetNextAvailablePort(5000);
            }
            else
            {
                localPort = GetNextAvailablePort(3390);
            }
            Thread thread = new Thread(() =>
            {
                // On Unix the az binary is run directly; elsewhere it is started through cmd.exe
                // /C, so quoting must also hold for cmd.
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    FileName = Environment.OSVersion.Platform == PlatformID.Unix ? "az" : "cmd.exe",
                    Arguments = (Environment.OSVersion.Platform == PlatformID.Unix ? "" : "/C az ") + $"network bastion tunnel --name {QuoteArgument(bastionName)} --resource-group {QuoteArgument(resourceGroup)} --target-resource-id {QuoteArgument(vmResourceId)} --port {localPort} --resource-port {resourcePort}",
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false,
                    CreateNoWindow = true
                };

                Process process = new Process
                {
                    StartInfo = startInfo
                };
                process.Start();
                // The process is registered only inside the thread, after Start, so it may not yet
                // be in the dictionary when the port is returned.
                bastionProcesses[localPort] = process;
                // The CLI writes its errors and notes to standard error; standard output is only drained.
                process.BeginOutputReadLine();
                // Reading standard error to the end blocks this thread until the CLI closes that
                // stream, normally when the tunnel ends.
                string output = process.StandardError.ReadToEnd();
                process.WaitForExit();
                // A tunnel that StopBastionTunnel ended is no longer registered, and its notes are no error.
                if (!string.IsNullOrEmpty(output) && process.ExitCode != 0 && bastionProcesses.ContainsValue(process))
                {
                    MessageBox.Show(output);
                }
            })
            {
                IsBackground = true
            };
            thread.Start();
            // waitTime is in seconds, so 5 sleeps 5000 ms; zero or a negative value returns the
            // port at once.
            if (waitTime > 0)
            {
                Thread.Sleep(waitTime * 1000); // Wait for the tunnel to establish with the specified wait time
            }
            return localPort;
        }

        public static void StopBastionTunnel(int localPort)
        {
            // An unknown or already stopped port is ignored.
            if (bastionProcesses.ContainsKey(localPort))
            {
                Process process = bastionProcesses[localPort];
                bastionProcesses.Remove(localPort);
                if (!process.HasExited)
                {
                    // the tunnel's thread still waits for its exit: it is killed, not disposed
                    process.Kill();
                }
            }
        }
    }
}
