/*
 * Reads and writes the Topicus settings object as XML in the global settings property store. The
 * getter reads the property XML and deserializes it, or falls back to a default object. The setter
 * serializes the value and writes it back under the same property id. Each get reads the store
 * again, so changes to a returned object are kept only when it is assigned back through the
 * setter.
 */
using CommonHelper.Helper;
using PlugInTopicus.DataObjects;
using System;

namespace PlugInTopicus.Access
{
    public class TopicusConfigDataAccessor
    {
        public static DataObjects.TopicusSettings TopicusSettings
        {
            get 
            {
                var prop = CloudAdminCommon.Access.DataAccessor.PropertiesGet(CloudAdminCommon.Access.DataAccessor.GlobalSettingsBaseItem, CloudAdminAPI.BaseIds.NodeTypeIds.Settings, CloudAdminAPI.BaseIds.NodeRolePropertyIds.EnvironmentSettings_Topicus);

                var data = (DataObjects.TopicusSettings)SerializerFunctions.GetObjectFromXmlString(typeof(DataObjects.TopicusSettings), prop);
                // When deserialization yields null, a default-constructed settings object is
                // returned, so callers such as the sync-interval check in the plug-in never get
                // null.
                if (data == null)
                {
                    return new DataObjects.TopicusSettings();
                }

                return data;
            }

            set
            {
                CloudAdminAPI.DataObjects.PropertiesItemData prop = new();
                prop.ItemId = CloudAdminCommon.Access.ConfigDataAccessor.SettingsId;
                prop.PropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.EnvironmentSettings_Topicus;
                prop.UserId = Guid.Empty;  
                // The whole settings object is replaced by its XML form; no partial update or
                // merge with the stored value takes place.
                prop.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(DataObjects.TopicusSettings), value);

                CloudAdminCommon.Access.DataAccessor.PropertiesSet(CloudAdminCommon.Access.DataAccessor.GlobalSettingsBaseItem, prop);
            }
        }
    }
}
