using System;
using System.Drawing;

namespace CommonHelper.Helper
{
    public static class ScreenHelper
    {
        /// <summary>
        /// The display scaling of the primary screen: its DPI against the standard 96 DPI, e.g.
        /// 1.25 at 120 DPI.
        /// </summary>
        public static float GetScalingFactor()
        {
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return graphics.DpiY / 96f;
            }
        }
    }
}
