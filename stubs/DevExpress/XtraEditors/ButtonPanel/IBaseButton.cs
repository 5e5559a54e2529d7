// Stands in for DevExpress.XtraEditors.ButtonPanel.IBaseButton (DevExpress WinForms): a button of a button panel.
namespace DevExpress.XtraEditors.ButtonPanel
{
    /// <summary>
    /// A button shown in the button panel of a flyout or dock panel.
    /// </summary>
    public interface IBaseButton
    {
    }
}
