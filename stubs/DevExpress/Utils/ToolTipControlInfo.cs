// Stands in for DevExpress.Utils.ToolTipControlInfo (DevExpress WinForms): the tooltip for an object under the mouse.
namespace DevExpress.Utils
{
    /// <summary>
    /// A tooltip: the object it belongs to (the same object keeps the tooltip open), its text, title and icon.
    /// </summary>
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text, string title, ToolTipIconType iconType)
        {
            Object = obj;
            Text = text;
            Title = title;
            IconType = iconType;
        }

        public object Object { get; set; }

        public string Text { get; set; }

        public string Title { get; set; }

        public ToolTipIconType IconType { get; set; }
    }
}
