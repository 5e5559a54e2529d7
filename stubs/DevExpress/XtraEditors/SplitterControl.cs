// Stands in for DevExpress.XtraEditors.SplitterControl (DevExpress WinForms): a splitter between docked controls.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A Windows Forms splitter.
    /// </summary>
    public class SplitterControl : Splitter
    {
    }
}
