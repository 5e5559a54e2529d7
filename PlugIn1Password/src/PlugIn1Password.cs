/*
 * Registers 1Password as a password-manager plug-in and connects the host to the sync helper. It
 * declares two property sets, one for credential folders and one for the global settings node,
 * plus a node role and an image that share one image id. Interactive and silent syncs obtain a
 * folder's 1Password sync properties and run one OnePasswordSync per folder, disposing it
 * afterwards. External credential resolution walks up from a credential to the nearest ancestor
 * folder with those properties and asks 1Password for that single entry.
 */
using PlugIn1Password.DataObjects;
using CloudAdminAPI;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using DevExpress.Utils.Svg;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using CloudAdminAPI.Access;

namespace PlugIn1Password
{
    public class PlugIn1Password : IPlugIn, IPlugInNodeRoles, IPlugInNodeRoleProperties, IPlugInImages, IPlugInSync, 
                                 CloudAdminCommon.Interfaces.IPlugInResolveCredExternal
    {
        public string PlugInName
        {
            get { 
                return global::PlugIn1Password.Properties.Resources.PlugIn_Name; 
            }
        }
        
        public PlugInTypes PlugInType
        {
            get { 
                return PlugInTypes.PasswordManager; 
            }
        }
        
        public bool PlugInDisableAllowed
        {
            get { 
                return true; 
            }
        }
        
        public SvgImage PlugInImage
        {
            get
            {
                return global::PlugIn1Password.Properties.Resources.OnePasswordSvg;
            }
        }

        /// <summary>
        /// The folder entry uses the property id that SupportSyncProperties checks and that
        /// SyncOnePassword writes back after a sync. The settings entry uses the id that
        /// OnePasswordConfigDataAccessor reads and writes. These ids must stay in step.
        /// </summary>
        public System.Collections.Generic.List<INodeRoleProperties> GetPlugInNodeRoleProperties()
        {
            List<INodeRoleProperties> ret = new List<INodeRoleProperties>();
            CloudAdminAPI.DataObjects.NodeRoleProperties props;

            props = new CloudAdminAPI.DataObjects.NodeRoleProperties();
            props.NodeTypeIdList = new List<Guid>() { NodeTypeIds.FolderCredentials };
            props.RolePropertiesId = NodeRolePropertyIds.Sync_CredFolder_1Password;
            props.Text = global::PlugIn1Password.Properties.Resources.NodeRoleProperty_1Password_General;
            props.NodeRoleId = NodeRoleIds.CredFolder_OnePassword;
            props.PropertyControlFullname = "PlugIn1Password.Controls.FolderSyncOnePassword";
            props.PropertyDataObject = new OnePasswordSyncProperties();
            // Folder sync properties are offered only on public folders and never on the root
            // node.
            props.AllowedUsageType = PropertiesAllowedUsageTypes.ForPublicFolders;
            props.DoNotShowOnRootNode = true;
            props.HelpTopicId = 7496; 
            ret.Add(props);

            props = new CloudAdminAPI.DataObjects.NodeRoleProperties();
            props.NodeTypeId = NodeTypeIds.Settings;
            props.RolePropertiesId = NodeRolePropertyIds.EnvironmentSettings_OnePassword;
            props.PropertyControlFullname = "PlugIn1Password.Controls.OnePasswordSettingsControl";
            props.AllowedUsageType = PropertiesAllowedUsageTypes.ForGlobalSettings;
            props.Text = global::PlugIn1Password.Properties.Resources.NodeRole_1Password;
            props.PropertyDataObject = new OnePasswordSettings();
            props.NodeRoleId = NodeRoleIds.EnvironmentSettings;
            props.ShowAlways = true;
            props.HelpTopicId = 7496; 
            ret.Add(props);

            return ret;
        }

        public List<INodeRole> GetPlugInNodeRoles()
        {
            List<INodeRole> ret = new List<INodeRole>();

            NodeRole role = new NodeRole();
            // The role id links this role to the folder property set, and ImageIds.OnePassword
            // links it to the image returned by GetPlugInImages.
            role.NodeRoleId = NodeRoleIds.CredFolder_OnePassword;
            role.NodeRoleGroupId = NodeRoleGroupIds.CredFolder_PasswordSource;
            role.Text = global::PlugIn1Password.Properties.Resources.NodeRole_1Password;
            role.ImageId = ImageIds.OnePassword;
            ret.Add(role);

            return ret;
        }

        public System.Collections.Generic.List<IBaseImage> GetPlugInImages()
        {
            List<IBaseImage> ret = new List<IBaseImage>();
            BaseImage img;

            img = new BaseImage();
            img.SvgImage = global::PlugIn1Password.Properties.Resources.OnePasswordSvg;
            img.ImageId = ImageIds.OnePassword;
            img.Name = global::PlugIn1Password.Properties.Resources.NodeRole_1Password;
            ret.Add(img);

            return ret;
        }

        /// <summary>
        /// Matches "1Password" exactly, with case counting. The same literal is handed to the tree
        /// sync and checked in SyncSilent and GetCredentials.
        /// </summary>
        public bool SupportSyncType(string type)
        {
            if (type == "1Password")
            {
                return true;
            }

            return false;
        }

        public bool SupportSyncProperties(PropertiesItemData props)
        {
            if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_1Password)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Properties with any other id are ignored, and the sync result is not passed back. The
        /// user learns of errors only through the messages the sync posts itself.
        /// </summary>
        public void SyncFolder(IWin32Window parentWin, Guid id, PropertiesItemData props, bool showMessage = true)
        {
            if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_1Password)
            {
                // The folder's stored XML is deserialized into sync properties, and the using
                // block disposes the sync object together with any progress dialog left open.
                using (global::PlugIn1Password.Helper.OnePasswordSync sync = new global::PlugIn1Password.Helper.OnePasswordSync((global::PlugIn1Password.DataObjects.OnePasswordSyncProperties)SerializerFunctions.GetObjectFromXmlString(typeof(global::PlugIn1Password.DataObjects.OnePasswordSyncProperties), props.XmlData)))
                {
                    sync.SyncOnePassword(parentWin, id, showMessage);
                }
            }
        }

        public int SyncSilent(string type, Guid id, Dictionary<string, string> commands, List<Guid> excludeIds)
        {
            // An empty id means every folder that carries 1Password sync properties and is not in
            // excludeIds is synced, each through the single-folder path below. The result is 1 even when some folders
            // fail, because their return values are dropped.
            if (type == "1Password" && id == Guid.Empty)
            {
                List<PropertiesItemData> list = DataAccessor.PropertiesGetAllByType(NodeRolePropertyIds.Sync_CredFolder_1Password);
                if (list != null)
                {
                    foreach (PropertiesItemData props in list)
                    {
                        if (excludeIds != null && excludeIds.Contains(props.ItemId))
                        {
                            continue;
                        }

                        this.SyncSilent(type, props.ItemId, commands, null);
                    }
                }

                return (int)SyncSilentResult.Complete;
            }

            // With a non-empty id, the item and its credential-folder properties are loaded first
            // even when the type is not "1Password", which then yields Unknown.
            IBaseItem baseItem = DataAccessor.BaseItemGet(id);
            List<object> folderProps = DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderCredentials);

            if (type == "1Password")
            {
                OnePasswordSyncProperties syncProperties = (OnePasswordSyncProperties)PropertiesHelper.GetPropertyObjectFromList(folderProps, typeof(OnePasswordSyncProperties));
                // A missing item, or a folder without 1Password properties, gives NoSyncProperties
                // rather than Failed.
                if (baseItem == null || syncProperties == null)
                {
                    return (int)SyncSilentResult.NoSyncProperties;
                }

                using (global::PlugIn1Password.Helper.OnePasswordSync sync = new global::PlugIn1Password.Helper.OnePasswordSync(syncProperties))
                {
                    // A null owner means no progress dialog is shown. A credential that always
                    // prompts for its password makes the sync return false, which gives Failed.
                    if (sync.SyncOnePassword(null, baseItem.ItemId))
                    {
                        return (int)SyncSilentResult.Complete;
                    }
                    
                    return (int)SyncSilentResult.Failed;
                }
            }
            else
            {
                return (int)SyncSilentResult.Unknown;
            }
        }

        /// <summary>
        /// For 1Password this returns the marker from GetCredentialsFromOnePassword, or "?" when no
        /// ancestor folder carries 1Password sync properties. Other systems get an empty string.
        /// The credential's external id identifies the entry in 1Password.
        /// </summary>
        public string GetCredentials(string externalSystem, IBaseItem baseItem, ref CredentialsProperties credProps, ref string errorMessage)
        {
            if (externalSystem == "1Password")
            {
                string ident = baseItem.ExternalId;

                OnePasswordSyncProperties props = null;
                // Walks up one parent per pass and stops at a missing item or a connection root.
                // For example, a credential two levels below a synced folder is resolved on the
                // second pass with that folder's properties.
                while (props == null)
                {
                    baseItem = DataAccessor.BaseItemGet(baseItem.ParentItemId);
                    if (baseItem == null || ConnectionManager.RootItems.Contains(baseItem.ItemId))
                    {
                        break;
                    }

                    List<object> singleProps = DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderCredentials);
                    props = (OnePasswordSyncProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(singleProps, typeof(OnePasswordSyncProperties));
                    if (props != null)
                    {
                        using (global::PlugIn1Password.Helper.OnePasswordSync sync = new global::PlugIn1Password.Helper.OnePasswordSync(props))
                        {
                            return sync.GetCredentialsFromOnePassword(ref credProps, ident, ref errorMessage);
                        }
                    }
                }

                return "?";
            }
            
            return string.Empty;
        }
    }
}
