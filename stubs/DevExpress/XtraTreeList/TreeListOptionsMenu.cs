// Stands in for DevExpress.XtraTreeList.TreeListOptionsMenu (DevExpress WinForms): which context menus a TreeList offers.
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;

        public bool EnableFooterMenu { get; set; } = true;

        public DefaultBoolean ShowAddNodeItems { get; set; } = DefaultBoolean.Default;

        public bool ShowExpandCollapseItems { get; set; } = true;
    }
}
