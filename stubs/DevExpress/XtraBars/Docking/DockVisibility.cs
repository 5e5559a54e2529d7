// Stands in for DevExpress.XtraBars.Docking.DockVisibility (DevExpress WinForms): shown, hidden or auto-hidden.
namespace DevExpress.XtraBars.Docking
{
    public enum DockVisibility
    {
        Visible,
        Hidden,
        AutoHide
    }
}
