/*
 * Keeps the SSH settings as XML in a property of the global settings item, reached through
 * DataAccessor. The getter reads the stored XML and turns it into an SSHSettings object, with a
 * fresh default object as the fallback. The setter turns the given value into XML and stores it
 * under the SSH user-settings property id, tagged with the current user id.
 */
using CloudAdminCommon.Access;

namespace PlugInHttp.Helper
{
    /// <summary>
    /// Helper-Funktionen zur verwaltung der SSH-Einstellungen
    /// </summary>
    public class SSHConfigDataAccessor
    {
        /// <summary>
        /// Liefert/setzt die SSH-Einstellungen
        /// </summary>
        public static PlugInSSHTelnet.DataObjects.SSHSettings SSHSettings
        {
            get
            {
                PlugInSSHTelnet.DataObjects.SSHSettings lobjSetting = (PlugInSSHTelnet.DataObjects.SSHSettings)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(PlugInSSHTelnet.DataObjects.SSHSettings), DataAccessor.PropertiesGet(DataAccessor.GlobalSettingsBaseItem, CloudAdminAPI.BaseIds.NodeTypeIds.Settings, CloudAdminAPI.BaseIds.NodeRolePropertyIds.UserSettings_SSH));

                // Callers never get null: with no stored object, a new default SSHSettings is
                // returned.
                if(lobjSetting == null)
                    return new PlugInSSHTelnet.DataObjects.SSHSettings();

                return lobjSetting;
            }
            set
            {
                CloudAdminAPI.DataObjects.PropertiesItemData lobjSetting = new CloudAdminAPI.DataObjects.PropertiesItemData();

                // Sets the settings item, the SSH property id and the current user as the record's
                // target.
                lobjSetting.ItemId = CloudAdminCommon.Access.ConfigDataAccessor.SettingsId;
                lobjSetting.PropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.UserSettings_SSH;
                lobjSetting.UserId = DataAccessor.UserId;
                // Uses the same SSHSettings type the getter reads with, so the stored XML fits the
                // read path.
                lobjSetting.XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(PlugInSSHTelnet.DataObjects.SSHSettings), value);
                DataAccessor.PropertiesSet(DataAccessor.GlobalSettingsBaseItem, lobjSetting);
            }
        }
	}
}
