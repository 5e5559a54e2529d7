/*
 * Reads and writes the global BitwardenSettings as XML, stored under the Bitwarden
 * environment-settings property of the global settings item.
 */
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CommonHelper.Helper;
using PlugInBitwarden.DataObjects;
using System;

namespace PlugInBitwarden.Helper
{
    public class BitwardenConfigDataAccessor
    {
        /// <summary>
        /// Each get deserializes the stored XML again, so a change to a returned object is written
        /// back only by assigning it through the setter.
        /// </summary>
        public static BitwardenSettings BitwardenSettings
        {
            get
            {
                BitwardenSettings config = (BitwardenSettings)SerializerFunctions.GetObjectFromXmlString(typeof(BitwardenSettings), DataAccessor.PropertiesGet(DataAccessor.GlobalSettingsBaseItem, NodeTypeIds.Settings, NodeRolePropertyIds.EnvironmentSettings_Bitwarden));

                // A null result falls back to a new instance with an empty Path, so callers never
                // receive null; SyncBitwarden then reports the missing path.
                if (config != null)
                {
                    return config;
                }

                return new BitwardenSettings();
            }

            // Writes the value as XML under the same property id the getter reads, using
            // ConfigDataAccessor.SettingsId as the item and an empty user id.
            set
            {
                PropertiesItemData props = new PropertiesItemData();

                props.ItemId = ConfigDataAccessor.SettingsId;
                props.PropertiesId = NodeRolePropertyIds.EnvironmentSettings_Bitwarden;
                props.UserId = Guid.Empty;

                props.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(BitwardenSettings), value);

                DataAccessor.PropertiesSet(DataAccessor.GlobalSettingsBaseItem, props);
            }
        }
    }
}
