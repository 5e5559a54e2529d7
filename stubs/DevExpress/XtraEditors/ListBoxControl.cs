// Stands in for DevExpress.XtraEditors.ListBoxControl (DevExpress WinForms): a list box.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A Windows Forms list box.
    /// </summary>
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
