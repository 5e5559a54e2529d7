// Stands in for DevExpress.XtraEditors.SplitGroupPanel (DevExpress WinForms): one side of a SplitContainerControl.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A panel of a SplitContainerControl.
    /// </summary>
    public class SplitGroupPanel : Panel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
