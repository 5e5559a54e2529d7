// Stands in for DevExpress.XtraEditors.HotTrackSelectMode (DevExpress WinForms): how hot-tracking selects list items.
namespace DevExpress.XtraEditors
{
    public enum HotTrackSelectMode
    {
        SelectItemOnHotTrack,
        SelectItemOnClick,
        SelectItemOnHotTrackEx
    }
}
