// Stands in for DevExpress.LookAndFeel.DXSkinColors (DevExpress WinForms): the named colours of the skin.
using System.Drawing;

namespace DevExpress.LookAndFeel
{
    /// <summary>
    /// Colours named after their use, taken from the system colours.
    /// </summary>
    public static class DXSkinColors
    {
        public static class ForeColors
        {
            public static Color ControlText => SystemColors.ControlText;

            public static Color Question => Color.RoyalBlue;
        }
    }
}
