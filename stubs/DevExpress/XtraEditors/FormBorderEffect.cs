// Stands in for DevExpress.XtraEditors.FormBorderEffect (DevExpress WinForms): the shadow or glow around a form.
namespace DevExpress.XtraEditors
{
    public enum FormBorderEffect
    {
        Default,
        None,
        Shadow,
        Glow
    }
}
