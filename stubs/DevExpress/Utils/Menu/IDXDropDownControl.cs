// Stands in for DevExpress.Utils.Menu.IDXDropDownControl (DevExpress WinForms): a popup that a drop-down button opens.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    /// <summary>
    /// A popup (e.g. an XtraBars PopupMenu) shown below a DropDownButton.
    /// </summary>
    public interface IDXDropDownControl
    {
        /// <summary>Shows the popup at a point in the owner's client coordinates.</summary>
        void Show(Control owner, Point location);
    }
}
