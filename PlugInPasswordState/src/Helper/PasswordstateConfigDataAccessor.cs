/*
 * Reads and writes the Passwordstate environment settings as one XML-serialized properties entry
 * for the global settings. The getter deserializes the stored XML and falls back to a new default
 * settings object, so callers never receive null. The setter serializes the given object and
 * stores it under the same properties id.
 */
using System;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CommonHelper.Helper;
using PlugInPasswordstate.DataObjects;

namespace PlugInPasswordstate.Helper
{
    /// <summary>
    /// Data accessor of PlugInPasswordstate related features
    /// </summary>
    public class PasswordstateConfigDataAccessor
    {
        /// <summary>
        /// Gets the actual Passwordstate setting.
        /// </summary>
        /// <value>
        /// Contains all Passwordstate relevant data.
        /// </value>
        public static PasswordstateSettings PasswordstateSettings
        {
            get
            {
                var settings = (PasswordstateSettings)SerializerFunctions.GetObjectFromXmlString(
                    typeof(PasswordstateSettings),
                    DataAccessor.PropertiesGet(
                    DataAccessor.GlobalSettingsBaseItem,
                    NodeTypeIds.Settings,
                    NodeRolePropertyIds.EnvironmentSettings_Passwordstate));
                // When no object comes back from the stored XML, a default instance is returned so
                // that callers can read ServerUrl without a null check.
                if (settings == null)
                {
                    return new PasswordstateSettings();
                }
                return settings;
            }
            set
            {
                // The entry is written with an empty user id, with ItemId taken from
                // ConfigDataAccessor.SettingsId.
                var mProps = new PropertiesItemData
                {
                    ItemId = ConfigDataAccessor.SettingsId,
                    PropertiesId = NodeRolePropertyIds.EnvironmentSettings_Passwordstate,
                    UserId = Guid.Empty,
                    XmlData = SerializerFunctions.GetXmlStringForObject(typeof(PasswordstateSettings), value)
                };
                DataAccessor.PropertiesSet(DataAccessor.GlobalSettingsBaseItem, mProps);
            }
        }
    }
}
