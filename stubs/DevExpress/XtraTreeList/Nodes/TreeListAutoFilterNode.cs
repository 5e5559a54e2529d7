// Stands in for DevExpress.XtraTreeList.Nodes.TreeListAutoFilterNode (DevExpress WinForms): the auto-filter row of a TreeList.
namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>
    /// The node of the auto-filter row; this TreeList shows no auto-filter row, so none is ever focused.
    /// </summary>
    public class TreeListAutoFilterNode : TreeListNode
    {
        internal TreeListAutoFilterNode(TreeList treeList) : base(treeList, null, treeList.Nodes)
        {
        }
    }
}
