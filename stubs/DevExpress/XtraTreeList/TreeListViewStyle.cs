// Stands in for DevExpress.XtraTreeList.TreeListViewStyle (DevExpress WinForms): the look of a TreeList: grid-like or tree-like.
namespace DevExpress.XtraTreeList
{
    public enum TreeListViewStyle
    {
        TreeList,
        TreeView
    }
}
