// Stands in for DevExpress.XtraTreeList.TreeListOptionsFilter (DevExpress WinForms): the filter options of a TreeList.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsFilter
    {
        public bool ExpandNodesOnFiltering { get; set; }

        public FilterMode FilterMode { get; set; } = FilterMode.Default;
    }
}
