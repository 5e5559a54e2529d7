// Stands in for DevExpress.XtraBars.BarDockingMenuItem (DevExpress WinForms): a menu listing the dock panels of the form.
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// A sub-menu with one entry per panel of the manager's DockManager; choosing one shows that panel.
    /// </summary>
    public class BarDockingMenuItem : BarCustomContainerItem
    {
        protected internal override BarItemLink CreateLink()
        {
            return new BarDockingMenuItemLink(this);
        }

        protected override void FillDropDown(ToolStripDropDownItem dropDown)
        {
            base.FillDropDown(dropDown);
            if (Manager?.DockManager == null)
            {
                return;
            }
            foreach (DockPanel panel in Manager.DockManager.Panels)
            {
                DockPanel shown = panel;
                dropDown.DropDownItems.Add(new ToolStripMenuItem(panel.Text, null, (sender, e) => shown.Show()));
            }
        }

        protected override void OnPopup()
        {
            base.OnPopup();
            foreach (ToolStripDropDownItem dropDown in DropDowns)
            {
                FillDropDown(dropDown);
            }
        }
    }
}
