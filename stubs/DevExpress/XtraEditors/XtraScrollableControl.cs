// Stands in for DevExpress.XtraEditors.XtraScrollableControl (DevExpress WinForms): a scrolling container.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A container that scrolls its controls.
    /// </summary>
    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
        }
    }
}
