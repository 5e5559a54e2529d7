// Stands in for DevExpress.XtraTreeList.DropNodesMode (DevExpress WinForms): where dragged nodes may be dropped.
namespace DevExpress.XtraTreeList
{
    public enum DropNodesMode
    {
        Default,
        Advanced
    }
}
