// Stands in for DevExpress.XtraGrid.Columns.GridColumnCollection (DevExpress WinForms): the columns of a GridView.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnCollection : Collection<GridColumn>
    {
        /// <summary>Raised when columns are added or removed, so the view shows them.</summary>
        internal event EventHandler Changed;

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
            {
                Add(column);
            }
        }
    }
}
