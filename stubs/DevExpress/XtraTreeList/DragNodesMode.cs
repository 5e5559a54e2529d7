// Stands in for DevExpress.XtraTreeList.DragNodesMode (DevExpress WinForms): how many nodes may be dragged.
namespace DevExpress.XtraTreeList
{
    public enum DragNodesMode
    {
        None,
        Single,
        Multiple
    }
}
