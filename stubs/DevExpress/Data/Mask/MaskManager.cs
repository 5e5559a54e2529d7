// Stands in for DevExpress.Data.Mask.MaskManager (DevExpress WinForms): the base of the input mask kinds.
using DevExpress.XtraEditors.Mask;

namespace DevExpress.Data.Mask
{
    /// <summary>
    /// Decides which characters and texts an editor with a mask accepts.
    /// </summary>
    public abstract class MaskManager
    {
        public MaskSettings Settings { get; set; }

        /// <summary>Whether a typed character may be entered.</summary>
        public virtual bool AcceptsChar(char c)
        {
            return true;
        }

        /// <summary>Whether the whole text is a complete value.</summary>
        public abstract bool IsValid(string text);
    }
}
