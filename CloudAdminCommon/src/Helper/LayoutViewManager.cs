using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CommonHelper.Helper;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Applies stored layouts (layout items of the layouts tree) to the main window.
    /// </summary>
    public static class LayoutViewManager
    {
        /// <summary>
        /// Restores the window layout and the sessions kept in the layout item; an item without
        /// a stored layout changes nothing.
        /// </summary>
        public static void LoadLayout(IBaseItem layoutItem)
        {
            string xml = DataAccessor.PropertiesGet(layoutItem, NodeTypeIds.Layout, NodeRolePropertyIds.Layout_General);
            LayoutProperties layout = SerializerFunctions.GetObjectFromXmlString(typeof(LayoutProperties), xml) as LayoutProperties;
            if (layout == null)
                return;

            ConfigDataAccessor.RestoreLayoutByUserAction = true;
            try
            {
                DesktopAccessor.DesktopInterface.RestoreDockingLayout(layout.BarLayout, layout.RestoreConnections);
            }
            finally
            {
                ConfigDataAccessor.RestoreLayoutByUserAction = false;
            }
        }
    }
}
