// Stands in for DevExpress.Data.SelectionChangedEventHandler / SelectionChangedEventArgs (DevExpress WinForms): the selected rows changed.
using System;

namespace DevExpress.Data
{
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    /// <summary>
    /// Event data of a selection change.
    /// </summary>
    public class SelectionChangedEventArgs : EventArgs
    {
    }
}
