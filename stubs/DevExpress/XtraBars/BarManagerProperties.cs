// Stands in for the bar options of a BarAndDockingController (DevExpress WinForms).
namespace DevExpress.XtraBars
{
    public class BarManagerProperties
    {
        public bool AllowLinkLighting { get; set; } = true;
    }
}
