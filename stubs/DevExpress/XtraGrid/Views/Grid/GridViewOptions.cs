// Stands in for the option classes of DevExpress.XtraGrid.Views.Grid.GridView (DevExpress WinForms): GridOptionsBehavior, GridOptionsView, …
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;

        public bool ReadOnly { get; set; }
    }

    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;

        public bool ShowIndicator { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }

        public bool EnableAppearanceFocusedCell { get; set; } = true;

        public bool UseIndicatorForSelection { get; set; } = true;
    }

    public class GridOptionsCustomization
    {
        public bool AllowQuickHideColumns { get; set; } = true;
    }

    public class GridOptionsEditForm
    {
        public int PopupEditFormWidth { get; set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();

        public AppearanceObject GroupRow { get; } = new AppearanceObject();

        public AppearanceObject Row { get; } = new AppearanceObject();
    }
}
