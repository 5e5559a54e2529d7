// Stands in for DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler / ...EventArgs (DevExpress WinForms): asks which tooltip to show.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>
    /// The control and mouse position a tooltip is asked for; a handler sets Info to show one.
    /// </summary>
    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point controlMousePosition)
        {
            SelectedControl = control;
            ControlMousePosition = controlMousePosition;
        }

        public Control SelectedControl { get; }

        public Point ControlMousePosition { get; }

        public ToolTipControlInfo Info { get; set; }
    }
}
