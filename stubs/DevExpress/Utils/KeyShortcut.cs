// Stands in for DevExpress.Utils.KeyShortcut (DevExpress WinForms): a key combination.
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// A key combination, e.g. the shortcut of an editor button.
    /// </summary>
    public class KeyShortcut
    {
        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; }
    }
}
