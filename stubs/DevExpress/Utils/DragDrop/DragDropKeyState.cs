// Stands in for DevExpress.Utils.DragDrop.DragDropKeyState (DevExpress WinForms): the keys and buttons held during a drag.
using System;

namespace DevExpress.Utils.DragDrop
{
    /// <summary>
    /// The KeyState bits of a Windows Forms drag event.
    /// </summary>
    [Flags]
    public enum DragDropKeyState
    {
        None = 0,
        LeftMouse = 1,
        RightMouse = 2,
        Shift = 4,
        Control = 8,
        MiddleMouse = 16,
        Alt = 32
    }
}
