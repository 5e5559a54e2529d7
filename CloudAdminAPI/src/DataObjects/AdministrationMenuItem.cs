using DevExpress.Utils.Svg;
using DevExpress.XtraBars;

namespace CloudAdminAPI.DataObjects
{
    /// <summary>
    /// An entry a plug-in adds to the administration menu and toolbar.
    /// </summary>
    public class AdministrationMenuItem
    {
        public string MenuText { get; set; }
        public SvgImage Image { get; set; }
        public ItemClickEventHandler ItemClicked { get; set; }
        public BarShortcut Shortcut { get; set; }
    }
}
