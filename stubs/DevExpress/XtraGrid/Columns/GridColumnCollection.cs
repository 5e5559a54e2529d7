// Stands in for DevExpress.XtraGrid.Columns.GridColumnCollection (DevExpress WinForms): the columns of a GridView.
using System.Collections.ObjectModel;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnCollection : Collection<GridColumn>
    {
        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
            {
                Add(column);
            }
        }
    }
}
