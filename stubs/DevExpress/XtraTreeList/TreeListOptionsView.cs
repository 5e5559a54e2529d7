// Stands in for DevExpress.XtraTreeList.TreeListOptionsView (DevExpress WinForms): the display options of a TreeList.
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Display options; the check box and tree line options change the shown tree.
    /// </summary>
    public class TreeListOptionsView
    {
        private readonly TreeList m_TreeList;
        private DefaultNodeCheckBoxStyle m_CheckBoxStyle = DefaultNodeCheckBoxStyle.Default;
        private NodeCheckBoxStyle m_RootCheckBoxStyle = NodeCheckBoxStyle.Default;
        private DefaultBoolean m_ShowTreeLines = DefaultBoolean.Default;

        internal TreeListOptionsView(TreeList treeList)
        {
            m_TreeList = treeList;
        }

        public DefaultNodeCheckBoxStyle CheckBoxStyle
        {
            get { return m_CheckBoxStyle; }
            set { m_CheckBoxStyle = value; m_TreeList.ApplyViewOptions(); }
        }

        public NodeCheckBoxStyle RootCheckBoxStyle
        {
            get { return m_RootCheckBoxStyle; }
            set { m_RootCheckBoxStyle = value; m_TreeList.ApplyViewOptions(); }
        }

        public DefaultBoolean ShowTreeLines
        {
            get { return m_ShowTreeLines; }
            set { m_ShowTreeLines = value; m_TreeList.ApplyViewOptions(); }
        }

        /// <summary>True when the nodes show check boxes.</summary>
        internal bool CheckBoxesShown => m_CheckBoxStyle == DefaultNodeCheckBoxStyle.Check || m_RootCheckBoxStyle == NodeCheckBoxStyle.Check;

        /// <summary>
        /// These options are plain stored values in this stub and change nothing that is shown,
        /// whereas in DevExpress setting them updates the TreeList's layout and repaints it.
        /// </summary>
        public bool ShowColumns { get; set; } = true;

        public bool ShowIndicator { get; set; } = true;

        public bool ShowHorzLines { get; set; } = true;

        public bool ShowVertLines { get; set; } = true;

        public bool ShowFirstLines { get; set; } = true;

        public bool AutoWidth { get; set; } = true;

        public TreeListBestFitNodes BestFitNodes { get; set; } = TreeListBestFitNodes.Visible;
    }
}
