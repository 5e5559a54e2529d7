/*
 * Finds the CyberArk connection folder settings that apply to an item by walking up its ancestor
 * chain and returning the nearest ancestor's properties.
 */
using CloudAdminAPI;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using PlugInCyberArk.DataObjects;

namespace PlugInCyberArk.Helper
{
    internal class CyberArkHelper
    {
        #region Internal Methods (1) 

        /// <summary>
        /// Returns null when the chain ends, at a missing parent or at a connection root, before
        /// any ancestor carries these properties.
        /// </summary>
        internal static CyberArkConnFolderProperties GetCyberArkFolderProps(IBaseItem baseItem)
        {
            CyberArkConnFolderProperties cyberArkFolderProperties = null;

            while(cyberArkFolderProperties == null)
            {
                // Lookup starts at the parent, so the item's own properties are never examined.
                baseItem = DataAccessor.BaseItemGet(baseItem.ParentItemId);

                // Root items stop the walk without being checked.
                if (baseItem == null || ConnectionManager.RootItems.Contains(baseItem.ItemId))
                    break;

                cyberArkFolderProperties =
                    (CyberArkConnFolderProperties)
                    PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(
                        DataAccessor.PropertiesItemGet(baseItem, BaseIds.NodeTypeIds.FolderConnections),
                        typeof(CyberArkConnFolderProperties));

                if (cyberArkFolderProperties != null)
                    return cyberArkFolderProperties;
            }

            return null;
        }

        #endregion Internal Methods 
    }
}
