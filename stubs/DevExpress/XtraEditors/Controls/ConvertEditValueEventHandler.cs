// Stands in for DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler / ConvertEditValueEventArgs (DevExpress WinForms): an editor's value is converted.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    /// <summary>
    /// The value given to an editor; a handler sets the value the editor keeps.
    /// </summary>
    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
    }
}
