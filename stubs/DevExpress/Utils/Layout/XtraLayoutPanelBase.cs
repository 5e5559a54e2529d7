// Stands in for DevExpress.Utils.Layout.XtraLayoutPanelBase (DevExpress WinForms): the base of the layout panels.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils.Layout
{
    /// <summary>
    /// A panel laying out its controls in a table.
    /// </summary>
    public class XtraLayoutPanelBase : TableLayoutPanel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
