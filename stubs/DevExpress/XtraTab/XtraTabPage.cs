// Stands in for DevExpress.XtraTab.XtraTabPage (DevExpress WinForms): a page of an XtraTabControl.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    /// <summary>
    /// A tab page with an image for its header.
    /// </summary>
    public class XtraTabPage : TabPage
    {
        public ImageOptions ImageOptions { get; } = new ImageOptions();
    }
}
