/*
 * Registers the Azure plugin with the host: its name, type and image, two sync node roles with
 * their images, and three property sets for folders and connections. Sync runs only through
 * SyncFolder and only for folders with Azure sync properties, which are deserialized from XML and
 * handed to SyncHelper. SupportSyncType, SupportSyncProperties and SyncSilent decline every
 * request. ConnectPropertiesOverride handles Bastion connections. For a connection carrying
 * Bastion object properties, it walks up the parent items to the first folder with Bastion sync
 * properties. BastionAccessHelper then rewrites the connection to run through a tunnel.
 */
using CloudAdminAPI;
using System;
using System.Collections.Generic;
using CloudAdminAPI.BaseIds;

namespace PlugInAzure
{
    public class PlugInAzure : CloudAdminAPI.Interfaces.IPlugIn, CloudAdminAPI.Interfaces.IPlugInNodeRoleProperties, CloudAdminAPI.Interfaces.IPlugInNodeRoles, CloudAdminAPI.Interfaces.IPlugInImages, CloudAdminAPI.Interfaces.IPlugInSync, CloudAdminCommon.Interfaces.IPlugInConnectPropertiesOverride
    {
        /// <summary>The name of the plugin.</summary>
        public string PlugInName
        {
            get { return Properties.Resources.PlugIn_Name; }
        }
        /// <summary>The type of the plugin.</summary>
        public CloudAdminAPI.BaseIds.PlugInTypes PlugInType
        {
            get { return PlugInTypes.Virtualization; }
        }
        public bool PlugInDisableAllowed
        {
            get { return true; }
        }
        public DevExpress.Utils.Svg.SvgImage PlugInImage
        {
            get { return Properties.Resources.Sync_Azure; }
        }
        public List<CloudAdminAPI.Interfaces.INodeRoleProperties> GetPlugInNodeRoleProperties()
        {
            List<CloudAdminAPI.Interfaces.INodeRoleProperties> nodeRoleProperties = new List<CloudAdminAPI.Interfaces.INodeRoleProperties>();
            // Azure sync settings for connection folders. They are hidden on the root and under a
            // parent that already has the Azure sync role.
            CloudAdminAPI.DataObjects.NodeRoleProperties commandProperties = new CloudAdminAPI.DataObjects.NodeRoleProperties()
            {
                NodeTypeId = NodeTypeIds.FolderConnections,
                RolePropertiesId = NodeRolePropertyIds.Sync_Folder_Azure,
                Text = Properties.Resources.NodeRoleProperties_Sync_Source,
                NodeRoleId = NodeRoleIds.Sync_Azure,
                PropertyControlFullname = "PlugInAzure.Controls.AzureSync",
                PropertyDataObject = new DataObjects.AzureSyncProperties(),
                AllowedUsageType = CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.All,
                HelpTopicId = 7351,
                DoNotShowOnParentNodeRoleId = NodeRoleIds.Sync_Azure,
                DoNotShowOnRootNode = true
            };
            nodeRoleProperties.Add(commandProperties);

            // Bastion sync settings for connection folders. They are hidden on the root and under
            // a parent with the Bastion role, and their data is the BastionSyncProperties that
            // ConnectPropertiesOverride searches for.
            commandProperties = new CloudAdminAPI.DataObjects.NodeRoleProperties()
            {
                NodeTypeId = NodeTypeIds.FolderConnections,
                RolePropertiesId = NodeRolePropertyIds.Sync_Folder_Bastion,
                Text = Properties.Resources.NodeRoleProperties_Sync_Source,
                NodeRoleId = NodeRoleIds.Sync_Bastion,
                PropertyControlFullname = "PlugInAzure.Controls.BastionSync",
                PropertyDataObject = new DataObjects.BastionSyncProperties(),
                AllowedUsageType = CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.All,
                HelpTopicId = 7352,
                DoNotShowOnParentNodeRoleId = NodeRoleIds.Sync_Bastion,
                DoNotShowOnRootNode = true
            };
            nodeRoleProperties.Add(commandProperties);

            // Info for connections shown only under a Bastion parent. This is the only entry with
            // AllowConnectionPropertiesOverride, and its BastionObjectProperties is what
            // ConnectPropertiesOverride looks for.
            commandProperties = new CloudAdminAPI.DataObjects.NodeRoleProperties()
            {
                NodeTypeId = NodeTypeIds.Connection,
                RolePropertiesId = NodeRolePropertyIds.Sync_Bastion_Object,
                Text = Properties.Resources.NodeRoleProperties_Sync_Info,
                NodeRoleId = NodeRoleIds.Sync_Bastion,
                PropertyControlFullname = "PlugInAzure.Controls.BastionObjectControl",
                PropertyDataObject = new DataObjects.BastionObjectProperties(),
                AllowedUsageType = CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.All,
                ShowOnParentNodeRoleId = NodeRoleIds.Sync_Bastion,
                HelpTopicId = 7353,
                NotSelectable = true,
                DoNotShowOnRootNode = true,
                AllowConnectionPropertiesOverride = true
            };
            nodeRoleProperties.Add(commandProperties);

            return nodeRoleProperties;
        }
        /// <summary>
        /// Both roles belong to the Virtualization group. Their image ids match the two images that
        /// GetPlugInImages supplies.
        /// </summary>
        public List<CloudAdminAPI.Interfaces.INodeRole> GetPlugInNodeRoles()
        {
            List<CloudAdminAPI.Interfaces.INodeRole> roles = new List<CloudAdminAPI.Interfaces.INodeRole>();
            
            CloudAdminAPI.DataObjects.NodeRole role = new CloudAdminAPI.DataObjects.NodeRole()
            {
                NodeRoleId = NodeRoleIds.Sync_Azure,
                NodeRoleGroupId = NodeRoleGroupIds.Virtualization,
                Text = Properties.Resources.NodeRole_SyncAzure_Text,
                ImageId = BaseIds.ImageIds.NodeRole_SyncAzure,
            };
            roles.Add(role);

            role = new CloudAdminAPI.DataObjects.NodeRole()
            {
                NodeRoleId = NodeRoleIds.Sync_Bastion,
                NodeRoleGroupId = NodeRoleGroupIds.Virtualization,
                Text = Properties.Resources.NodeRole_SyncBastion_Text,
                ImageId = BaseIds.ImageIds.NodeRole_SyncBastion,
            };
            roles.Add(role);

            return roles;
        }
        public List<CloudAdminAPI.Interfaces.IBaseImage> GetPlugInImages()
        {
            List<CloudAdminAPI.Interfaces.IBaseImage> images = new List<CloudAdminAPI.Interfaces.IBaseImage>();
            
            CloudAdminAPI.DataObjects.BaseImage image = new CloudAdminAPI.DataObjects.BaseImage()
            {
                ImageId = ImageIds.NodeRole_SyncAzure,
                SvgImage = Properties.Resources.Sync_Azure
            };
            images.Add(image);

            image = new CloudAdminAPI.DataObjects.BaseImage()
            {
                ImageId = ImageIds.NodeRole_SyncBastion,
                SvgImage = Properties.Resources.Sync_Bastion
            };
            images.Add(image);
            
            return images;
        }
        public bool SupportSyncType(string type)
        {
            // Declines every sync type regardless of its value.
            return false;
        }
        public bool SupportSyncProperties(CloudAdminAPI.DataObjects.PropertiesItemData props)
        {
            return false;
        }
        public void SyncFolder(System.Windows.Forms.IWin32Window parentWin, Guid id, CloudAdminAPI.DataObjects.PropertiesItemData props, bool showMessage = true)
        {
            // Only Azure sync folders are handled. Any other PropertiesId, including Bastion sync,
            // returns without action.
            if (props.PropertiesId == NodeRolePropertyIds.Sync_Folder_Azure)
            {
                // The cast expects XmlData to hold AzureSyncProperties.
                var azureProps = (DataObjects.AzureSyncProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(DataObjects.AzureSyncProperties), props.XmlData);
                Helper.SyncHelper syncHelper = new Helper.SyncHelper();
                syncHelper.SyncAzure(parentWin, id, azureProps, showMessage);
            }
        }
        public int SyncSilent(string type, Guid id, Dictionary<string, string> commands, List<Guid> excludeIds)
        {
            // Every call reports Unknown and performs no sync.
            return (int)SyncSilentResult.Unknown;
        }
        /// <summary>
        /// Returns the helper's result, with pluginUsed set to true, once a Bastion folder is found
        /// above the connection. The early return for missing item data leaves pluginUsed as the
        /// caller passed it. The other false paths set it to false.
        /// </summary>
        public bool ConnectPropertiesOverride(CloudAdminCommon.DataObjects.ConnectionParameter connParams, ref bool pluginUsed)
        {
            DataObjects.BastionObjectProperties propsItem = null;
            if (connParams.BaseItem == null || connParams.BaseItem.PropertiesData == null)
                return false;

            // The connection's own properties must include BastionObjectProperties; otherwise no
            // parent is searched.
            propsItem = (DataObjects.BastionObjectProperties)CloudAdminCommon.Helper.PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(connParams.Properties, typeof(DataObjects.BastionObjectProperties));
            if (propsItem != null)
            {
                CloudAdminAPI.Interfaces.IBaseItem parentItem = connParams.BaseItem;
                DataObjects.BastionSyncProperties props = null;
                // Moves up one parent per pass and stops at a missing parent or a root item. A
                // connection outside any Bastion folder therefore ends with pluginUsed false.
                while (props == null)
                {
                    parentItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(parentItem.ParentItemId);
                    if (parentItem == null || CloudAdminCommon.Access.ConnectionManager.RootItems.Contains(parentItem.ItemId))
                        break;

                    // Only the parent's properties for the FolderConnections node type are
                    // checked.
                    props = (DataObjects.BastionSyncProperties)CloudAdminCommon.Helper.PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(CloudAdminCommon.Access.DataAccessor.PropertiesItemGet(parentItem, NodeTypeIds.FolderConnections), typeof(DataObjects.BastionSyncProperties));
                    if (props != null)
                    {
                        pluginUsed = true;
                        // A new helper per connection, with the main window as owner for its
                        // messages.
                        Helper.BastionAccessHelper bastionHelper = new Helper.BastionAccessHelper(CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.MainWindow);
                        return bastionHelper.GetConnectionProperties(propsItem, props, ref connParams);
                    }
                }
            }
            pluginUsed = false;
            return false;
        }
    }
}
