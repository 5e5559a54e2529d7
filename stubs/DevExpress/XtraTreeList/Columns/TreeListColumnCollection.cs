// Stands in for DevExpress.XtraTreeList.Columns.TreeListColumnCollection (DevExpress WinForms): the columns of a TreeList.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly List<TreeListColumn> m_Columns = new List<TreeListColumn>();
        private readonly TreeList m_TreeList;

        internal TreeListColumnCollection(TreeList treeList)
        {
            m_TreeList = treeList;
        }

        public int Count => m_Columns.Count;

        public TreeListColumn this[int index] => m_Columns[index];

        /// <summary>The column with this field name, or null.</summary>
        public TreeListColumn this[string fieldName] => ColumnByFieldName(fieldName);

        internal int VisibleCount => m_Columns.Count(c => c.Visible);

        /// <summary>Visible columns in VisibleIndex order.</summary>
        internal List<TreeListColumn> VisibleColumns => m_Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();

        public TreeListColumn Add()
        {
            TreeListColumn column = new TreeListColumn();
            Add(column);
            return column;
        }

        public void Add(TreeListColumn column)
        {
            column.TreeList = m_TreeList;
            column.AbsoluteIndex = m_Columns.Count;
            m_Columns.Add(column);
            m_TreeList.RefreshView();
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns)
            {
                Add(column);
            }
        }

        private TreeListColumn ColumnByFieldName(string fieldName)
        {
            return m_Columns.FirstOrDefault(c => c.FieldName == fieldName);
        }

        private TreeListColumn ColumnByName(string name)
        {
            return m_Columns.FirstOrDefault(c => c.Name == name);
        }

        /// <summary>
        /// The column a node value is asked for by: a column, a field name (or name) or an index.
        /// </summary>
        internal TreeListColumn Find(object columnID)
        {
            switch (columnID)
            {
                case TreeListColumn column:
                    return column;
                case string fieldName:
                    return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName);
                case int index:
                    return index >= 0 && index < m_Columns.Count ? m_Columns[index] : null;
                default:
                    return null;
            }
        }

        public IEnumerator<TreeListColumn> GetEnumerator()
        {
            return m_Columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
