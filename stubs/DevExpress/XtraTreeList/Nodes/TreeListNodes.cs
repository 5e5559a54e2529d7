// Stands in for DevExpress.XtraTreeList.Nodes.TreeListNodes (DevExpress WinForms): the child nodes of a TreeList or node.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>
    /// The ordered children of a node (or the root nodes); adding and removing updates the shown tree.
    /// </summary>
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> m_Nodes = new List<TreeListNode>();

        internal TreeListNodes(TreeList treeList, TreeListNode parentNode)
        {
            TreeList = treeList;
            ParentNode = parentNode;
        }

        public TreeList TreeList { get; }

        public TreeListNode ParentNode { get; }

        public int Count => m_Nodes.Count;

        public TreeListNode this[int index] => m_Nodes[index];

        /// <summary>
        /// Adds a node whose cells take the given values in column order.
        /// </summary>
        public TreeListNode Add(params object[] nodeData)
        {
            TreeListNode node = new TreeListNode(TreeList, ParentNode, this);
            node.SetData(nodeData);
            m_Nodes.Add(node);
            TreeList.OnNodeAdded(node);
            return node;
        }

        public int IndexOf(TreeListNode node)
        {
            return m_Nodes.IndexOf(node);
        }

        public bool Contains(TreeListNode node)
        {
            return m_Nodes.Contains(node);
        }

        public void Remove(TreeListNode node)
        {
            int index = m_Nodes.IndexOf(node);
            if (index >= 0)
            {
                m_Nodes.RemoveAt(index);
                TreeList.OnNodeRemoved(node, this, index);
            }
        }

        public void RemoveAt(int index)
        {
            Remove(m_Nodes[index]);
        }

        public void Clear()
        {
            TreeList.BeginUpdate();
            while (m_Nodes.Count > 0)
            {
                Remove(m_Nodes[m_Nodes.Count - 1]);
            }
            TreeList.EndUpdate();
        }

        /// <summary>
        /// Puts a node (possibly from another collection) at an index of this collection.
        /// </summary>
        internal void Insert(int index, TreeListNode node)
        {
            m_Nodes.Insert(System.Math.Max(0, System.Math.Min(index, m_Nodes.Count)), node);
            node.Owner = this;
            node.ParentNode = ParentNode;
        }

        internal void Detach(TreeListNode node)
        {
            m_Nodes.Remove(node);
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return new List<TreeListNode>(m_Nodes).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
