// Stands in for DevExpress.Data.Mask.RegExpMaskManager (DevExpress WinForms): a regular-expression input mask.
using System.Text.RegularExpressions;

namespace DevExpress.Data.Mask
{
    /// <summary>
    /// Accepts a text that the "mask" expression matches as a whole (an empty text too with "allowBlankInput").
    /// </summary>
    public class RegExpMaskManager : MaskManager
    {
        public override bool IsValid(string text)
        {
            if (text.Length == 0 && Settings.Get("allowBlankInput") is bool allowBlank && allowBlank)
            {
                return true;
            }
            string mask = Settings.Get("mask") as string ?? string.Empty;
            return Regex.IsMatch(text, "^(?:" + mask + ")$");
        }
    }
}
