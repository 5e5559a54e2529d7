using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;

namespace PlugInHttpChromium
{
    /// <summary>
    /// Plug-in class of the Chromium browser control: registers it with the HTTP plug-in.
    /// </summary>
    public class PlugInHttpChromium : IPlugIn, IPlugInLoadAllComplete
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
            PlugInHttp.Access.HttpPlugInAccessor.AddHttpPlugIn(BrowserTypes.Chromium,
                                                               Properties.Resources.BrowserControl_Name,
                                                               "PlugInHttpChromium.dll",
                                                               "PlugInHttpChromium.Controls.CustomChromiumControl");
        }
    }
}
