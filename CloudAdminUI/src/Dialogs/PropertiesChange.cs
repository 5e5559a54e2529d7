using CloudAdminAPI.DataObjects;

namespace CloudAdminUI.Dialogs
{
    /// <summary>
    /// Class defining properties change
    /// Provides old and new property data.
    /// </summary>
    public class PropertiesChange
    {
        /// <summary>
        /// Member containing old properties
        /// </summary>
        public PropertiesItemData oldProperties;
        /// <summary>
        /// Member containing new properties
        /// </summary>
        public PropertiesItemData newProperties;
    }
}
