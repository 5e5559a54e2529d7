// Stands in for DevExpress.XtraTreeList.TreeListAppearanceCollection (DevExpress WinForms): the appearances of a TreeList's elements.
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
    public class TreeListAppearanceCollection
    {
        /// <summary>The rows' appearance; its font and colours are the tree's.</summary>
        public AppearanceObject Row { get; } = new AppearanceObject();

        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();

        public AppearanceObject FixedLine { get; } = new AppearanceObject();
    }
}
