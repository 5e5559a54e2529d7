// Stands in for DevExpress.XtraBars.BarDockControl (DevExpress WinForms): the area at a form edge that holds docked bars.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// A tool strip panel at an edge of the form; the BarManager joins the bars docked to that edge into it.
    /// </summary>
    public class BarDockControl : ToolStripPanel
    {
        public BarManager Manager { get; set; }
    }
}
