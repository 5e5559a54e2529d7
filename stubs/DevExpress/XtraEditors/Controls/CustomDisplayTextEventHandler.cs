// Stands in for DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler / CustomDisplayTextEventArgs (DevExpress WinForms): the text an editor shows.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    /// <summary>
    /// An editor's value and the text shown for it; a handler may set another text.
    /// </summary>
    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; }

        public string DisplayText { get; set; }
    }
}
