// Stands in for DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions (DevExpress WinForms): the image of a panel button.
using DevExpress.Utils;

namespace DevExpress.XtraEditors.ButtonsPanelControl
{
    /// <summary>
    /// The image of a button-panel button.
    /// </summary>
    public class ButtonImageOptions : ImageOptions
    {
    }
}
