// Stands in for DevExpress.XtraBars.BarCanDockStyle (DevExpress WinForms): the edges a bar may be docked to.
using System;

namespace DevExpress.XtraBars
{
    [Flags]
    public enum BarCanDockStyle
    {
        None = 0,
        Floating = 1,
        Left = 2,
        Top = 4,
        Right = 8,
        Bottom = 16,
        All = 31
    }
}
