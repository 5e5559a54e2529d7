/*
 * Base plug-in description: its name, PlugInTypes value, whether disabling is allowed, and an SVG
 * image.
 */
using CloudAdminAPI.BaseIds;
using DevExpress.Utils.Svg;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugIn
    {
        string PlugInName { get; }
        PlugInTypes PlugInType { get; }
        bool PlugInDisableAllowed { get; }
        SvgImage PlugInImage { get; }
    }
}
