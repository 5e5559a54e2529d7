// Stands in for DevExpress.XtraBars.Docking.ActivePanelChangedEventHandler / ActivePanelChangedEventArgs (DevExpress WinForms): another dock panel became active.
namespace DevExpress.XtraBars.Docking
{
    public delegate void ActivePanelChangedEventHandler(object sender, ActivePanelChangedEventArgs e);

    public class ActivePanelChangedEventArgs : DockPanelEventArgs
    {
        public ActivePanelChangedEventArgs(DockPanel panel) : base(panel)
        {
        }
    }
}
