#pragma warning disable 1591
namespace TelviTix
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// onMessage receives these values as plain integers across COM, so each member must keep its
    /// explicit number.
    /// </summary>
    public enum MessageType
    {
        VMRC_MESSAGE_INFO = 0,

        VMRC_MESSAGE_WARNING = 1,

        VMRC_MESSAGE_ERROR = 2,
    }

    /// <summary>
    /// Declares no members, so only its default value 0 exists as a named state here.
    /// </summary>
    public enum VMRC_ConnectionState
    {
    }

    /// <summary>
    /// Outgoing event interface of the remote console: the console calls these on every sink advised
    /// on its connection point.
    /// </summary>
    [ComVisible(true)]
    [Guid("10B52B50-3887-4507-8653-A8EB64580CCE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IVMwareRemoteConsoleEvents
    {
        /// <summary>
        /// The text arrives as a COM BSTR and is marshaled into an ordinary .NET string before any
        /// handler sees it.
        /// </summary>
        void onMessage(MessageType msgType, [MarshalAs(UnmanagedType.BStr)] string message);

        void onConnectionStateChange(bool connected);

        void onDeviceConnectionStateChange(bool connected, [MarshalAs(UnmanagedType.BStr)] string key, [MarshalAs(UnmanagedType.BStr)] string clientDevice);
    }

    /// <summary>
    /// The three delegate types are hidden from COM. Each carries exactly the parameters of one
    /// event, so a handler can be passed straight into a sink.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IVMwareRemoteConsoleEvents_onMessageEventHandler(MessageType msgType, [MarshalAs(UnmanagedType.BStr)] string message);

    [ComVisible(false)]
    public delegate void _IVMwareRemoteConsoleEvents_onConnectionStateChangeEventHandler(bool connected);

    [ComVisible(false)]
    public delegate void _IVMwareRemoteConsoleEvents_onDeviceConnectionStateChangeEventHandler(bool connected, [MarshalAs(UnmanagedType.BStr)] string key, [MarshalAs(UnmanagedType.BStr)] string clientDevice);

    /// <summary>
    /// The .NET side of the event interface: each handler added is advised as a sink of its own.
    /// </summary>
    [ComVisible(false)]
    public interface _IVMwareRemoteConsoleEvents_Event
    {
        void add_onMessage(_IVMwareRemoteConsoleEvents_onMessageEventHandler handler);

        void remove_onMessage(_IVMwareRemoteConsoleEvents_onMessageEventHandler handler);

        void add_onConnectionStateChange(_IVMwareRemoteConsoleEvents_onConnectionStateChangeEventHandler handler);

        void remove_onConnectionStateChange(_IVMwareRemoteConsoleEvents_onConnectionStateChangeEventHandler handler);

        void add_onDeviceConnectionStateChange(_IVMwareRemoteConsoleEvents_onDeviceConnectionStateChangeEventHandler handler);

        void remove_onDeviceConnectionStateChange(_IVMwareRemoteConsoleEvents_onDeviceConnectionStateChangeEventHandler handler);
    }

    /// <summary>
    /// One advised sink: hands each console event to the one delegate it was created for.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed class _IVMwareRemoteConsoleEvents_SinkHelper : _IVMwareRemoteConsoleEvents
    {
        /// <summary>
        /// Holds the cookie of this sink's connection-point registration. The same number is needed
        /// to undo that registration later.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Each sink is given one of these three delegates. The other two stay null, so events that
        /// sink was not created for fall through the null checks below and are dropped.
        /// </summary>
        public _IVMwareRemoteConsoleEvents_onMessageEventHandler m_onMessageDelegate;

        public _IVMwareRemoteConsoleEvents_onConnectionStateChangeEventHandler m_onConnectionStateChangeDelegate;

        public _IVMwareRemoteConsoleEvents_onDeviceConnectionStateChangeEventHandler m_onDeviceConnectionStateChangeDelegate;

        public void onMessage(MessageType msgType, string message)
        {
            // A null delegate drops the call. An exception thrown by a handler leaves this method
            // and goes back towards the console.
            m_onMessageDelegate?.Invoke(msgType, message);
        }

        public void onConnectionStateChange(bool connected)
        {
            m_onConnectionStateChangeDelegate?.Invoke(connected);
        }

        public void onDeviceConnectionStateChange(bool connected, string key, string clientDevice)
        {
            m_onDeviceConnectionStateChangeDelegate?.Invoke(connected, key, clientDevice);
        }
    }
}
