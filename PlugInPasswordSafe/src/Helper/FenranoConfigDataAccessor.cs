/*
 * Reads and writes this plugin's environment-wide settings object, which is stored as XML in the
 * global settings item under the environment-settings property id. The getter deserializes that
 * XML and returns a fresh default object when the result is null, so callers never receive null.
 * The setter serializes the given value and stores it with an empty user id.
 */
using CloudAdminCommon.Access;
using PlugInPasswordSafe.DataObjects;
using CommonHelper.Helper;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;

namespace PlugInPasswordSafe.Helper
{
    public class FenranoConfigDataAccessor
    {
        public static FenranoSettings FenranoSettings
        {
            get
            {
                var settings = (FenranoSettings)SerializerFunctions.GetObjectFromXmlString(typeof(FenranoSettings), DataAccessor.PropertiesGet(DataAccessor.GlobalSettingsBaseItem, NodeTypeIds.Settings, NodeRolePropertyIds.EnvironmentSettings_Fenrano));
                if (settings == null)
                {
                    return new FenranoSettings();
                }
                else
                {
                    return settings;
                }
            }
            set
            {
                // The item is addressed by ConfigDataAccessor.SettingsId and the same property id
                // the getter reads, so a value written here is what the next get returns.
                PropertiesItemData item = new PropertiesItemData
                {
                    ItemId = ConfigDataAccessor.SettingsId,
                    PropertiesId = NodeRolePropertyIds.EnvironmentSettings_Fenrano,
                    UserId = System.Guid.Empty,
                    XmlData = SerializerFunctions.GetXmlStringForObject(typeof(FenranoSettings), value)
                };
                DataAccessor.PropertiesSet(DataAccessor.GlobalSettingsBaseItem, item);
            }
        }
    }
}
