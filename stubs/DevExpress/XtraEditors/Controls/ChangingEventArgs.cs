// Stands in for DevExpress.XtraEditors.Controls.ChangingEventArgs (DevExpress WinForms): an editor value is about to change.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// The old and the new value of an editor; a handler may cancel the change.
    /// </summary>
    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }

        public object NewValue { get; set; }
    }
}
