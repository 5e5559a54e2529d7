// Stands in for DevExpress.XtraTreeList.TreeListBestFitNodes (DevExpress WinForms): which nodes column best fit measures.
namespace DevExpress.XtraTreeList
{
    public enum TreeListBestFitNodes
    {
        Visible,
        Display,
        All
    }
}
