// Stands in for DevExpress.XtraBars.Docking.DockPanelCancelEventHandler / DockPanelCancelEventArgs (DevExpress WinForms): a dock panel action that may be cancelled.
namespace DevExpress.XtraBars.Docking
{
    public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);

    public class DockPanelCancelEventArgs : DockPanelEventArgs
    {
        public DockPanelCancelEventArgs(DockPanel panel) : base(panel)
        {
        }

        public bool Cancel { get; set; }
    }
}
