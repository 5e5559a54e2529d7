// Stands in for DevExpress.XtraTreeList.TreeListOptionsSelection (DevExpress WinForms): the selection options of a TreeList.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsSelection
    {
        /// <summary>True lets Ctrl+click and Shift+click select several nodes.</summary>
        public bool MultiSelect { get; set; }

        public TreeListMultiSelectMode MultiSelectMode { get; set; } = TreeListMultiSelectMode.RowSelect;

        /// <summary>True makes a right click focus and select the node under the mouse.</summary>
        public bool SelectNodesOnRightClick { get; set; }

        public bool EnableAppearanceFocusedCell { get; set; } = true;

        public bool EnableAppearanceFocusedRow { get; set; } = true;

        public bool UseIndicatorForSelection { get; set; }
    }
}
