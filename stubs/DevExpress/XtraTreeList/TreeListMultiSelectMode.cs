// Stands in for DevExpress.XtraTreeList.TreeListMultiSelectMode (DevExpress WinForms): whether rows or cells are selected.
namespace DevExpress.XtraTreeList
{
    public enum TreeListMultiSelectMode
    {
        RowSelect,
        CellSelect
    }
}
