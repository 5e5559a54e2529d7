// Stands in for the docking options of a BarAndDockingController (DevExpress WinForms).
namespace DevExpress.XtraBars
{
    public class DockingProperties
    {
        public DevExpress.Utils.DefaultBoolean FloatWindowsAlwaysOnTop { get; set; }
    }
}
