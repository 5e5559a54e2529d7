// Stands in for DevExpress.XtraGrid.ColumnFilterMode (DevExpress WinForms): whether a column filters by value or by text.
namespace DevExpress.XtraGrid
{
    public enum ColumnFilterMode
    {
        Value,
        DisplayText
    }
}
