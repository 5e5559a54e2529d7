using System;
using System.Runtime.InteropServices;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// The Windows Terminal Services API (wtsapi32.dll): sessions of a server. Where the API does
    /// not exist (not Windows) the calls throw DllNotFoundException; callers report that.
    /// </summary>
    public static class WtsApiWrapper
    {
        public enum WTS_INFO_CLASS
        {
            WTSInitialProgram = 0,
            WTSApplicationName = 1,
            WTSWorkingDirectory = 2,
            WTSOEMId = 3,
            WTSSessionId = 4,
            WTSUserName = 5,
            WTSWinStationName = 6,
            WTSDomainName = 7,
            WTSConnectState = 8,
            WTSClientBuildNumber = 9,
            WTSClientName = 10,
            WTSClientDirectory = 11,
            WTSClientProductId = 12,
            WTSClientHardwareId = 13,
            WTSClientAddress = 14,
            WTSClientDisplay = 15,
            WTSClientProtocolType = 16
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct WTS_SESSION_INFO
        {
            public int SessionID;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pWinStationName;
            public int State;
        }

        [DllImport("wtsapi32.dll", SetLastError = true)]
        public static extern IntPtr WTSOpenServer(string pServerName);

        [DllImport("wtsapi32.dll")]
        public static extern void WTSCloseServer(IntPtr hServer);

        [DllImport("wtsapi32.dll", SetLastError = true)]
        public static extern bool WTSEnumerateSessions(IntPtr hServer, int reserved, int version, ref IntPtr ppSessionInfo, ref int pCount);

        [DllImport("wtsapi32.dll", SetLastError = true)]
        public static extern bool WTSQuerySessionInformation(IntPtr hServer, int sessionId, WTS_INFO_CLASS wtsInfoClass, out IntPtr ppBuffer, out int pBytesReturned);

        [DllImport("wtsapi32.dll")]
        public static extern void WTSFreeMemory(IntPtr pMemory);

        [DllImport("wtsapi32.dll", SetLastError = true)]
        public static extern bool WTSLogoffSession(IntPtr hServer, int sessionId, bool wait);

        [DllImport("wtsapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool WTSSendMessage(IntPtr hServer, int sessionId, string title, int titleLength, string message, int messageLength, int style, int timeout, out int response, bool wait);

        /// <summary>shutdownFlag: WTS_WSD_REBOOT (4) or WTS_WSD_POWEROFF (8).</summary>
        [DllImport("wtsapi32.dll", SetLastError = true)]
        public static extern bool WTSShutdownSystem(IntPtr hServer, int shutdownFlag);

        public const int WTS_WSD_REBOOT = 0x00000004;
        public const int WTS_WSD_POWEROFF = 0x00000008;

        /// <summary>A text value of a session on the local server; null when it cannot be read.</summary>
        public static string QuerySessionInformation(int sessionId, WTS_INFO_CLASS infoClass)
        {
            return QuerySessionInformation(IntPtr.Zero, sessionId, infoClass);
        }

        /// <summary>A text value of a session on the server; null when it cannot be read.</summary>
        public static string QuerySessionInformation(IntPtr server, int sessionId, WTS_INFO_CLASS infoClass)
        {
            IntPtr buffer;
            int bytes;
            if (!WTSQuerySessionInformation(server, sessionId, infoClass, out buffer, out bytes))
                return null;
            try
            {
                if (infoClass == WTS_INFO_CLASS.WTSClientProtocolType)
                    return Marshal.ReadInt16(buffer).ToString();
                // WTS_CLIENT_ADDRESS: the family (AF_INET = 2), then the IPv4 bytes from the
                // third byte of the address on, given as "192.168.0.1"; other families give "".
                if (infoClass == WTS_INFO_CLASS.WTSClientAddress)
                    return Marshal.ReadInt32(buffer) == 2 ? string.Join(".", Marshal.ReadByte(buffer, 6), Marshal.ReadByte(buffer, 7), Marshal.ReadByte(buffer, 8), Marshal.ReadByte(buffer, 9)) : string.Empty;
                return Marshal.PtrToStringAnsi(buffer);
            }
            finally
            {
                WTSFreeMemory(buffer);
            }
        }
    }
}
