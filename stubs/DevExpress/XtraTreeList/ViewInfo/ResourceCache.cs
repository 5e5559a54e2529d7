// Stands in for the RC (resource cache) of DevExpress.XtraTreeList.ViewInfo.TreeListViewInfo (DevExpress WinForms): sizes used in layout.
using System.Drawing;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class ResourceCache
    {
        public Size SelectImageSize { get; set; }
    }
}
