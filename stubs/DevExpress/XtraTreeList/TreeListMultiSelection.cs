// Stands in for DevExpress.XtraTreeList.TreeListMultiSelection (DevExpress WinForms): the selected nodes of a TreeList.
using System.Collections.ObjectModel;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// The nodes selected in a TreeList.
    /// </summary>
    public class TreeListMultiSelection : Collection<TreeListNode>
    {
    }
}
