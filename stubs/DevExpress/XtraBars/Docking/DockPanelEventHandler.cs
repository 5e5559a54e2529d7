// Stands in for DevExpress.XtraBars.Docking.DockPanelEventHandler / DockPanelEventArgs (DevExpress WinForms): an event about a dock panel.
using System;

namespace DevExpress.XtraBars.Docking
{
    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);

    public class DockPanelEventArgs : EventArgs
    {
        public DockPanelEventArgs(DockPanel panel)
        {
            Panel = panel;
        }

        public DockPanel Panel { get; }
    }
}
