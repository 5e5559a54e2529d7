// Stands in for DevExpress.Utils.PeekFormButton (DevExpress WinForms): a button of a flyout panel's button panel.
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraEditors.ButtonsPanelControl;

namespace DevExpress.Utils
{
    /// <summary>
    /// A button shown in the button panel of a FlyoutPanel.
    /// </summary>
    public class PeekFormButton : IBaseButton
    {
        public PeekFormButton(string caption, bool? isChecked, ButtonImageOptions imageOptions, ButtonStyle style,
            string toolTip, int width, bool enabled, object superTip, bool useCaption, bool isLeft, bool visible,
            object tag, int groupIndex, bool isSeparator)
        {
            Caption = caption;
            ImageOptions = imageOptions;
            Style = style;
            ToolTip = toolTip;
            Enabled = enabled;
            Visible = visible;
            Tag = tag;
        }

        public string Caption { get; set; }

        public ButtonImageOptions ImageOptions { get; }

        public ButtonStyle Style { get; set; }

        public string ToolTip { get; set; }

        public bool Enabled { get; set; }

        public bool Visible { get; set; }

        public object Tag { get; set; }
    }
}
