// Stands in for DevExpress.XtraTreeList.TreeListEditorShowMode (DevExpress WinForms): when a cell editor opens.
namespace DevExpress.XtraTreeList
{
    public enum TreeListEditorShowMode
    {
        Default,
        Click
    }
}
