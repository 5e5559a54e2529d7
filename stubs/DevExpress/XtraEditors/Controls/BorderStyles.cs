// Stands in for DevExpress.XtraEditors.Controls.BorderStyles (DevExpress WinForms): the border of a control.
namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        Default,
        NoBorder,
        Simple,
        Flat,
        HotFlat,
        UltraFlat,
        Style3D,
        Office2003
    }
}
