#pragma warning disable CS1591
#pragma warning disable CS1573
namespace TelviTix
{
    
    
    [System.Runtime.InteropServices.GuidAttribute("78F322B3-563E-405E-881F-3258FAAF8245")]
    public enum VMRC_ConsoleMessageMode
    {
        
        VMRC_DIALOG_MESSAGES = 0,
        
        VMRC_EVENT_MESSAGES = 1,
        
        VMRC_NO_MESSAGES = 2,
    }

#pragma warning restore CS1591
}
#pragma warning disable CS1591
namespace TelviTix
{
    
    
    [System.Runtime.InteropServices.GuidAttribute("8ED5E048-2152-40CE-A44B-9FA88645C15E")]
    public enum VMRC_ConsoleUIMode
    {
        
        VMRC_CHROMED_MODE = 0,
        
        VMRC_EMBEDDED_MKS_MODE = 1,
        
        VMRC_HEADLESS_MODE = 2,
    }

#pragma warning restore CS1591
}
#pragma warning disable CS1591
namespace TelviTix
{
    
    
    /// <summary>
    /// Unlike the neighbouring enums, this one has no Guid attribute; the known speeds take the
    /// distinct single-bit values 1, 2, 4 and 8.
    /// </summary>
    public enum VMRC_USBDeviceSpeed
    {
        
        VMRC_USB_DEV_SPEED_LOW = 1,
        
        VMRC_USB_DEV_SPEED_FULL = 2,
        
        VMRC_USB_DEV_SPEED_HIGH = 4,
        
        VMRC_USB_DEV_SPEED_SUPER = 8,
        
        /// <summary>
        /// This is int.MinValue, where only the sign bit is set, so it shares no bit with any known
        /// speed.
        /// </summary>
        VMRC_USB_DEV_SPEED_UNKNOWN = -2147483648,
    }

#pragma warning restore CS1591
}
#pragma warning disable CS1591
namespace TelviTix
{
    
    
    [System.Runtime.InteropServices.GuidAttribute("48A41C94-3A30-4434-9C8B-E14904926DB0")]
    public enum VMRC_WindowState
    {
        
        VMRC_WS_UNSET = 0,
        
        VMRC_WS_FULLSCREEN = 1,
        
        VMRC_WS_WINDOWED = 2,
        
        VMRC_WS_ENTERING_FULLSCREEN = 3,
    }

    /// <summary>
    /// ComVisible(false) keeps these delegates out of the COM type export; each string parameter is
    /// marshalled as a BSTR.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IVMwareEmbeddedRemoteConsoleEvents_onDeviceConnectionStateChangeEventHandler(VMRC_ConnectionState deviceConnectionState, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string hostname, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string vmId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string virtualDeviceKey, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string physicalClientDeviceKey, bool userRequested, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string reason);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IVMwareEmbeddedRemoteConsoleEvents_onSizeChangeEventHandler(int width, int height);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IVMwareEmbeddedRemoteConsoleEvents_onWindowStatechangeEventHandler(VMRC_WindowState windowState);
}
#pragma warning restore CS1591
