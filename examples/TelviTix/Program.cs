// Example: hosts the remote console in AxEvteToRemoteConsole, connects it to HOST PORT and prints the
// events that reach the control through its event multicaster.
//   mono TelviTixExample.exe HOST PORT
using System;
using AxTelviTix;
using RemoteConsole;

namespace TelviTixExample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            RemoteConsoleControl console = new RemoteConsoleControl();
            bool connected = false;
            using (AxEvteToRemoteConsole control = new AxEvteToRemoteConsole(console))
            {
                control.OnonMessage += (sender, e) => Console.WriteLine("message " + e.msgType + ": " + e.message);
                control.OnonConnectionStateChange += (sender, e) =>
                {
                    connected |= e.connected;
                    Console.WriteLine((sender == control ? "control " : "other ") + (e.connected ? "connected" : "disconnected"));
                };
                console.Connect(args[0], int.Parse(args[1]));
                console.Disconnect();
            }
            return connected ? 0 : 1;
        }
    }
}
