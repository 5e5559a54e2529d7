// Stands in for DevExpress.XtraTreeList.TreeListOptionsFind (DevExpress WinForms): the find panel options of a TreeList.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsFind
    {
        public bool AllowIncrementalSearch { get; set; }

        public bool AlwaysVisible { get; set; }

        public bool ExpandNodesOnIncrementalSearch { get; set; }

        public bool HighlightFindResults { get; set; } = true;

        public bool ShowFindButton { get; set; } = true;
    }
}
