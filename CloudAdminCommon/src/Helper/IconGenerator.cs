using System.Drawing;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Colours of tab and item icons given as text.
    /// </summary>
    public static class IconGenerator
    {
        /// <summary>
        /// The colour of an HTML colour text ("#RRGGBB", "#RGB" or a colour name).
        /// </summary>
        public static Color ColorFromHex(string hex)
        {
            return ColorTranslator.FromHtml(hex);
        }
    }
}
