// Stands in for DevExpress.XtraTreeList.TreeListOptionsDragAndDrop (DevExpress WinForms): the drag and drop options of a TreeList.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsDragAndDrop
    {
        public bool CanCloneNodesOnDrop { get; set; }

        public DragNodesMode DragNodesMode { get; set; } = DragNodesMode.None;

        public DropNodesMode DropNodesMode { get; set; } = DropNodesMode.Default;
    }
}
