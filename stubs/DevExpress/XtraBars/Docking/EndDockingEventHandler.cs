// Stands in for DevExpress.XtraBars.Docking.EndDockingEventHandler / EndDockingEventArgs (DevExpress WinForms): a dock panel was docked or floated.
namespace DevExpress.XtraBars.Docking
{
    public delegate void EndDockingEventHandler(object sender, EndDockingEventArgs e);

    public class EndDockingEventArgs : DockPanelEventArgs
    {
        public EndDockingEventArgs(DockPanel panel, bool canceled) : base(panel)
        {
            Canceled = canceled;
        }

        public bool Canceled { get; }
    }
}
