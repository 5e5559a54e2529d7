// Stands in for DevExpress.XtraGrid.Columns.OptionsColumnFilter (DevExpress WinForms): the filter options of a grid column.
namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
    }
}
