// Stands in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo (DevExpress WinForms): what lies under a point of a grid.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// The row and column under a point of a GridView (row handle -1 when no row is there).
    /// </summary>
    public class GridHitInfo
    {
        public GridHitInfo(int rowHandle, bool inColumnHeader)
        {
            RowHandle = rowHandle;
            InColumnPanel = inColumnHeader;
        }

        public int RowHandle { get; }

        public bool InRow => RowHandle >= 0;

        public bool InColumnPanel { get; }
    }
}
