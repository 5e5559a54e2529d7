// Stands in for DevExpress.XtraBars.Docking.DockingOptions (DevExpress WinForms): options of a DockManager.
using DevExpress.Utils;

namespace DevExpress.XtraBars.Docking
{
    public class DockingOptions
    {
        public DefaultBoolean AllowDockToCenter { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean FloatPanelsAlwaysOnTop { get; set; } = DefaultBoolean.Default;

        public bool ShowCaptionImage { get; set; }
    }
}
