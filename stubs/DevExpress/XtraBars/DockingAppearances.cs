// Stands in for the dock panel appearances of a BarAndDockingController (DevExpress WinForms).
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public class DockingAppearances
    {
        public AppearanceObject ActiveTab { get; } = new AppearanceObject();

        public AppearanceObject PanelCaption { get; } = new AppearanceObject();

        public AppearanceObject PanelCaptionActive { get; } = new AppearanceObject();

        public AppearanceObject Tabs { get; } = new AppearanceObject();
    }
}
