/*
 * Stores the VMware user settings as XML in a properties record on the global settings item,
 * deserializing on each read and serializing the whole object on each write.
 */
using CloudAdminAPI;
using CloudAdminAPI.BaseIds;
using CommonHelper.Helper;

namespace CloudAdminCommon.Access
{
    public class VMwareConfigDataAccessor
    {
        #region user settings

        public static PlugInVMware.DataObjects.VMwareSettings VMwareSettings
        {
            get
            {
                var obj = SerializerFunctions.GetObjectFromXmlString(typeof(PlugInVMware.DataObjects.VMwareSettings),
                                                                     DataAccessor.PropertiesGet(DataAccessor.GlobalSettingsBaseItem,
                                                                                                NodeTypeIds.Settings,
                                                                                                NodeRolePropertyIds.UserSettings_VMware));
                // A null deserialization result becomes a default settings object, so readers
                // never get null.
                return obj != null ? (PlugInVMware.DataObjects.VMwareSettings)obj : new PlugInVMware.DataObjects.VMwareSettings();
            }
            set
            {
                // Each get builds a new instance, so edits to a read object are only stored once
                // it is assigned back here.
                CloudAdminAPI.DataObjects.PropertiesItemData props_data = new CloudAdminAPI.DataObjects.PropertiesItemData();
                props_data.ItemId = ConfigDataAccessor.SettingsId;
                props_data.PropertiesId = NodeRolePropertyIds.UserSettings_VMware;
                // The record is written under the current user's id.
                props_data.UserId = DataAccessor.UserId;
                props_data.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(PlugInVMware.DataObjects.VMwareSettings), value);
                DataAccessor.PropertiesSet(DataAccessor.GlobalSettingsBaseItem, props_data);
            }
        }

        #endregion
    }
}
