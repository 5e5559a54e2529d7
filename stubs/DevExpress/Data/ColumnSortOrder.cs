// Stands in for DevExpress.Data.ColumnSortOrder (DevExpress WinForms): how a column is sorted.
namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }
}
