/*
 * Reads and writes the plugin's settings in the global settings store as XML, and keeps
 * process-wide static values in BeyondCacheAccessor. The BeyondSettings setter serializes the
 * value and saves it under the settings item with the Beyond property id. The getter loads and
 * deserializes that same entry, and returns a default instance when the result is null. Each get
 * deserializes anew, so changes to the returned object are not saved until it is assigned back.
 */
using System;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Helper;
using PlugInBeyond.DataObjects;

namespace PlugInBeyond.Helper
{
    public class BeyondConfigDataAccessor
    {
        public static BeyondSettings BeyondSettings
        {
            set
            {
                // this is where the settings for this plugin are stored
                var item = new PropertiesItemData();
                item.ItemId = CloudAdminCommon.Access.ConfigDataAccessor.SettingsId;
                item.PropertiesId = NodeRolePropertyIds.EnvironmentSettings_Beyond;
                item.UserId = Guid.Empty;
                // Serialized with typeof(BeyondSettings), the same type the getter deserializes
                // with, so both sides read and write one XML shape.
                item.XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(BeyondSettings), value);
                CloudAdminCommon.Access.DataAccessor.PropertiesSet(CloudAdminCommon.Access.DataAccessor.GlobalSettingsBaseItem, item);
            }
            get
            {
                var cfg = (BeyondSettings)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(BeyondSettings),
                    CloudAdminCommon.Access.DataAccessor.PropertiesGet(CloudAdminCommon.Access.DataAccessor.GlobalSettingsBaseItem,
                        NodeTypeIds.Settings, NodeRolePropertyIds.EnvironmentSettings_Beyond));

                // A null result gives a fresh BeyondSettings with its field defaults, for example
                // SessionDuration 5 and ReadLimit 500.
                if (cfg == null)
                {
                    return new BeyondSettings();
                }
                else
                {
                    return cfg;
                }
            }
        }
    }

    /// <summary>
    /// Static fields shared by every caller in the process; they keep their initial null, false or
    /// empty values until assigned.
    /// </summary>
    public static class BeyondCacheAccessor
    {
        public static System.Net.Http.HttpClient HttpClient = null;
        public static bool LogonSuccessful = false;
        public static Guid AccessCredId = Guid.Empty;
        public static string AccessCredPwd = string.Empty;
        public static bool RunInTransaction = false;

        public static System.Collections.Generic.List<Platform> AllPlatforms = null;
        public static System.Collections.Generic.List<int> SSHPlatformIds = null;
    }
}
