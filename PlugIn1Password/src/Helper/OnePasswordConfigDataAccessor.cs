/*
 * Loads and stores the plug-in's global 1Password settings as XML in the properties of the global
 * settings item. The getter reads the stored XML on every access, so changes to a returned object
 * are kept only when that object is assigned back through the setter.
 */
using PlugIn1Password.DataObjects;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CommonHelper.Helper;

namespace PlugIn1Password.Helper
{
    public class OnePasswordConfigDataAccessor
    {
        public static OnePasswordSettings OnePasswordSettings
        {
            get
            {
                OnePasswordSettings settings = (OnePasswordSettings)SerializerFunctions.GetObjectFromXmlString(typeof(OnePasswordSettings), DataAccessor.PropertiesGet(DataAccessor.GlobalSettingsBaseItem, NodeTypeIds.Settings, NodeRolePropertyIds.EnvironmentSettings_OnePassword));
                // When nothing is stored or the XML yields nothing, callers get a default settings
                // object instead of null.
                if (settings == null)
                {
                    return new OnePasswordSettings();
                }

                return settings;

            }
            set
            {
                PropertiesItemData props = new PropertiesItemData();
                props.ItemId = ConfigDataAccessor.SettingsId;
                props.PropertiesId = NodeRolePropertyIds.EnvironmentSettings_OnePassword;
                props.UserId = System.Guid.Empty;
                // This uses the same type that the getter deserializes with, so a value written
                // here reads back through the getter.
                props.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(OnePasswordSettings), value);
                DataAccessor.PropertiesSet(DataAccessor.GlobalSettingsBaseItem, props);
            }
        }
    }
}
