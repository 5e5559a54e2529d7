// Stands in for DevExpress.XtraTreeList.Nodes.TreeListNode (DevExpress WinForms): one node of a TreeList.
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>
    /// A node of a TreeList: one value per column, child nodes, check state, expanded state and images.
    /// The TreeList shows it through a TreeNode while it passes the filter.
    /// </summary>
    public class TreeListNode
    {
        private readonly List<object> m_Values = new List<object>();
        private CheckState m_CheckState = CheckState.Unchecked;
        private bool m_Expanded;
        private bool m_Visible = true;
        private int m_ImageIndex = -1;
        private int m_SelectImageIndex = -1;

        /// <summary>A node that belongs to no tree yet.</summary>
        public TreeListNode()
        {
            Nodes = new TreeListNodes(null, this);
        }

        internal TreeListNode(TreeList treeList, TreeListNode parentNode, TreeListNodes owner)
        {
            TreeList = treeList;
            ParentNode = parentNode;
            Owner = owner;
            Nodes = new TreeListNodes(treeList, this);
            Id = treeList.NextNodeId();
        }

        public TreeList TreeList { get; }

        public TreeListNode ParentNode { get; internal set; }

        public TreeListNodes Nodes { get; }

        /// <summary>The collection the node belongs to.</summary>
        public TreeListNodes Owner { get; internal set; }

        public int Id { get; }

        public object Tag { get; set; }

        /// <summary>The TreeNode showing this node, or null while it is not shown.</summary>
        internal TreeNode ViewNode { get; set; }

        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

        public bool Expanded
        {
            get { return m_Expanded; }
            set
            {
                m_Expanded = value;
                TreeList.OnNodeExpandedChanged(this);
            }
        }

        /// <summary>Records the expanded state the shown tree already has.</summary>
        internal void SetExpandedState(bool expanded)
        {
            m_Expanded = expanded;
        }

        public CheckState CheckState
        {
            get { return m_CheckState; }
            set
            {
                m_CheckState = value;
                TreeList.OnNodeChanged(this);
            }
        }

        public bool Checked
        {
            get { return m_CheckState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public int ImageIndex
        {
            get { return m_ImageIndex; }
            set { m_ImageIndex = value; TreeList.OnNodeChanged(this); }
        }

        public int SelectImageIndex
        {
            get { return m_SelectImageIndex; }
            set { m_SelectImageIndex = value; TreeList.OnNodeChanged(this); }
        }

        /// <summary>
        /// False hides the node and its children.
        /// </summary>
        public bool Visible
        {
            get { return m_Visible; }
            set
            {
                if (m_Visible != value)
                {
                    m_Visible = value;
                    TreeList.RefreshView();
                }
            }
        }

        public bool Selected => TreeList.Selection.Contains(this);

        public bool Focused => TreeList.FocusedNode == this;

        /// <summary>The next node in the shown, expanded order, or null.</summary>
        public TreeListNode NextVisibleNode => TreeList.GetVisibleNeighbour(this, 1);

        /// <summary>The previous node in the shown, expanded order, or null.</summary>
        public TreeListNode PrevVisibleNode => TreeList.GetVisibleNeighbour(this, -1);

        /// <summary>
        /// The value of a cell; columnID is a TreeListColumn, a column's field name or its index.
        /// </summary>
        public object GetValue(object columnID)
        {
            TreeListColumn column = TreeList.Columns.Find(columnID);
            int index = column != null ? column.AbsoluteIndex : (columnID is int i ? i : -1);
            return index >= 0 && index < m_Values.Count ? m_Values[index] : null;
        }

        public void SetValue(object columnID, object value)
        {
            TreeListColumn column = TreeList.Columns.Find(columnID);
            int index = column != null ? column.AbsoluteIndex : (columnID is int i ? i : -1);
            if (index < 0)
            {
                return;
            }
            while (m_Values.Count <= index)
            {
                m_Values.Add(null);
            }
            m_Values[index] = value;
            TreeList.OnNodeChanged(this);
        }

        public string GetDisplayText(object columnID)
        {
            return GetValue(columnID)?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Sets the values of the cells in column order.
        /// </summary>
        internal void SetData(object[] nodeData)
        {
            m_Values.Clear();
            if (nodeData != null)
            {
                m_Values.AddRange(nodeData);
            }
        }

        internal object[] GetData()
        {
            return m_Values.ToArray();
        }

        public void Expand()
        {
            Expanded = true;
        }

        /// <summary>Expands the node, and with recursive its whole branch.</summary>
        public void Expand(bool recursive)
        {
            if (recursive)
                ExpandAll();
            else
                Expand();
        }

        public void Collapse()
        {
            Expanded = false;
        }

        public void ExpandAll()
        {
            TreeList.BeginUpdate();
            SetExpandedRecursive(this, true);
            TreeList.EndUpdate();
        }

        public void CollapseAll()
        {
            TreeList.BeginUpdate();
            SetExpandedRecursive(this, false);
            TreeList.EndUpdate();
        }

        private static void SetExpandedRecursive(TreeListNode node, bool expanded)
        {
            node.Expanded = expanded;
            foreach (TreeListNode child in node.Nodes)
            {
                SetExpandedRecursive(child, expanded);
            }
        }

        /// <summary>
        /// Checks this node and all its descendants.
        /// </summary>
        public void CheckAll()
        {
            SetCheckedRecursive(this, CheckState.Checked);
        }

        internal static void SetCheckedRecursive(TreeListNode node, CheckState state)
        {
            node.CheckState = state;
            foreach (TreeListNode child in node.Nodes)
            {
                SetCheckedRecursive(child, state);
            }
        }

        public void Remove()
        {
            Owner?.Remove(this);
        }
    }
}
