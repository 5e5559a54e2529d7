// Stands in for DevExpress.XtraBars.BarShortcut (DevExpress WinForms): the keyboard shortcut of a bar item.
namespace DevExpress.XtraBars
{
    /// <summary>
    /// The key combination that triggers a bar item.
    /// </summary>
    public class BarShortcut
    {
    }
}
