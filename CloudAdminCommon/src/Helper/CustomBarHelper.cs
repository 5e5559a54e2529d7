using System.Drawing;
using DevExpress.XtraBars;

namespace CloudAdminCommon.Helper
{
    /// <summary>Look of the tool bars inside documents (connection and overview bars).</summary>
    public static class CustomBarHelper
    {
        /// <summary>Gives the bar the color of its connection (the tab color).</summary>
        public static void SetBackColorOfBar(Bar bar, Color color)
        {
            bar.Appearance.BackColor = color;
            bar.BarAppearance.Normal.BackColor = color;
        }

        /// <summary>Gives the bar the standard color.</summary>
        public static void SetStandardBackColorOfBar(Bar bar)
        {
            SetBackColorOfBar(bar, SystemColors.Control);
        }

        /// <summary>Lets the bar take the whole row of its dock place.</summary>
        public static void ExtendBarFullSize(Bar bar)
        {
            bar.OptionsBar.UseWholeRow = true;
        }
    }
}
