// Stands in for DevExpress.Utils.DXMouseEventArgs (DevExpress WinForms): mouse event data of the controls.
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Mouse event data that a handler can mark as handled.
    /// </summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseEventArgs e)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
        }

        public bool Handled { get; set; }
    }
}
