using System;
using System.Drawing;

namespace CloudAdminCommon.Helper
{
    /// <summary>Colors for connection tabs that have none of their own.</summary>
    public static class RandomColorGenerator
    {
        /// <summary>Light tab colors that keep black text readable.</summary>
        private static readonly Color[] TabColors =
        {
            Color.LightSkyBlue, Color.LightGreen, Color.LightSalmon, Color.Khaki, Color.Plum,
            Color.LightCoral, Color.PaleTurquoise, Color.Wheat, Color.LightPink, Color.PaleGreen
        };

        private static readonly Random m_Random = new Random();

        public static Color GetRandomColorFromSet()
        {
            lock (m_Random)
            {
                return TabColors[m_Random.Next(TabColors.Length)];
            }
        }
    }
}
