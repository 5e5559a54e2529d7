// Stands in for DevExpress.XtraBars.Docking.ReadOnlyPanelCollection (DevExpress WinForms): the panels of a DockManager.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars.Docking
{
    public class ReadOnlyPanelCollection : ReadOnlyCollection<DockPanel>
    {
        internal ReadOnlyPanelCollection(IList<DockPanel> panels) : base(panels)
        {
        }
    }
}
