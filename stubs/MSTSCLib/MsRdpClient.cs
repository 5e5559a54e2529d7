// Stands in for MSTSCLib, the type library of the Remote Desktop ActiveX control: the settings
// objects of the control, its non-scriptable interfaces (keys, credential prompts, the local
// drives and devices offered for redirection) and its extended property bag.
using System;
using System.Collections.Generic;
using System.IO;

namespace MSTSCLib
{
    /// <summary>
    /// Interfaces mirror the control's non-scriptable and extended-settings surface, and
    /// MsRdpClient implements all of them on one object. DriveCollection, DeviceCollection and
    /// CameraRedirConfigCollection all return that same instance, so a drive rescan through any of
    /// them changes what the others read. Nothing here reaches a remote session: keys, the DPI
    /// cursor call and extended properties are only recorded in the object's own state.
    /// </summary>
    public interface IMsRdpClientNonScriptable
    {
        void SendKeys(int numKeys, bool[] pbArrayKeyUp, int[] plKeyData);
        void NotifyRedirectDeviceChange(IntPtr wParam, IntPtr lParam);
    }

    public interface IMsRdpClientNonScriptable2 : IMsRdpClientNonScriptable
    {
    }

    public interface IMsRdpClientNonScriptable3 : IMsRdpClientNonScriptable2
    {
        bool ShowRedirectionWarningDialog { get; set; }
        bool PromptForCredentials { get; set; }
        bool NegotiateSecurityLayer { get; set; }
        bool EnableCredSspSupport { get; set; }
        bool RedirectDynamicDrives { get; set; }
        bool RedirectDynamicDevices { get; set; }
        string ConnectionBarText { get; set; }
        IMsRdpDeviceCollection DeviceCollection { get; }
        IMsRdpDriveCollection DriveCollection { get; }
    }

    public interface IMsRdpClientNonScriptable4 : IMsRdpClientNonScriptable3
    {
        bool PromptForCredsOnClient { get; set; }
    }

    public interface IMsRdpClientNonScriptable5 : IMsRdpClientNonScriptable4
    {
        bool UseMultimon { get; set; }
        bool DisableConnectionBar { get; set; }
        void GetRemoteMonitorsBoundingBox(out int pLeft, out int pTop, out int pRight, out int pBottom);
    }

    public interface IMsRdpClientNonScriptable6 : IMsRdpClientNonScriptable5
    {
    }

    public interface IMsRdpClientNonScriptable7 : IMsRdpClientNonScriptable6
    {
        IMsRdpCameraRedirConfigCollection CameraRedirConfigCollection { get; }
        void DisableDpiCursorScalingForProcess();
    }

    public interface IMsRdpExtendedSettings
    {
        object get_Property(string bstrPropertyName);
        void set_Property(string bstrPropertyName, ref object pValue);
    }

    public interface IMsRdpDrive
    {
        string Name { get; }
        bool RedirectionState { get; set; }
    }

    public interface IMsRdpDriveCollection
    {
        uint DriveCount { get; }
        void RescanDrives(bool vbDynamicRedirection);
        IMsRdpDrive get_DriveByIndex(uint index);
    }

    public interface IMsRdpDevice
    {
        string DeviceInstanceId { get; }
        string FriendlyName { get; }
        bool RedirectionState { get; set; }
    }

    public interface IMsRdpDeviceCollection
    {
        uint DeviceCount { get; }
        void RescanDevices(bool vbDynRedir);
        IMsRdpDevice get_DeviceByIndex(uint index);
        IMsRdpDevice get_DeviceById(string devInstanceId);
    }

    public interface IMsRdpCameraRedirConfig
    {
        bool Redirected { get; set; }
    }

    public interface IMsRdpCameraRedirConfigCollection
    {
        uint Count { get; }
        void Rescan();
        IMsRdpCameraRedirConfig get_ByIndex(uint index);
    }

    /// <summary>The advanced settings (AdvancedSettings to AdvancedSettings9 are this one object).</summary>
    public class MsRdpClientAdvancedSettings
    {
        public int Compress { get; set; } = 1;
        public string PluginDlls { get; set; } = string.Empty;
        public int RDPPort { get; set; } = 3389;
        public bool ConnectToServerConsole { get; set; }
        public bool ConnectToAdministerServer { get; set; }
        public string ClearTextPassword { get; set; } = string.Empty;
        public int minInputSendInterval { get; set; }
        public bool SmartSizing { get; set; }
        public int ContainerHandledFullScreen { get; set; }
        public bool DisplayConnectionBar { get; set; } = true;
        public bool PinConnectionBar { get; set; }
        public int DisableRdpdr { get; set; }
        public bool RedirectClipboard { get; set; }
        public bool RedirectPrinters { get; set; }
        public bool RedirectServerName { get; set; }
        public bool RedirectPorts { get; set; }
        public bool RedirectDrives { get; set; }
        public bool RedirectSmartCards { get; set; }
        public bool RedirectDevices { get; set; }
        public bool RedirectDirectX { get; set; }
        public bool AudioCaptureRedirectionMode { get; set; }
        public int PerformanceFlags { get; set; }
        public int BitmapPersistence { get; set; } = 1;
        public string LoadBalanceInfo { get; set; } = string.Empty;
        public uint AuthenticationLevel { get; set; }
        public string AuthenticationServiceClass { get; set; } = string.Empty;
        public bool EnableAutoReconnect { get; set; } = true;
        public int MaxReconnectAttempts { get; set; } = 20;
        public bool RelativeMouseMode { get; set; }
        public bool EnableSuperPan { get; set; }
        public uint SuperPanAccelerationFactor { get; set; } = 1;
        public uint NetworkConnectionType { get; set; }
        public uint AudioQualityMode { get; set; }
        public uint VideoPlaybackMode { get; set; }
        public bool BandwidthAutoDetect { get; set; } = true;
        public int ClientProtocolSpec { get; set; }
    }

    /// <summary>The secured settings (SecuredSettings to SecuredSettings3 are this one object).</summary>
    public class MsRdpClientSecuredSettings
    {
        public string StartProgram { get; set; } = string.Empty;
        public string WorkDir { get; set; } = string.Empty;
        public int AudioRedirectionMode { get; set; }
        public int KeyboardHookMode { get; set; } = 2;
        public string PCB { get; set; } = string.Empty;
    }

    /// <summary>The gateway settings (TransportSettings and TransportSettings2 are this one object).</summary>
    public class MsRdpClientTransportSettings
    {
        public string GatewayHostname { get; set; } = string.Empty;
        public uint GatewayUsageMethod { get; set; }
        public uint GatewayProfileUsageMethod { get; set; }
        public uint GatewayCredsSource { get; set; }
        public uint GatewayCredSharing { get; set; }
        public string GatewayAccessToken { get; set; } = string.Empty;
        public string GatewayUsername { get; set; } = string.Empty;
        public string GatewayPassword { get; set; } = string.Empty;
        public string GatewayDomain { get; set; } = string.Empty;
    }

    /// <summary>
    /// The control's object behind GetOcx: the non-scriptable settings, the keys sent, the local
    /// drives and devices offered for redirection and the extended properties.
    /// </summary>
    public class MsRdpClient : IMsRdpClientNonScriptable7, IMsRdpExtendedSettings, IMsRdpDriveCollection, IMsRdpDeviceCollection, IMsRdpCameraRedirConfigCollection
    {
        private readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly List<Drive> m_Drives = new List<Drive>();
        private readonly List<IMsRdpDevice> m_Devices = new List<IMsRdpDevice>();
        private readonly List<IMsRdpCameraRedirConfig> m_Cameras = new List<IMsRdpCameraRedirConfig>();

        /// <summary>The keys sent, as scan code and key-up flag.</summary>
        public List<KeyValuePair<int, bool>> SentKeys { get; } = new List<KeyValuePair<int, bool>>();

        public bool ShowRedirectionWarningDialog { get; set; } = true;
        public bool PromptForCredentials { get; set; } = true;
        public bool NegotiateSecurityLayer { get; set; } = true;
        public bool EnableCredSspSupport { get; set; } = true;
        public bool RedirectDynamicDrives { get; set; }
        public bool RedirectDynamicDevices { get; set; }
        public string ConnectionBarText { get; set; } = string.Empty;
        public bool PromptForCredsOnClient { get; set; }
        public bool UseMultimon { get; set; }
        public bool DisableConnectionBar { get; set; }

        /// <summary>The remote desktop's size, which the control sets on connecting.</summary>
        internal int DesktopWidth { get; set; }
        internal int DesktopHeight { get; set; }

        /// <summary>
        /// The real control sends these keys into the remote session; this stub only appends each
        /// scan code and key-up pair to SentKeys. It reads numKeys entries from both arrays, so an
        /// array shorter than numKeys throws IndexOutOfRangeException.
        /// </summary>
        public void SendKeys(int numKeys, bool[] pbArrayKeyUp, int[] plKeyData)
        {
            for (int i = 0; i < numKeys; i++)
                SentKeys.Add(new KeyValuePair<int, bool>(plKeyData[i], pbArrayKeyUp[i]));
        }

        /// <summary>
        /// The real control takes the WM_DEVICECHANGE message parameters here; this stub ignores
        /// wParam and lParam and only rescans the local drives. Newly seen drives are marked for
        /// redirection when RedirectDynamicDrives is set.
        /// </summary>
        public void NotifyRedirectDeviceChange(IntPtr wParam, IntPtr lParam)
        {
            RescanDrives(RedirectDynamicDrives);
        }

        /// <summary>True once the mouse cursor is no longer scaled for the screen's DPI.</summary>
        public bool DpiCursorScalingDisabled { get; private set; }

        /// <summary>
        /// The real control changes cursor scaling for the whole process; this stub only sets
        /// DpiCursorScalingDisabled.
        /// </summary>
        public void DisableDpiCursorScalingForProcess()
        {
            DpiCursorScalingDisabled = true;
        }

        public void GetRemoteMonitorsBoundingBox(out int pLeft, out int pTop, out int pRight, out int pBottom)
        {
            pLeft = 0;
            pTop = 0;
            pRight = DesktopWidth;
            pBottom = DesktopHeight;
        }

        public object get_Property(string bstrPropertyName)
        {
            object value;
            return m_Properties.TryGetValue(bstrPropertyName, out value) ? value : null;
        }

        public void set_Property(string bstrPropertyName, ref object pValue)
        {
            m_Properties[bstrPropertyName] = pValue;
        }

        public IMsRdpDriveCollection DriveCollection
        {
            get { return this; }
        }

        public IMsRdpDeviceCollection DeviceCollection
        {
            get { return this; }
        }

        public uint DriveCount
        {
            get { return (uint)m_Drives.Count; }
        }

        /// <summary>Reads the local drives again; a drive already known keeps its redirection state.</summary>
        public void RescanDrives(bool vbDynamicRedirection)
        {
            List<Drive> drives = new List<Drive>();
            foreach (DriveInfo info in DriveInfo.GetDrives())
            {
                if (info.DriveType != DriveType.Fixed && info.DriveType != DriveType.Removable && info.DriveType != DriveType.Network && info.DriveType != DriveType.CDRom)
                    continue;
                Drive known = m_Drives.Find(cp => cp.Name == info.Name);
                drives.Add(known ?? new Drive(info.Name, vbDynamicRedirection));
            }
            m_Drives.Clear();
            m_Drives.AddRange(drives);
        }

        public IMsRdpDrive get_DriveByIndex(uint index)
        {
            return m_Drives[(int)index];
        }

        /// <summary>Plug and play devices are not offered here: the list stays empty.</summary>
        public uint DeviceCount
        {
            get { return (uint)m_Devices.Count; }
        }

        public void RescanDevices(bool vbDynRedir)
        {
            m_Devices.Clear();
        }

        public IMsRdpDevice get_DeviceByIndex(uint index)
        {
            return m_Devices[(int)index];
        }

        public IMsRdpDevice get_DeviceById(string devInstanceId)
        {
            return m_Devices.Find(cp => cp.DeviceInstanceId == devInstanceId);
        }

        public IMsRdpCameraRedirConfigCollection CameraRedirConfigCollection
        {
            get { return this; }
        }

        /// <summary>Cameras are not offered here: the list stays empty.</summary>
        public uint Count
        {
            get { return (uint)m_Cameras.Count; }
        }

        public void Rescan()
        {
            m_Cameras.Clear();
        }

        public IMsRdpCameraRedirConfig get_ByIndex(uint index)
        {
            return m_Cameras[(int)index];
        }

        private class Drive : IMsRdpDrive
        {
            public Drive(string name, bool redirect)
            {
                Name = name;
                RedirectionState = redirect;
            }

            public string Name { get; }
            public bool RedirectionState { get; set; }
        }
    }
}
