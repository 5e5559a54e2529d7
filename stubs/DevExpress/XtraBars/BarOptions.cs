// Stands in for DevExpress.XtraBars.BarOptions (DevExpress WinForms): the options of a bar.
namespace DevExpress.XtraBars
{
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;

        public bool DisableCustomization { get; set; }

        public bool DisableClose { get; set; }

        public bool DrawBorder { get; set; } = true;

        public bool DrawDragBorder { get; set; } = true;

        public bool UseWholeRow { get; set; }
    }
}
