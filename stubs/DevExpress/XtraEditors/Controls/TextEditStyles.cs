// Stands in for DevExpress.XtraEditors.Controls.TextEditStyles (DevExpress WinForms): whether an editor's text can be typed.
namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }
}
