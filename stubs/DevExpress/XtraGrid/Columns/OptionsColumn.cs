// Stands in for DevExpress.XtraGrid.Columns.OptionsColumn (DevExpress WinForms): the behaviour options of a grid column.
namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;

        public bool ReadOnly { get; set; }

        public bool AllowSort { get; set; } = true;

        public bool ShowCaption { get; set; } = true;

        public bool ShowInExpressionEditor { get; set; } = true;
    }
}
