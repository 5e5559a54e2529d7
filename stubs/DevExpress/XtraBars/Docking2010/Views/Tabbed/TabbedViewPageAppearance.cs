// Stands in for the AppearancePage of DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView (DevExpress WinForms): the tab header appearances.
using DevExpress.Utils;

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class TabbedViewPageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();

        public AppearanceObject HeaderActive { get; } = new AppearanceObject();

        public AppearanceObject HeaderSelected { get; } = new AppearanceObject();
    }
}
