// Stands in for DevExpress.XtraTreeList.FindControl (DevExpress WinForms): the find panel a TreeList shows above its nodes.
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// The find box of a TreeList; it is one of the tree's Controls while the find panel is shown.
    /// </summary>
    public class FindControl : TextBox
    {
    }
}
