using System;
using System.Drawing;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Colours for the gradient of connection tabs.
    /// </summary>
    public static class GradientColorHelper
    {
        /// <summary>
        /// The colour with each channel multiplied by factor (below 1 darker, above 1 lighter).
        /// </summary>
        public static Color AdjustBrightness(Color color, float factor)
        {
            return Color.FromArgb(color.A, Scale(color.R, factor), Scale(color.G, factor), Scale(color.B, factor));
        }

        private static int Scale(int channel, float factor)
        {
            return Math.Max(0, Math.Min(255, (int)Math.Round(channel * factor)));
        }
    }
}
