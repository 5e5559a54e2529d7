// Stands in for DevExpress.Utils.ToolTipIconType (DevExpress WinForms): the icon of a tooltip.
namespace DevExpress.Utils
{
    public enum ToolTipIconType
    {
        None,
        Application,
        Asterisk,
        Error,
        Exclamation,
        Hand,
        Information,
        Question,
        Warning
    }
}
