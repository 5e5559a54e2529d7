// Stands in for DevExpress.XtraBars.BarShortcut (DevExpress WinForms): the keyboard shortcut of a bar item.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// The key combination that triggers a bar item.
    /// </summary>
    public class BarShortcut
    {
        public BarShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; }
    }
}
