// Stands in for DevExpress.XtraEditors.Controls.ButtonPressedEventHandler / ButtonPressedEventArgs (DevExpress WinForms): an editor button was clicked.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>
    /// Names the editor button that was clicked.
    /// </summary>
    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }
}
