// Stands in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress WinForms): the table view of a GridControl.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Shows the grid control's data as rows with the visible Columns (in VisibleIndex order), sorted by SortInfo.
    /// Row handles are the shown row indexes.
    /// </summary>
    public class GridView : BaseView
    {
        private GridControl m_Grid;
        private int m_FocusedRowHandle = -1;

        public GridView()
        {
            Columns = new GridColumnCollection();
            // columns added or removed once the view is attached are shown, as in DevExpress
            Columns.Changed += (sender, e) => { if (m_Grid != null) Attach(m_Grid); };
            SortInfo = new List<GridColumnSortInfo>();
            // These appearances are never applied to the grid here, whereas DevExpress paints rows
            // and cells with them.
            Appearance = new GridViewAppearances();
            OptionsBehavior = new GridOptionsBehavior();
            OptionsView = new GridOptionsView();
            OptionsSelection = new GridOptionsSelection();
            OptionsCustomization = new GridOptionsCustomization();
            OptionsEditForm = new GridOptionsEditForm();
        }

        public event EventHandler DoubleClick;

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public event SelectionChangedEventHandler SelectionChanged;

        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public GridColumnCollection Columns { get; }

        public List<GridColumnSortInfo> SortInfo { get; }

        public GridViewAppearances Appearance { get; }

        public GridOptionsBehavior OptionsBehavior { get; }

        public GridOptionsView OptionsView { get; }

        public GridOptionsSelection OptionsSelection { get; }

        public GridOptionsCustomization OptionsCustomization { get; }

        public GridOptionsEditForm OptionsEditForm { get; }

        public int GroupCount { get; set; }

        /// <summary>
        /// GroupFormat and DetailHeight are only stored and nothing here reads them, while
        /// DevExpress uses them for the text of group rows and the height of detail views.
        /// </summary>
        public string GroupFormat { get; set; }

        public int DetailHeight { get; set; }

        public int SelectedRowsCount => m_Grid == null ? 0 : m_Grid.SelectedRows.Count;

        public int FocusedRowHandle
        {
            get { return m_FocusedRowHandle; }
            set
            {
                if (m_Grid == null || value < 0 || value >= m_Grid.Rows.Count)
                {
                    return;
                }
                DataGridViewCell cell = m_Grid.Rows[value].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                if (cell != null)
                {
                    m_Grid.CurrentCell = cell;
                }
            }
        }

        /// <summary>The handles of the selected rows, in row order.</summary>
        public int[] GetSelectedRows()
        {
            if (m_Grid == null)
            {
                return new int[0];
            }
            return m_Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        }

        public void SelectRow(int rowHandle)
        {
            if (m_Grid != null && rowHandle >= 0 && rowHandle < m_Grid.Rows.Count)
            {
                m_Grid.Rows[rowHandle].Selected = true;
            }
        }

        /// <summary>The data row shown in a row, or null (no such row, or the data is not a DataTable).</summary>
        public DataRow GetDataRow(int rowHandle)
        {
            if (m_Grid == null || rowHandle < 0 || rowHandle >= m_Grid.Rows.Count)
            {
                return null;
            }
            return (m_Grid.Rows[rowHandle].DataBoundItem as DataRowView)?.Row;
        }

        public DataRow GetFocusedDataRow()
        {
            return GetDataRow(m_FocusedRowHandle);
        }

        /// <summary>
        /// Expands a group row. Rows are not grouped in this view (GroupCount only sorts), so all rows are shown.
        /// </summary>
        public void ExpandGroupRow(int rowHandle)
        {
            m_Grid?.Refresh();
        }

        /// <summary>What lies under a point of the grid control.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            if (m_Grid == null)
            {
                return new GridHitInfo(-1, false);
            }
            DataGridView.HitTestInfo hit = m_Grid.HitTest(point.X, point.Y);
            bool inRow = hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader;
            return new GridHitInfo(inRow ? hit.RowIndex : -1, hit.Type == DataGridViewHitTestType.ColumnHeader);
        }

        protected internal override void Attach(GridControl grid)
        {
            if (m_Grid != grid)
            {
                m_Grid = grid;
                grid.SelectionChanged += (s, e) => SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
                grid.CurrentCellChanged += Grid_CurrentCellChanged;
                grid.MouseDoubleClick += (s, e) => DoubleClick?.Invoke(this, new DXMouseEventArgs(e));
                grid.MouseUp += Grid_MouseUp;
                grid.CellFormatting += Grid_CellFormatting;
            }
            GridControl = grid;
            // Options are copied to the grid only here, when the view is attached or its Columns
            // change; later edits to OptionsBehavior, OptionsView or OptionsSelection do not reach
            // the grid, unlike DevExpress, where they take effect at once.
            grid.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.Columns.Clear();
            foreach (GridColumn column in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                DataGridViewColumn gridColumn = column.ColumnEdit is RepositoryItemImageComboBox
                    ? (DataGridViewColumn)new DataGridViewImageColumn() : new DataGridViewTextBoxColumn();
                gridColumn.Name = column.Name;
                gridColumn.DataPropertyName = column.FieldName;
                gridColumn.HeaderText = column.OptionsColumn.ShowCaption ? column.Caption : string.Empty;
                gridColumn.Width = column.Width;
                gridColumn.MinimumWidth = Math.Max(2, column.MinWidth);
                gridColumn.ReadOnly = !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly;
                gridColumn.Tag = column;
                grid.Columns.Add(gridColumn);
            }
        }

        protected internal override object GetBoundSource(object source)
        {
            DataTable table = source as DataTable;
            // Only a DataTable is sorted, through a DataView; any other source is shown in its own
            // order, whereas DevExpress sorts whatever list the grid is bound to.
            if (table == null || SortInfo.Count == 0)
            {
                return source;
            }
            DataView view = new DataView(table);
            view.Sort = string.Join(", ", SortInfo.Where(s => s.SortOrder != ColumnSortOrder.None)
                .Select(s => "[" + s.Column.FieldName + "]" + (s.SortOrder == ColumnSortOrder.Descending ? " DESC" : string.Empty)));
            return view;
        }

        private void Grid_CurrentCellChanged(object sender, EventArgs e)
        {
            int handle = m_Grid.CurrentCell == null ? -1 : m_Grid.CurrentCell.RowIndex;
            if (handle == m_FocusedRowHandle)
            {
                return;
            }
            int previous = m_FocusedRowHandle;
            m_FocusedRowHandle = handle;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, handle));
        }

        private void Grid_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            GridHitInfo hitInfo = CalcHitInfo(e.Location);
            GridMenuType menuType = hitInfo.InRow ? GridMenuType.Row : hitInfo.InColumnPanel ? GridMenuType.Column : GridMenuType.User;
            PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(new DXPopupMenu(), menuType);
            PopupMenuShowing?.Invoke(this, args);
            if (args.Allow && args.Menu != null && args.Menu.Items.Count > 0)
            {
                args.Menu.Show(m_Grid, e.Location);
            }
        }

        /// <summary>Cells of a column edited by an image combo box show the image of the item holding the value.</summary>
        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            RepositoryItemImageComboBox edit = (m_Grid.Columns[e.ColumnIndex].Tag as GridColumn)?.ColumnEdit as RepositoryItemImageComboBox;
            if (edit == null)
            {
                return;
            }
            ImageComboBoxItem item = edit.Items.OfType<ImageComboBoxItem>()
                .FirstOrDefault(i => Convert.ToString(i.Value) == Convert.ToString(e.Value));
            Image image = null;
            if (item != null && edit.SmallImages is SvgImageCollection svgImages)
            {
                image = svgImages.GetImage(item.ImageIndex);
            }
            else if (item != null && edit.SmallImages is ImageList imageList && item.ImageIndex >= 0 && item.ImageIndex < imageList.Images.Count)
            {
                image = imageList.Images[item.ImageIndex];
            }
            // The cell shows the image alone, with no description text; DevExpress shows the
            // item's description beside its image.
            e.Value = image;
            e.FormattingApplied = true;
        }
    }
}
