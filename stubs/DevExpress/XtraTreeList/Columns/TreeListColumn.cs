// Stands in for DevExpress.XtraTreeList.Columns.TreeListColumn (DevExpress WinForms): a column of a TreeList.
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList.Data;

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>
    /// A column: the nodes keep one value per column, found by the column, its FieldName or its index.
    /// Only visible columns (VisibleIndex >= 0) are shown in the node text.
    /// </summary>
    public class TreeListColumn : Component
    {
        private string m_Caption = string.Empty;
        private int m_VisibleIndex = -1;

        public TreeList TreeList { get; internal set; }

        /// <summary>The column's position in the Columns collection, which is where the nodes keep its values.</summary>
        internal int AbsoluteIndex { get; set; } = -1;

        public string Name { get; set; }

        public string FieldName { get; set; } = string.Empty;

        public string Caption
        {
            get { return m_Caption; }
            set { m_Caption = value ?? string.Empty; }
        }

        public int VisibleIndex
        {
            get { return m_VisibleIndex; }
            set
            {
                m_VisibleIndex = value;
                TreeList?.RefreshView();
            }
        }

        public bool Visible
        {
            get { return m_VisibleIndex >= 0; }
            set
            {
                if (value != Visible)
                {
                    VisibleIndex = value ? (TreeList?.Columns.VisibleCount ?? 0) : -1;
                }
            }
        }

        public int Width { get; set; } = 75;

        public int MinWidth { get; set; } = 20;

        public RepositoryItem ColumnEdit { get; set; }

        public UnboundColumnType UnboundType { get; set; }

        public ColumnFilterMode FilterMode { get; set; }

        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();

        public TreeListColumnOptionsEditForm OptionsEditForm { get; } = new TreeListColumnOptionsEditForm();

        public override string ToString()
        {
            return m_Caption;
        }
    }
}
