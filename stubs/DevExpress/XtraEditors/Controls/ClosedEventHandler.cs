// Stands in for DevExpress.XtraEditors.Controls.ClosedEventHandler / ClosedEventArgs (DevExpress WinForms): an editor's popup closed.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    /// <summary>
    /// Event data of a closed editor popup.
    /// </summary>
    public class ClosedEventArgs : EventArgs
    {
    }
}
