// Stands in for DevExpress.Data.Mask.NumericMaskManager (DevExpress WinForms): a numeric input mask.
using System.Globalization;

namespace DevExpress.Data.Mask
{
    /// <summary>
    /// Accepts numbers only ("mask" "d" and the like): digits, sign and the decimal separator.
    /// </summary>
    public class NumericMaskManager : MaskManager
    {
        /// <summary>What the editor holds after its text is deleted.</summary>
        public enum ValueAfterDelete
        {
            Null,
            Zero,
            ZeroThenNull
        }

        public override bool AcceptsChar(char c)
        {
            return char.IsDigit(c) || char.IsControl(c) || c == '-'
                || c.ToString() == CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        public override bool IsValid(string text)
        {
            decimal value;
            return text.Length == 0 || decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value);
        }
    }
}
