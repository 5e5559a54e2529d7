// Stands in for DevExpress.XtraBars.Docking.DockingStyle (DevExpress WinForms): where a DockPanel is docked.
namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle
    {
        Float,
        Top,
        Bottom,
        Left,
        Right,
        Fill
    }
}
