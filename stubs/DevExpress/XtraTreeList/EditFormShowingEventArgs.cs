// Stands in for DevExpress.XtraTreeList.EditFormShowingEventArgs (DevExpress WinForms): the edit form of a TreeList is about to open.
using System;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Data of the edit form event; this TreeList edits in place and opens no edit form.
    /// </summary>
    public class EditFormShowingEventArgs : EventArgs
    {
    }
}
