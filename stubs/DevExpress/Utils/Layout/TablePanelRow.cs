// Stands in for DevExpress.Utils.Layout.TablePanelRow (DevExpress WinForms): a row of a TablePanel.
namespace DevExpress.Utils.Layout
{
    public class TablePanelRow : TablePanelEntity
    {
        public TablePanelRow(TablePanelEntityStyle style, float height)
            : base(style, height)
        {
        }

        public float Height
        {
            get { return SizeValue; }
            set { SizeValue = value; }
        }
    }
}
