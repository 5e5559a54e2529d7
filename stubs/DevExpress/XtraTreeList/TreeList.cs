// Stands in for DevExpress.XtraTreeList.TreeList (DevExpress WinForms): a tree of nodes.
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// A tree control whose nodes are TreeListNode objects.
    /// </summary>
    public class TreeList : TreeView
    {
    }
}
