// Stands in for DevExpress.Utils.ToolTipAnchor (DevExpress WinForms): where a tooltip is placed.
namespace DevExpress.Utils
{
    public enum ToolTipAnchor
    {
        Default,
        Object,
        Cursor
    }
}
