// Stands in for DevExpress.XtraEditors.DropDownButton (DevExpress WinForms): a button that opens a popup menu.
using System.Drawing;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A SimpleButton with a drop-down control (e.g. a PopupMenu) shown below it by ShowDropDown.
    /// </summary>
    public class DropDownButton : SimpleButton
    {
        public IDXDropDownControl DropDownControl { get; set; }

        /// <summary>Opens the drop-down control below the button.</summary>
        public void ShowDropDown()
        {
            DropDownControl?.Show(this, new Point(0, Height));
        }
    }
}
