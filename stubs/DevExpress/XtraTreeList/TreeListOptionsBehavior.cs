// Stands in for DevExpress.XtraTreeList.TreeListOptionsBehavior (DevExpress WinForms): the behaviour options of a TreeList.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;

        public bool ReadOnly { get; set; }

        public bool AllowIndeterminateCheckState { get; set; }

        public bool AllowRecursiveNodeChecking { get; set; }

        public bool PopulateServiceColumns { get; set; }

        public TreeListEditorShowMode EditorShowMode { get; set; } = TreeListEditorShowMode.Default;
    }
}
