/*
 * Returns display-configuration device names on any platform so callers always get a list of the
 * same type. On Windows NT they come from a WMI query of Win32_DisplayConfiguration; otherwise
 * there is one entry per Screen that Windows Forms reports.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;

namespace CommonUIHelper.MultiMonitor
{
    /// <summary>
    /// Graphic cards from WMI (Win32_DisplayConfiguration) on Windows; elsewhere (Mono, no WMI)
    /// one entry per display Windows Forms reports.
    /// </summary>
    public static class Wmi
    {
        /// <summary>
        /// Carries only the DeviceName column the query selects.
        /// </summary>
        public class Win32_DisplayConfiguration
        {
            public string DeviceName { get; set; }
        }

        public static List<Win32_DisplayConfiguration> GetGraphicCards()
        {
            List<Win32_DisplayConfiguration> result = new List<Win32_DisplayConfiguration>();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // The searcher is disposed after enumeration. Each result row contributes its
                // DeviceName, cast directly to string.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT DeviceName FROM Win32_DisplayConfiguration"))
                {
                    foreach (ManagementBaseObject obj in searcher.Get())
                        result.Add(new Win32_DisplayConfiguration { DeviceName = (string)obj["DeviceName"] });
                }
            }
            else
            {
                foreach (Screen screen in Screen.AllScreens)
                    result.Add(new Win32_DisplayConfiguration { DeviceName = screen.DeviceName });
            }
            return result;
        }
    }
}
