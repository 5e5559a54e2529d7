// Stands in for DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView (DevExpress WinForms): documents shown as tabs.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    /// <summary>
    /// Shows the open documents as tab pages.
    /// </summary>
    public class TabbedView : TabControl
    {
    }
}
