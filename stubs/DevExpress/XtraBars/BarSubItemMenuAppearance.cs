// Stands in for the MenuAppearance options of DevExpress.XtraBars.BarSubItem (DevExpress WinForms): appearances of its drop-down.
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public class BarSubItemMenuAppearance
    {
        public BarItemAppearances AppearanceMenu { get; } = new BarItemAppearances();

        public AppearanceObject HeaderItemAppearance { get; } = new AppearanceObject();
    }
}
