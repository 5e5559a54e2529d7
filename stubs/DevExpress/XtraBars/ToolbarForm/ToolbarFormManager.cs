// Stands in for DevExpress.XtraBars.ToolbarForm.ToolbarFormManager (DevExpress WinForms): the bar manager of a ToolbarForm.
using System.ComponentModel;

namespace DevExpress.XtraBars.ToolbarForm
{
    public class ToolbarFormManager : BarManager
    {
        public ToolbarFormManager()
        {
        }

        public ToolbarFormManager(IContainer container) : base(container)
        {
        }
    }
}
