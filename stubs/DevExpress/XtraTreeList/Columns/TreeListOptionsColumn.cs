// Stands in for DevExpress.XtraTreeList.Columns.TreeListOptionsColumn (DevExpress WinForms): the options of a TreeList column.
namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        /// <summary>False keeps the column's cells from being edited.</summary>
        public bool AllowEdit { get; set; } = true;

        public bool AllowSort { get; set; } = true;

        public bool ReadOnly { get; set; }
    }
}
