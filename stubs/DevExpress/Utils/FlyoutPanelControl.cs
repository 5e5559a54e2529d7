// Stands in for DevExpress.Utils.FlyoutPanelControl (DevExpress WinForms): the content area of a FlyoutPanel.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// The panel holding a flyout's controls.
    /// </summary>
    public class FlyoutPanelControl : Panel, ISupportInitialize
    {
        public FlyoutPanel FlyoutPanel { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
