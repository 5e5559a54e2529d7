// Stands in for DevExpress.XtraTreeList.TreeListMultiSelection (DevExpress WinForms): the selected nodes of a TreeList.
using System.Collections.ObjectModel;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// The nodes selected in a TreeList; every change is shown and raises the TreeList's SelectionChanged.
    /// </summary>
    public class TreeListMultiSelection : Collection<TreeListNode>
    {
        private readonly TreeList m_TreeList;

        internal TreeListMultiSelection(TreeList treeList)
        {
            m_TreeList = treeList;
        }

        /// <summary>The selected node at an index, or null when there is none there.</summary>
        public new TreeListNode this[int index] => index >= 0 && index < Count ? base[index] : null;

        public void SelectNode(TreeListNode node)
        {
            Add(node);
        }

        public void Add(System.Collections.Generic.IEnumerable<TreeListNode> nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                Add(node);
            }
        }

        protected override void InsertItem(int index, TreeListNode item)
        {
            if (item == null || Contains(item))
            {
                return;
            }
            base.InsertItem(index, item);
            m_TreeList.OnSelectionChanged(item);
        }

        protected override void RemoveItem(int index)
        {
            TreeListNode node = base[index];
            base.RemoveItem(index);
            m_TreeList.OnSelectionChanged(node);
        }

        protected override void ClearItems()
        {
            TreeListNode[] nodes = new TreeListNode[Count];
            CopyTo(nodes, 0);
            base.ClearItems();
            m_TreeList.OnSelectionChanged(nodes);
        }

        protected override void SetItem(int index, TreeListNode item)
        {
            TreeListNode old = base[index];
            base.SetItem(index, item);
            m_TreeList.OnSelectionChanged(old, item);
        }
    }
}
