/*
 * Reads and writes the CyberArk plug-in's configuration, token and account list as XML blobs
 * stored as properties on the global settings item. Each getter fetches one property by its id,
 * deserializes it to the matching type and falls back to a new empty instance when that yields
 * null, so callers never get null. Setters serialize the value into a PropertiesItemData keyed by
 * the settings id and the same property id, then store it. The environment and access settings
 * have getters only, and the SSH key map lives only in a static in-memory dictionary.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using PlugInCyberArk.DataObjects;
using CommonHelper.Helper;

namespace PlugInCyberArk.Helper
{
    /// <summary>
    /// All members are static, so every caller shares the same stored properties and the same SSH
    /// key dictionary.
    /// </summary>
    public class CyberArkConfigDataAccessor
    {
        #region User Settings
        //getter and setter for CyberArkUserSettings 
        public static CyberArkUserSettings CyberArkUserSettings
        {
            get
            {
                // The `as` cast turns a missing or mismatched property into null instead of
                // throwing, and the null check below replaces it with defaults.
                var res = SerializerFunctions.GetObjectFromXmlString(typeof(CyberArkUserSettings), CloudAdminCommon.Access.DataAccessor.PropertiesGet(DataAccessor.GlobalSettingsBaseItem, NodeTypeIds.Settings, NodeRolePropertyIds.CyberarkSettings_Users)) as CyberArkUserSettings;
                if (res == null)
                {
                    res = new CyberArkUserSettings();
                }
                // Each read deserializes again, so edits to the returned object are only stored by
                // assigning it back through the setter.
                return res;
            }
            set
            {
                PropertiesItemData dat = new PropertiesItemData();
                dat.ItemId = ConfigDataAccessor.SettingsId;
                dat.PropertiesId = NodeRolePropertyIds.CyberarkSettings_Users;
                // User settings are stored with Guid.Empty as the user id, unlike the token and
                // account list, which use the current user's id.
                dat.UserId = Guid.Empty;
                dat.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(CyberArkUserSettings), value);
                // The property id set here must match the one the getter reads, or the saved value
                // would not be read back.
                DataAccessor.PropertiesSet(DataAccessor.GlobalSettingsBaseItem, dat);
            }
        }

        public static CyberArkEnvSettings CyberArkEnvSettings
        {
            get
            {
                // Has no setter here, so this class can read the environment settings but not
                // store them.
                var res = SerializerFunctions.GetObjectFromXmlString(typeof(CyberArkEnvSettings), CloudAdminCommon.Access.DataAccessor.PropertiesGet(DataAccessor.GlobalSettingsBaseItem, NodeTypeIds.Settings, NodeRolePropertyIds.CyberarkSettings_Environment)) as CyberArkEnvSettings;
                if (res == null)
                {
                    res = new CyberArkEnvSettings();
                }
                return res;
            }
        }

        public static CyberArkAccessSettings CyberArkAccessSettings
        {
            get
            {
                // Read-only like the environment settings, and likewise falls back to a new empty
                // instance.
                var res = SerializerFunctions.GetObjectFromXmlString(typeof(CyberArkAccessSettings), CloudAdminCommon.Access.DataAccessor.PropertiesGet(DataAccessor.GlobalSettingsBaseItem, NodeTypeIds.Settings, NodeRolePropertyIds.CyberarkSettings_Access)) as CyberArkAccessSettings;
                if (res == null)
                {
                    res = new CyberArkAccessSettings();
                }
                return res;
            }
        }
        
        #endregion

               
        #region User Values
        public static CyberArkUserToken CyberArkUserToken
        {
            get
            {
                var res = SerializerFunctions.GetObjectFromXmlString(typeof(CyberArkUserToken), CloudAdminCommon.Access.DataAccessor.PropertiesGet(DataAccessor.GlobalSettingsBaseItem, NodeTypeIds.Settings, NodeRolePropertyIds.CyberarkSettings_Token)) as CyberArkUserToken;
                if (res == null)
                {
                    res = new CyberArkUserToken();
                }
                return res;
            }
            set
            {
                PropertiesItemData dat = new PropertiesItemData();
                dat.ItemId = ConfigDataAccessor.SettingsId;
                dat.PropertiesId = NodeRolePropertyIds.CyberarkSettings_Token;
                // The token is stamped with the current DataAccessor.UserId when saved.
                dat.UserId = DataAccessor.UserId;
                dat.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(CyberArkUserToken), value);
                DataAccessor.PropertiesSet(DataAccessor.GlobalSettingsBaseItem, dat);
            }
        }
        
        /// <summary>
        /// Held only in memory, with no serialization or PropertiesSet call, so its contents are
        /// not saved by this class.
        /// </summary>
        private static Dictionary<Guid, SSHKeyInfo> SSHKeyInfo = new Dictionary<Guid, SSHKeyInfo>();
        /// <summary>
        /// The setter swaps the whole dictionary, so code holding the old reference keeps the old
        /// map.
        /// </summary>
        public static Dictionary<Guid, SSHKeyInfo> CyberArkSSHKeyList { get { return SSHKeyInfo; } set { SSHKeyInfo = value; } }
        #endregion


        #region My Accounts

        public static List<AccountValue> CyberArkAccountList
        {
            get
            {
                var res = SerializerFunctions.GetObjectFromXmlString(typeof(List<AccountValue>), DataAccessor.PropertiesGet(DataAccessor.GlobalSettingsBaseItem, NodeTypeIds.Settings, NodeRolePropertyIds.CyberarkSettings_UserAccounts)) as List<AccountValue>;
                if (res == null)
                {
                    // An absent or unreadable property yields an empty list, so callers can
                    // enumerate without a null check.
                    res = new List<AccountValue>();
                }
                return res;
            }
            set
            {
                PropertiesItemData dat = new PropertiesItemData();
                dat.ItemId = ConfigDataAccessor.SettingsId;
                dat.PropertiesId = NodeRolePropertyIds.CyberarkSettings_UserAccounts;
                // Saved under the current user's id, like the token.
                dat.UserId = DataAccessor.UserId;
                dat.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(List<AccountValue>), value);
                DataAccessor.PropertiesSet(DataAccessor.GlobalSettingsBaseItem, dat);
            }
        }

        #endregion
        

        /// <summary>
        /// A public non-readonly static field, so any code can reassign this placeholder text for
        /// all callers.
        /// </summary>
        public static string VARNAME_CYBERARKUSER = "%CYBERARK_USER%";
    }
}
