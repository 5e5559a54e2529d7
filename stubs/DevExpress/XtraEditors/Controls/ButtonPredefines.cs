// Stands in for DevExpress.XtraEditors.Controls.ButtonPredefines (DevExpress WinForms): the kinds of editor buttons.
namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Glyph,
        Ellipsis,
        Combo,
        DropDown,
        Delete
    }
}
