// Stands in for DevExpress.XtraTreeList.Nodes.TreeListNode (DevExpress WinForms): one node of a TreeList.
using System.Windows.Forms;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>
    /// A node of a TreeList.
    /// </summary>
    public class TreeListNode : TreeNode
    {
    }
}
