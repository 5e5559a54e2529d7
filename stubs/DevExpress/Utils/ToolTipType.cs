// Stands in for DevExpress.Utils.ToolTipType (DevExpress WinForms): the kind of tooltip window.
namespace DevExpress.Utils
{
    public enum ToolTipType
    {
        Default,
        Standard,
        SuperTip,
        Flyout
    }
}
