/*
 * Reads and writes the global KeeperSettings as an XML string kept under the
 * EnvironmentSettings_Keeper property id, so each read deserializes a fresh object.
 */
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using PlugInKeeper.DataObjects;
using System;
using static CloudAdminCommon.Access.DataAccessor;

namespace PlugInKeeper.Helper
{
    public class KeeperConfigDataAccessor
    {
        public static KeeperSettings KeeperSettings
        {
            get
            {
                string xml = PropertiesGet(GlobalSettingsBaseItem, NodeTypeIds.Settings,
                    NodeRolePropertyIds.EnvironmentSettings_Keeper);

                KeeperSettings settings = (KeeperSettings)SerializerFunctions.GetObjectFromXmlString(typeof(KeeperSettings), xml);
                // When deserialization yields null, a default object with an empty Path is
                // returned, and SyncKeeper rejects that before syncing.
                if (settings == null) return new KeeperSettings();
                return settings;
            }
            set
            {
                // The value is serialized when it is assigned, so later changes to the same object
                // are not stored until it is assigned again.
                PropertiesItemData propsItemData = new PropertiesItemData();
                propsItemData.ItemId = CloudAdminCommon.Access.ConfigDataAccessor.SettingsId;
                propsItemData.PropertiesId = NodeRolePropertyIds.EnvironmentSettings_Keeper;
                propsItemData.UserId = Guid.Empty;
                propsItemData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(KeeperSettings), value);

                PropertiesSet(GlobalSettingsBaseItem, propsItemData);
            }
        }
    }
}
