using DevExpress.Utils.Svg;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>An image handed to a document (e.g. the tab image of a connection).</summary>
    public class SvgImageParams
    {
        public SvgImage SvgImage { get; set; }
    }
}
