// Stands in for DevExpress.XtraBars.BarAndDockingController (DevExpress WinForms): look settings shared by bars and dock panels.
using System.ComponentModel;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// BeginInit and EndInit do nothing here, unlike DevExpress, where this controller batches
    /// property changes between them.
    /// </summary>
    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController()
        {
        }

        public BarAndDockingController(IContainer container)
        {
            container?.Add(this);
        }

        public BarManagerProperties PropertiesBar { get; } = new BarManagerProperties();

        public DockingProperties PropertiesDocking { get; } = new DockingProperties();

        public DockingAppearances AppearancesDocking { get; } = new DockingAppearances();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
