using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI;
using CloudAdminCommon;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CommonHelper.Helper;
using PlugInKeePass.Properties;
using PlugInKeePass.DataObjects;
using PlugInKeePass.Helper;
using CloudAdminCommon.Helper;

namespace PlugInKeePass
{
    /// <summary>
    /// Class to register the KeePass plugin.
    /// </summary>
    public class PlugInKeePass : IPlugIn, IPlugInNodeRoles, IPlugInNodeRoleProperties, IPlugInImages, IPlugInSync, CloudAdminCommon.Interfaces.IPlugInResolveCredExternal
    {
        #region PlugInProperties

        /// <summary>
        /// Name of plugin
        /// </summary>
        public string PlugInName
        {
            get { return Properties.Resources.PlugIn_Name; }
        }

        /// <summary>
        /// Type of plugin
        /// </summary>
        public PlugInTypes PlugInType
        {
            get { return PlugInTypes.PasswordManager; }
        }

        /// <summary>
        /// Disable of not needed plugin allowed
        /// </summary>
        public bool PlugInDisableAllowed
        {
            get { return true; }
        }

        /// <summary>
        /// Image of plugin
        /// </summary>
        public SvgImage PlugInImage
        {
            get { return Resources.KeePassSvg; }
        }

        #endregion

        #region IPlugInNodeRoleProperties

        /// <summary>
        /// Method to register the NodeRolePropties provided by this plugin.
        /// </summary>
        /// <returns>List of INodeRoleProperties objects</returns>
        public List<INodeRoleProperties> GetPlugInNodeRoleProperties()
        {
            var retVal = new List<INodeRoleProperties>();

            var nodeRole = new NodeRoleProperties()
            {
                NodeTypeIdList = new List<Guid>() { NodeTypeIds.FolderCredentials },
                RolePropertiesId = NodeRolePropertyIds.Sync_CredFolder_KeePass,
                Text = Resources.NodeRoleProperty_KeePass_General,
                NodeRoleId = NodeRoleIds.CredFolder_KeePass,
                PropertyControlFullname = "PlugInKeePass.Controls.FolderSyncKeePass",
                PropertyDataObject = new KeePassSyncProperties(),
                AllowedUsageType = PropertiesAllowedUsageTypes.Default,
                DoNotShowOnRootNode = true,
                HelpTopicId = 7401
            };
            retVal.Add(nodeRole);

            return retVal;
        }

        #endregion

        #region IPlugInNodeRoles

        /// <summary>
        /// Method to register the NodeRoles provided by this plugin.
        /// </summary>
        /// <returns>List of INodeRole objects</returns>
        public List<INodeRole> GetPlugInNodeRoles()
        {
            var retVal = new List<INodeRole>();

            var nodeRole = new NodeRole()
            {
                NodeRoleId = NodeRoleIds.CredFolder_KeePass,
                NodeRoleGroupId = NodeRoleGroupIds.CredFolder_PasswordSource,
                Text = Resources.NodeRole_KeePass,
                ImageId = ImageIds.KeePass
            };
            retVal.Add(nodeRole);

            return retVal;
        }

        #endregion

        #region IPlugInImages

        /// <summary>
        /// Method to register the BaseImages provided by this plugin.
        /// </summary>
        /// <returns>List of IBaseImage objects</returns>
        public List<IBaseImage> GetPlugInImages()
        {
            var retVal = new List<IBaseImage>();

            var nodeRoleImage = new BaseImage()
            {
                SvgImage = Resources.KeePassSvg,
                ImageId = ImageIds.KeePass,
                Name = Resources.NodeRole_KeePass
            };
            retVal.Add(nodeRoleImage);


            return retVal;
        }

        #endregion

        #region IPlugInSync

        /// <summary>
        /// Method to check if this plugin supports sync for a given sync type.
        /// </summary>
        /// <param name="type">Sync type</param>
        /// <returns>Calling plugin shows its SyncPerformerPlugIn property, what can be performed through sync with this plugin.</returns>
        public bool SupportSyncType(string type)
        {
            if (type == "KeePass")
                return true;

            return false;
        }

        /// <summary>
        /// Method to check if this plugin supports the sync properties against a given sync type.
        /// </summary>
        /// <param name="props">PropertiesItemData object of the properties to sync</param>
        /// <returns>True, if this plugin supports the sync properties</returns>
        public bool SupportSyncProperties(PropertiesItemData props)
        {
            if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_KeePass)
                return true;

            return false;
        }

        /// <summary>
        /// Method to sync a folder
        /// </summary>
        /// <param name="parentWin">Window handle of parent window</param>
        /// <param name="id">Folder id to sync</param>
        /// <param name="props">Properties for sync</param>
        /// <param name="showMessage">If true, a summary will displayed after sync is finished</param>
        public void SyncFolder(IWin32Window parentWin, Guid id, PropertiesItemData props, bool showMessage = true)
        {
            if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_KeePass)
            {
                // XmlData is read as a string; if it is not a string or does not deserialize,
                // keePassProps may be null when passed on.
                var keePassProps = SerializerFunctions.GetObjectFromXmlString(typeof(KeePassSyncProperties), props.XmlData as string) as KeePassSyncProperties;
                KeePassSync.SyncKeePass(parentWin, id, keePassProps, showMessage);
            }
        }

        /// <summary>
        /// Method to sync silent without GUI
        /// </summary>
        /// <param name="type">Type of sync</param>
        /// <param name="id">Id of folder to sync</param>
        /// <param name="commands">Additional sync commands</param>
        /// <returns>Codes > 0 = success, -99 general sync error, -100 sync cancelled by user, all other zero or negative sync-specific errors</returns>
        public int SyncSilent(string type, Guid id, Dictionary<string, string> commands, List<Guid> excludeIds)
        {

            //sync all items
            if (type == "KeePass" && id.Equals(Guid.Empty))
            {
                // An empty id with the KeePass type means every folder that carries KeePass sync
                // properties, less the excluded ids, is synced in turn, each through the
                // single-folder path below.
                var props = DataAccessor.PropertiesGetAllByType(NodeRolePropertyIds.Sync_CredFolder_KeePass);
                if (props != null)
                {
                    foreach (var p in props)
                        if (excludeIds == null || !excludeIds.Contains(p.ItemId))
                            SyncSilent(type, p.ItemId, commands, null);
                }
                // Results of the per-folder syncs are not collected, so this branch reports
                // success even if some folders failed.
                return (int)SyncSilentResult.Complete;
            }

            // From here on a single folder is synced; a missing folder is a general sync error.
            var baseItem = DataAccessor.BaseItemGet(id);
            if (baseItem == null)
                return -99;
            var baseProps = DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderCredentials);

            if (type == "KeePass")
            {
                var keepassProps = PropertiesHelper.GetPropertyObjectFromList(baseProps, typeof(KeePassSyncProperties)) as KeePassSyncProperties;
                // A folder without KeePass sync properties returns -71, one of the sync-specific
                // negative codes.
                if (keepassProps == null)
                    return (int)SyncSilentResult.NoSyncProperties;

                // A failed sync, whatever the cause, is reported as -100 (cancelled by user).
                if (KeePassSync.SyncKeePass(null, baseItem.ItemId, keepassProps, false))
                    return (int)SyncSilentResult.Complete;

                return (int)SyncSilentResult.Failed;
            }
            // Any type other than "KeePass" returns -1.
            return (int)SyncSilentResult.Unknown;
        }

        #endregion

        #region IPlugInResolveCred

        /// <summary>
        /// Method to get credentials from external password source, like KeePass, 1Password, etc.
        /// </summary>
        /// <param name="externalSystem">Name of password source</param>
        /// <param name="baseItem">Base item for which the credentials should be resolved</param>
        /// <param name="credProps">Credential properties, which should be filled with the found credentials</param>
        /// <param name="errorMessage">An error message string, if a error occur while getting the credentials</param>
        /// <returns>An filling string, if no credentials were found (e.g. "?","*", etc)</returns>
        public string GetCredentials(string externalSystem, IBaseItem baseItem, ref CloudAdminCommon.DataObjects.CredentialsProperties credProps, ref string errorMessage)
        {
            if (externalSystem == "KeePass")
            {             
                // The external id holds the hex form of the entry uuid written during sync, so it
                // is turned back into bytes for the lookup.
                var externalId = KeePassLib.Utility.MemUtil.HexStringToByteArray(baseItem.ExternalId);
                //we need to go up the folder stucture, to get the properties
                KeePassSyncProperties keepassProps = null;
                // Sync properties sit on the synced folder and not on the credential, so the loop
                // climbs parent folders until one carries them.
                while (keepassProps == null)
                {
                    baseItem = DataAccessor.BaseItemGet(baseItem.ParentItemId);
                    // The climb stops at a missing parent or a connection root item, so properties
                    // are never read from a root node.
                    if (baseItem == null || ConnectionManager.RootItems.Contains(baseItem.ItemId))
                        break;
                    // The OnlyExisting lookup is used so a folder without KeePass properties
                    // yields null and the climb goes on.
                    keepassProps = PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderCredentials), typeof(KeePassSyncProperties)) as KeePassSyncProperties;
                }
                if (keepassProps != null)
                    return KeePassSync.GetCredentialsFromKeePass(keepassProps,ref credProps, externalId, ref errorMessage);

                // "?" signals that no credentials were resolved, either because no ancestor had
                // KeePass properties or because the entry was not found.
                return "?";
            }
            // An empty string means this plugin does not handle the requested external system.
            return string.Empty;
        }
        #endregion
    }
}
