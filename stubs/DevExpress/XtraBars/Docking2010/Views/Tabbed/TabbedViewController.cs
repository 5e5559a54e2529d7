// Stands in for DevExpress.XtraBars.Docking2010.Views.Tabbed.ITabbedViewController (DevExpress WinForms): actions on tabbed documents.
using DevExpress.XtraBars.Docking;

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class TabbedViewController : BaseViewController
    {
        internal TabbedViewController(TabbedView view) : base(view)
        {
        }

        /// <summary>
        /// Makes a dock panel a document of the group at a tab index.
        /// </summary>
        public bool Dock(DockPanel panel, DocumentGroup group, int index)
        {
            return panel.Manager != null && panel.Manager.DockAsDocument(panel, index);
        }
    }
}
