// Stands in for DevExpress.XtraTreeList.DragInsertPosition (DevExpress WinForms): where dropped nodes go relative to the target node.
namespace DevExpress.XtraTreeList
{
    public enum DragInsertPosition
    {
        None,
        AsChild,
        Before,
        After
    }
}
