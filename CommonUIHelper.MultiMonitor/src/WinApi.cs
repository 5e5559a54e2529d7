/*
 * Lists the monitors attached to one display name and returns the same DISPLAY_DEVICE shape on
 * every platform. On Windows NT it asks EnumDisplayDevices for increasing indexes until the call
 * fails. Elsewhere it builds entries from Screen.AllScreens, keeping the screens whose name
 * MonitorTools.GetDeviceName maps to the requested one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CommonUIHelper.MultiMonitor
{
    /// <summary>
    /// Display devices from user32 EnumDisplayDevices on Windows; elsewhere (Mono on X11) the
    /// screens Windows Forms reports stand for them.
    /// </summary>
    public static class WinApi
    {
        /// <summary>
        /// Field order and the fixed string sizes set the marshalled layout, so fields must not be
        /// reordered or resized.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct DISPLAY_DEVICE
        {
            /// <summary>
            /// Byte size of the structure, which has to be filled in before each call.
            /// </summary>
            public int cb;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string DeviceName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceString;
            public int StateFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceKey;
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool EnumDisplayDevices(string lpDevice, uint iDevNum, ref DISPLAY_DEVICE lpDisplayDevice, uint dwFlags);

        /// <summary>
        /// The devices (monitors) attached to the display with the given name ("\\.\DISPLAY1").
        /// </summary>
        public static List<DISPLAY_DEVICE> GetDisplayDevices(string deviceName)
        {
            List<DISPLAY_DEVICE> result = new List<DISPLAY_DEVICE>();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                DISPLAY_DEVICE device = new DISPLAY_DEVICE();
                // cb must hold the marshalled size before the first call.
                device.cb = Marshal.SizeOf(device);
                // Indexes start at 0 and the loop stops at the first false return, so an unknown
                // name gives an empty list.
                for (uint i = 0; EnumDisplayDevices(deviceName, i, ref device, 0); i++)
                {
                    result.Add(device);
                    // The struct is reused for the next index, so cb is set again after each
                    // device is copied into the list.
                    device.cb = Marshal.SizeOf(device);
                }
            }
            else
            {
                foreach (Screen screen in Screen.AllScreens)
                {
                    // Without separate monitor entries, each matching screen stands in for a
                    // device, and its name fills both name fields.
                    if (MonitorTools.GetDeviceName(screen) == deviceName)
                        result.Add(new DISPLAY_DEVICE { DeviceName = screen.DeviceName, DeviceString = screen.DeviceName, StateFlags = screen.Primary ? 4 : 0 });
                }
            }
            return result;
        }
    }
}
