// Stands in for DevExpress.XtraBars.Docking2010.ButtonStyle (DevExpress WinForms): push or check button in a button panel.
namespace DevExpress.XtraBars.Docking2010
{
    public enum ButtonStyle
    {
        PushButton,
        CheckButton
    }
}
