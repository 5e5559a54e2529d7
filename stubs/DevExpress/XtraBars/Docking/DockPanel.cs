// Stands in for DevExpress.XtraBars.Docking.DockPanel (DevExpress WinForms): a dockable panel.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>
    /// A panel docked to a side of its form, floating or shown as a tabbed document.
    /// </summary>
    public class DockPanel : Panel
    {
    }
}
