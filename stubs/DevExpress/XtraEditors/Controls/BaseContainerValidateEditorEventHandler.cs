// Stands in for DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler / ...EventArgs (DevExpress WinForms): an in-place editor's value is checked.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    /// <summary>
    /// The value an in-place editor is about to post; a handler may change it or refuse it (Valid, ErrorText).
    /// </summary>
    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public bool Valid { get; set; } = true;

        public string ErrorText { get; set; }
    }
}
