// Stands in for DevExpress.Utils.Layout.TablePanelRowCollection (DevExpress WinForms): the rows of a TablePanel.
namespace DevExpress.Utils.Layout
{
    public class TablePanelRowCollection : TablePanelEntityCollection<TablePanelRow>
    {
        /// <summary>Adds a row of the given style and height; visible false hides it.</summary>
        public TablePanelRow Add(TablePanelEntityStyle style, float height, bool visible)
        {
            TablePanelRow row = new TablePanelRow(style, height) { Visible = visible };
            Add(row);
            return row;
        }
    }
}
