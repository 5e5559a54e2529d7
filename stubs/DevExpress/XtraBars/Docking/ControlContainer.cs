// Stands in for DevExpress.XtraBars.Docking.ControlContainer (DevExpress WinForms): the area of a dock panel holding its content.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public class ControlContainer : Panel
    {
    }
}
