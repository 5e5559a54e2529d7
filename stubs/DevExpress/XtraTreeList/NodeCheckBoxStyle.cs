// Stands in for DevExpress.XtraTreeList.NodeCheckBoxStyle (DevExpress WinForms): whether a node shows a check box.
namespace DevExpress.XtraTreeList
{
    public enum NodeCheckBoxStyle
    {
        Default,
        None,
        Check
    }
}
