// Stands in for DevExpress.Utils.Layout.TablePanel (DevExpress WinForms): a panel laying out controls in rows and columns.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.Utils.Layout
{
    /// <summary>
    /// A TableLayoutPanel whose rows and columns are TablePanelRow/TablePanelColumn objects (absolute, relative or
    /// auto-sized, hideable).
    /// </summary>
    public class TablePanel : XtraLayoutPanelBase
    {
        /// <summary>
        /// Only AutoTabOrder and the other flags below are kept, with nothing acting on them;
        /// DevExpress TablePanel uses AutoTabOrder to assign the tab order of its controls from
        /// their cell positions.
        /// </summary>
        private BorderStyles m_BorderStyle = BorderStyles.Default;

        public TablePanel()
        {
            Columns = new TablePanelEntityCollection<TablePanelColumn>();
            Columns.Changed += (s, e) => ApplyColumns();
            Rows = new TablePanelRowCollection();
            Rows.Changed += (s, e) => ApplyRows();
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public TablePanelEntityCollection<TablePanelColumn> Columns { get; }

        public TablePanelRowCollection Rows { get; }

        public AppearanceObject Appearance { get; }

        public bool UseSkinIndents { get; set; }

        public DefaultBoolean ShowGrid { get; set; }

        public bool AutoTabOrder { get; set; }

        public bool AlwaysScrollActiveControlIntoView { get; set; }

        public new BorderStyles BorderStyle
        {
            get { return m_BorderStyle; }
            set
            {
                m_BorderStyle = value;
                base.BorderStyle = value == BorderStyles.Default || value == BorderStyles.NoBorder
                    ? System.Windows.Forms.BorderStyle.None : (value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle);
            }
        }

        public Image ContentImage
        {
            get { return BackgroundImage; }
            set { BackgroundImage = value; }
        }

        /// <summary>Places a control in a cell.</summary>
        public void SetCell(Control control, int row, int column)
        {
            SetCellPosition(control, new TableLayoutPanelCellPosition(column, row));
        }

        private void ApplyColumns()
        {
            ColumnStyles.Clear();
            foreach (TablePanelColumn column in Columns)
            {
                column.GetLayout(out SizeType sizeType, out float size);
                ColumnStyles.Add(new ColumnStyle(sizeType, size));
            }
            ColumnCount = Columns.Count;
        }

        private void ApplyRows()
        {
            RowStyles.Clear();
            foreach (TablePanelRow row in Rows)
            {
                row.GetLayout(out SizeType sizeType, out float size);
                RowStyles.Add(new RowStyle(sizeType, size));
            }
            RowCount = Rows.Count;
        }
    }
}
