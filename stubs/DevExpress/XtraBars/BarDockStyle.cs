// Stands in for DevExpress.XtraBars.BarDockStyle (DevExpress WinForms): the form edge a bar is docked to.
namespace DevExpress.XtraBars
{
    public enum BarDockStyle
    {
        None,
        Left,
        Top,
        Right,
        Bottom
    }
}
