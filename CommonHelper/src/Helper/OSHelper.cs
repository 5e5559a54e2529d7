using System;

namespace CommonHelper.Helper
{
    public static class OSHelper
    {
        public enum Platform
        {
            X86,
            X64
        }

        /// <summary>
        /// Platform of the operating system (not of this process).
        /// </summary>
        public static Platform GetPlatform()
        {
            return Environment.Is64BitOperatingSystem ? Platform.X64 : Platform.X86;
        }

        public static bool Is64BitProc()
        {
            return Environment.Is64BitProcess;
        }
    }
}
