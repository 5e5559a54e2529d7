// Stands in for DevExpress.XtraBars.BarItemVisibility (DevExpress WinForms): when a bar item is shown.
namespace DevExpress.XtraBars
{
    public enum BarItemVisibility
    {
        Always,
        Never,
        OnlyInCustomizing,
        OnlyInRuntime
    }
}
