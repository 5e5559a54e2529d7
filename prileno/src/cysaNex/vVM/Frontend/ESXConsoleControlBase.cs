using System.Windows.Forms;

namespace prileno.cysaNex.vVM.Frontend
{
    /// <summary>
    /// The console of an ESX virtual machine as its host window uses it: connect with the server's
    /// address and a WebMKS ticket, reconnect with a new ticket, disconnect, and the console's
    /// screen and keyboard actions.
    /// </summary>
    public abstract class ESXConsoleControlBase : UserControl
    {
        public abstract bool IsConnected { get; }

        public abstract string vSphereClientVersion { get; set; }

        public abstract int ScreenHeight { get; }

        public abstract int ScreenWidth { get; }

        public abstract bool Connect(string vcenterServerAddress, string webMKSTicket, string Identifier, Control parentControl);

        public abstract bool Reconnect(string webMKSTicket);

        public abstract bool Disconnect();

        public abstract void SetFullScreen(bool fullScreen);

        public abstract bool SendControlAltDelete();
    }
}
