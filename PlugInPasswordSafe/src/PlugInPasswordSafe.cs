/*
 * Registers a password-manager plugin with the host. It supplies one credential-folder node role
 * with its image and two property pages, one for per-folder sync settings and one for environment
 * settings. It handles sync and external credential lookup for the type string "PasswordSafe".
 * Both sync entry points deserialize a folder's stored sync properties and pass them to
 * PasswordSafeSync, which does the remote work. Credential lookup uses the nearest ancestor folder
 * that carries those properties, and Exit starts a logout through the same helper.
 */
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using DevExpress.Utils.Svg;
using PlugInPasswordSafe.DataObjects;
using PlugInPasswordSafe.Helper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PlugInPasswordSafe
{
    /// <summary>
    /// Main plugin class
    /// </summary>
    public class PlugInPasswordSafe : IPlugIn, IPlugInNodeRoles, IPlugInNodeRoleProperties, IPlugInImages, IPlugInSync, CloudAdminCommon.Interfaces.IPlugInResolveCredExternal, IPlugInExit
    {
        #region General

        #region Mandatory methods

        /// <summary>
        /// Name of plugin
        /// </summary>
        public string PlugInName
        {
            get { return Properties.Resources.PlugIn_Name; }
        }

        /// <summary>
        /// Plugin type
        /// </summary>
        public PlugInTypes PlugInType
        {
            get { return PlugInTypes.PasswordManager; }
        }

        /// <summary>
        /// Shows if disabling of plugin is allowed
        /// </summary>
        public bool PlugInDisableAllowed
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Plugin icon
        /// </summary>
        public SvgImage PlugInImage
        {
            get
            {
                return Properties.Resources.PasswordSafeSvg;
            }
        }

        #endregion Mandatory methods

        #endregion General

        #region INodeRoleProperties methods

        /// <summary>
        /// Supply plugin node role properties
        /// </summary>
        /// <returns></returns>
        public List<INodeRoleProperties> GetPlugInNodeRoleProperties()
        {
            List<INodeRoleProperties> list = new List<INodeRoleProperties>();

            // The first page attaches to credential folders, uses the role id that
            // GetPlugInNodeRoles returns, and is hidden on the root node.
            NodeRoleProperties prop = new NodeRoleProperties()
            {
                NodeTypeIdList = new List<Guid> { NodeTypeIds.FolderCredentials },
                RolePropertiesId = NodeRolePropertyIds.Sync_CredFolder_PasswordSafe,
                Text = Properties.Resources.NodeRoleProperty_PasswordSafe_General,
                NodeRoleId = NodeRoleIds.CredFolder_PasswordSafe,
                PropertyControlFullname = "PlugInPasswordSafe.Controls.FolderSyncPasswordSafe",
                PropertyDataObject = new PasswordSafeSyncProperties(),
                AllowedUsageType = PropertiesAllowedUsageTypes.Nothing,
                DoNotShowOnRootNode = true,
                HelpTopicId = 7421
            };

            list.Add(prop);

            // The second page sits on the settings node and always shows; its property id is the
            // one FenranoConfigDataAccessor reads and writes, so the page and the accessor share
            // one stored XML value.
            prop = new NodeRoleProperties()
            {
                NodeTypeId = NodeTypeIds.Settings,
                RolePropertiesId = NodeRolePropertyIds.EnvironmentSettings_Fenrano,
                PropertyControlFullname = "PlugInPasswordSafe.Controls.FenranoSettingsControl",
                AllowedUsageType = PropertiesAllowedUsageTypes.Nothing,
                Text = Properties.Resources.NodeRole_PasswordSafe,
                PropertyDataObject = new FenranoSettings(),
                NodeRoleId = NodeRoleIds.EnvironmentSettings,
                ShowAlways = true,
                HelpTopicId = 7421
            }; list.Add(prop);

            return list;
        }

        #endregion INodeRoleProperties methods

        #region IPlugInNodeRole

        /// <summary>
        /// Supply plugin node roles
        /// </summary>
        /// <returns></returns>
        public List<INodeRole> GetPlugInNodeRoles()
        {
            List<INodeRole> list = new List<INodeRole>();

            // The role id and ImageId here match the first property page and the image from
            // GetPlugInImages, which ties the folder role, its page and its icon together.
            NodeRole item = new NodeRole()
            {
                NodeRoleId = NodeRoleIds.CredFolder_PasswordSafe,
                NodeRoleGroupId = NodeRoleGroupIds.CredFolder_PasswordSource,
                Text = Properties.Resources.NodeRole_PasswordSafe,
                ImageId = ImageIds.PasswordSafe
            };

            list.Add(item);

            return list;
        }

        #endregion IPlugInNodeRole

        #region IPlugInImages methods

        /// <summary>
        /// Supply plugin images
        /// </summary>
        /// <returns></returns>
        public List<IBaseImage> GetPlugInImages()
        {
            List<IBaseImage> list = new List<IBaseImage>() { };

            BaseImage image = new BaseImage() {
                SvgImage = Properties.Resources.PasswordSafeSvg,
                ImageId = ImageIds.PasswordSafe,
                Name = Properties.Resources.NodeRole_PasswordSafe
            };

            list.Add(image);

            return list;
        }

        #endregion IPlugInImages methods

        #region IPlugInSync methods

        /// <summary>
        /// Is the plugin responsible for the sync type?
        /// </summary>
        /// <param name="type">Sync type</param>
        /// <returns></returns>
        public bool SupportSyncType(string type)
        {
            // The comparison is exact and case-sensitive, so any other string, including null,
            // yields false.
            if (type == "PasswordSafe") return true;
            return false;
        }

        /// <summary>
        /// Is the plugin responsible for the sync properties?
        /// </summary>
        /// <param name="props">Properties</param>
        /// <returns></returns>
        public bool SupportSyncProperties(PropertiesItemData props)
        {
            // Only the folder sync property id is claimed; the environment settings id registered
            // beside it is not treated as a sync property.
            if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_PasswordSafe) return true;
            return false;
        }

        /// <summary>
        /// Silent Folder Sync
        /// </summary>
        /// <param name="parentWin">Main window</param>
        /// <param name="id">Node id</param>
        /// <param name="props">Properties</param>
        /// <param name="showMessage">Show result on gui</param>
        public void SyncFolder(IWin32Window parentWin, Guid id, PropertiesItemData props, Boolean showMessage = true)
        {
            // Properties with any other id are ignored, so nothing is synced and no message is
            // shown.
            if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_PasswordSafe)
            {
                // The stored XML is turned back into the same object type that the folder property
                // page edits.
                PasswordSafeSyncProperties sProps = (PasswordSafeSyncProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(PasswordSafeSyncProperties), props.XmlData);
                PasswordSafeSync.SyncPasswordSafe(parentWin, id, sProps, showMessage);
            }
        }

        /// <summary>
        /// Silent Sync
        /// </summary>
        /// <param name="type">Sync type</param>
        /// <param name="id">Folder-Node id</param>
        /// <param name="commands">Sync command</param>
        /// <param name="excludeIds">ids that should be excluded from sync</param>
        public int SyncSilent(string type, Guid id, Dictionary<string, string> commands, List<Guid> excludeIds)
        {
            // An empty id means every folder that has these sync properties, less the excluded
            // ids. Each folder is synced through the single-folder path, and 1 is returned whatever
            // the individual results were.
            if (type == "PasswordSafe" && id.Equals(Guid.Empty))
            {
                //all folders
                var allFolderProp = DataAccessor.PropertiesGetAllByType(NodeRolePropertyIds.Sync_CredFolder_PasswordSafe);
                if (allFolderProp != null)
                {
                    foreach (var prop in allFolderProp)
                    {
                        // Excludes are checked here and null is passed down, because the recursive
                        // call takes the single-folder path, where the list is not read.
                        if (excludeIds != null && excludeIds.Contains(prop.ItemId))
                            continue;
                        // Each folder's individual return value is discarded.
                        SyncSilent(type, prop.ItemId, commands, null);
                    }
                }
                return (int)SyncSilentResult.Complete;
            }

            // For a specific id, the node and its credential-folder properties are loaded, and the
            // sync properties are then picked out of that list by type.
            var node = DataAccessor.BaseItemGet(id);
            var list = DataAccessor.PropertiesItemGet(node, NodeTypeIds.FolderCredentials);
            if (type == "PasswordSafe")
            {
                PasswordSafeSyncProperties sProps = (PasswordSafeSyncProperties)PropertiesHelper.GetPropertyObjectFromList(list, typeof(PasswordSafeSyncProperties));
                // A missing node or a folder without sync properties gives NoSyncProperties rather
                // than Failed.
                if (node == null || sProps == null)
                    return (int)SyncSilentResult.NoSyncProperties;
                // No parent window is passed but showMessage is true; the Result flag of the call
                // maps to Complete or Failed.
                if (PasswordSafeSync.SyncPasswordSafe(null, node.ItemId, sProps, true).Result)
                    return (int)SyncSilentResult.Complete;
                else
                    return (int)SyncSilentResult.Failed;
            }
            // Reached only when the type is not "PasswordSafe".
            return (int)SyncSilentResult.Unknown;
        }

        #endregion IPlugInSync methods

        #region IPlugInResolveCredExternal methods

        /// <summary>
        /// Get credentials from external system
        /// </summary>
        /// <param name="externalSystem"></param>
        /// <param name="baseItem"></param>
        /// <param name="credProps"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public string GetCredentials(String externalSystem, IBaseItem baseItem, ref CredentialsProperties credProps, ref string errorMessage)
        {
            if (externalSystem == "PasswordSafe")
            {
                PasswordSafeSyncProperties sProps = null;
                // The external id is read from the item itself before baseItem is reused to walk
                // up through its ancestors.
                String id = baseItem.ExternalId;
                // The search starts at the parent, not the item, and climbs one level per pass
                // until sync properties are found, a parent is missing, or a root item is reached.
                // Example: an item in folder B inside folder A, where only A has properties; B
                // yields null, the loop goes on, and A's settings are used for the lookup.
                while (sProps == null)
                {
                    baseItem = DataAccessor.BaseItemGet(baseItem.ParentItemId);
                    if (baseItem == null || ConnectionManager.RootItems.Contains(baseItem.ItemId)) break;
                    var list = DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderCredentials);
                    // The loop continues only while this returns null.
                    sProps = (PasswordSafeSyncProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(list, typeof(PasswordSafeSyncProperties));
                    if (sProps != null)
                    {
                        // The async lookup runs on the thread pool and is waited on, so this
                        // method blocks until it finishes and then copies the outcome into the ref
                        // parameters.
                        var task = Task.Run(async () => await PasswordSafeSync.GetCredentialsFromPasswordSafe(sProps, id));
                        task.Wait();

                        CredReturn result = task.Result;
                        credProps = result.CredProps;
                        errorMessage = result.ErrorMessage;
                        return result.Result;
                    }
                }
                // When no ancestor carries sync properties, "?" is returned and credProps and
                // errorMessage keep the values the caller passed in.
                return "?";
            }
            // Other external systems get an empty string, which is distinct from the "?" returned
            // by a failed PasswordSafe lookup.
            return string.Empty;
        }

        #endregion IPlugInResolveCredExternal methods

        #region IPlugInExit methods

        /// <summary>
        /// Called when the application is closed.
        /// </summary>
        public void Exit()
        {
            // The logout starts on a background task that is not awaited, so Exit returns without
            // waiting for it to finish.
            var task = Task.Run(async () => await PasswordSafeSync.LogoutPasswordSafe());
        }

        #endregion IPlugInExit methods
    }
}
