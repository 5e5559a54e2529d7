/*
 * Exposes the plug-in's environment-wide Password Depot settings as one static property that
 * round-trips through an XML string: the getter deserializes what the global settings item holds
 * under the Password Depot settings property id, and the setter serializes the given object and
 * writes it back.
 */
using CloudAdminAPI;
using CloudAdminCommon;
using CloudAdminCommon.Access;
using PlugInPasswordDepot.DataObjects;
using System;
namespace PlugInPasswordDepot.Helper
{
    public class PasswordDepotConfigDataAccessor
    {
        public static PasswordDepotSettings PasswordDepotSettings
        {
            get
            {
                PasswordDepotSettings settings = (PasswordDepotSettings)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(PasswordDepotSettings), DataAccessor.PropertiesGet(DataAccessor.GlobalSettingsBaseItem, BaseIds.NodeTypeIds.Settings, BaseIds.NodeRolePropertyIds.EnvironmentSettings_PasswordDepot));
                // When no object comes back from the stored XML, a default instance is returned,
                // so callers never have to check for null.
                if (settings == null)
                {
                    return new PasswordDepotSettings();
                }
                return settings;
            }
            set
            {
                // The record is written under the settings item id with an empty user id, and its
                // property id is the one the getter reads.
                var propsItemData = new CloudAdminAPI.DataObjects.PropertiesItemData()
                {
                    ItemId = ConfigDataAccessor.SettingsId,
                    PropertiesId = BaseIds.NodeRolePropertyIds.EnvironmentSettings_PasswordDepot,
                    UserId = Guid.Empty,
                    XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(PasswordDepotSettings), value)
                };
                DataAccessor.PropertiesSet(DataAccessor.GlobalSettingsBaseItem, propsItemData);
            }
        }
    }
}
