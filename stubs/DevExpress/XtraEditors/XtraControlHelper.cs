// Part of the DevExpress stand-in (no DevExpress counterpart): helpers shared by the editor controls.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    internal static class XtraControlHelper
    {
        private static ToolTip s_ToolTip;

        /// <summary>Shows a tooltip text for a control.</summary>
        public static void SetToolTip(Control control, string text)
        {
            if (s_ToolTip == null)
            {
                s_ToolTip = new ToolTip();
            }
            s_ToolTip.SetToolTip(control, text);
        }

        public static BorderStyle ToBorderStyle(BorderStyles style)
        {
            switch (style)
            {
                case BorderStyles.NoBorder:
                    return BorderStyle.None;
                case BorderStyles.Style3D:
                    return BorderStyle.Fixed3D;
                default:
                    return BorderStyle.FixedSingle;
            }
        }

        /// <summary>The content alignment for the horizontal and vertical text alignment.</summary>
        public static ContentAlignment ToContentAlignment(TextOptions options, ContentAlignment defaultAlignment)
        {
            int column = options.HAlignment == HorzAlignment.Center ? 1 : options.HAlignment == HorzAlignment.Far ? 2
                : options.HAlignment == HorzAlignment.Near ? 0 : ColumnOf(defaultAlignment);
            int row = options.VAlignment == VertAlignment.Center ? 1 : options.VAlignment == VertAlignment.Bottom ? 2
                : options.VAlignment == VertAlignment.Top ? 0 : RowOf(defaultAlignment);
            // ContentAlignment values: 1, 2, 4 (top), 16, 32, 64 (middle), 256, 512, 1024 (bottom).
            return (ContentAlignment)((1 << column) << (row * 4));
        }

        private static int ColumnOf(ContentAlignment alignment)
        {
            int value = (int)alignment;
            while (value >= 16)
            {
                value >>= 4;
            }
            return value == 1 ? 0 : value == 2 ? 1 : 2;
        }

        private static int RowOf(ContentAlignment alignment)
        {
            int value = (int)alignment;
            return value >= 256 ? 2 : value >= 16 ? 1 : 0;
        }
    }
}
