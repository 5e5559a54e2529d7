// Stands in for DevExpress.XtraGrid.Columns.GridColumn (DevExpress WinForms): a column of a GridView.
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// A column of a GridView: the data field shown, its caption, place and width, and the editor of its cells.
    /// </summary>
    public class GridColumn : Component
    {
        public GridColumn()
        {
            AppearanceCell = new AppearanceObject();
            OptionsColumn = new OptionsColumn();
            OptionsFilter = new OptionsColumnFilter();
        }

        public string Name { get; set; }

        public string Caption { get; set; }

        public string FieldName { get; set; }

        public bool Visible { get; set; }

        public int VisibleIndex { get; set; } = -1;

        public int Width { get; set; } = 75;

        public int MinWidth { get; set; }

        public RepositoryItem ColumnEdit { get; set; }

        public AppearanceObject AppearanceCell { get; }

        public OptionsColumn OptionsColumn { get; }

        public OptionsColumnFilter OptionsFilter { get; }
    }
}
