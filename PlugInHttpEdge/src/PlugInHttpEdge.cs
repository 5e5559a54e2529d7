using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;

namespace PlugInHttpEdge
{
    /// <summary>
    /// Plug-in class of the Microsoft Edge (WebView2) browser control: registers it with the HTTP plug-in.
    /// </summary>
    public class PlugInHttpEdge : IPlugIn, IPlugInLoadAllComplete
    {
        /// <summary>
        /// Get the display name for the plug-in.
        /// </summary>
        public string PlugInName
        {
            get { return Properties.Resources.PlugIn_Name; }
        }

        /// <summary>
        /// Get the image of the plug-in.
        /// </summary>
        public DevExpress.Utils.Svg.SvgImage PlugInImage
        {
            get { return Properties.Resources.Protocol_Http; }
        }

        /// <summary>
        /// Get the type of plug-in (main or assetcard).
        /// </summary>
        public PlugInTypes PlugInType
        {
            get { return PlugInTypes.RemoteAccess; }
        }

        /// <summary>
        /// If the plug-in allows itself to be disabled but still installed.
        /// </summary>
        public bool PlugInDisableAllowed
        {
            get { return true; }
        }

        /// <summary>
        /// All plug-ins are loaded.
        /// </summary>
        public void PlugInsLoadComplete()
        {
            PlugInHttp.Access.HttpPlugInAccessor.AddHttpPlugIn(BrowserTypes.Edge,
                                                               Properties.Resources.BrowserControl_Name,
                                                               "PlugInHttpEdge.dll",
                                                               "PlugInHttpEdge.Controls.CustomEdgeControl");
        }
    }
}
