// Stands in for DevExpress.Utils.Layout.TablePanelColumn (DevExpress WinForms): a column of a TablePanel.
namespace DevExpress.Utils.Layout
{
    public class TablePanelColumn : TablePanelEntity
    {
        public TablePanelColumn(TablePanelEntityStyle style, float width)
            : base(style, width)
        {
        }

        public float Width
        {
            get { return SizeValue; }
            set { SizeValue = value; }
        }
    }
}
