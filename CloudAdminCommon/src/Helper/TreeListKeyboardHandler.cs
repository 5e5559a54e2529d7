using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Explorer-like arrow keys for a tree: Left collapses the focused node or goes to its parent,
    /// Right expands it or goes to its first child.
    /// </summary>
    public class TreeListKeyboardHandler
    {
        private readonly TreeList m_TreeList;

        public TreeListKeyboardHandler(TreeList treeList)
        {
            m_TreeList = treeList;
        }

        public void AddArrowKeySupport()
        {
            m_TreeList.KeyDown += TreeList_KeyDown;
        }

        private void TreeList_KeyDown(object sender, KeyEventArgs e)
        {
            TreeListNode node = m_TreeList.FocusedNode;
            if (node == null || e.Modifiers != Keys.None)
                return;
            if (e.KeyCode == Keys.Left)
            {
                if (node.Expanded && node.Nodes.Count > 0)
                    node.Expanded = false;
                else if (node.ParentNode != null)
                    m_TreeList.FocusedNode = node.ParentNode;
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Right)
            {
                if (!node.Expanded && node.Nodes.Count > 0)
                    node.Expanded = true;
                else if (node.Nodes.Count > 0)
                    m_TreeList.FocusedNode = node.Nodes[0];
                e.Handled = true;
            }
        }
    }
}
