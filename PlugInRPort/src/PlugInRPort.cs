/*
 * Registers the RPort node role, its folder and connection property pages and its image with the
 * host, and ties that role to sync and to connecting. Sync requests, interactive through
 * SyncFolder or silent through SyncSilent, turn the folder's saved XML into RPortFolderProperties
 * and run SyncRPortConnections on a new RPortSync. Before a connection opens,
 * ConnectPropertiesOverride finds the nearest ancestor folder with RPort settings and has
 * RPortSync open a tunnel, rewriting the connection parameters. Creating the plugin also sets a
 * global flag in ConfigDataAccessor.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using CloudAdminAPI;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using PlugInRPort.DataObjects;
using PlugInRPort.Helper;
using CloudAdminAPI.Access;
using CloudAdminResources;
using CloudAdminCommon.Interfaces;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;

namespace PlugInRPort
{
#pragma warning disable
    public class PlugInRPort : IPlugIn, IPlugInNodeRoles, IPlugInNodeRoleProperties, IPlugInImages, IPlugInSync, IPlugInConnectPropertiesOverride
#pragma warning restore
    {
        public string PlugInName => Properties.Resources.PlugIn_Name;

        public PlugInTypes PlugInType => PlugInTypes.RemoteAccess;

        public bool PlugInDisableAllowed => true;

        public SvgImage PlugInImage => Properties.Resources.RPortSvg;

        /// <summary>
        /// Every construction sets ConfigDataAccessor.PAMPluginActive to true; nothing here sets it
        /// back.
        /// </summary>
        public PlugInRPort()
        {
            ConfigDataAccessor.PAMPluginActive = true;
        }

        /// <summary>
        /// Returns two property entries under the RPort role: a folder page on connection folders
        /// and a connection page on connection nodes, each allowed once per node and hidden on the
        /// root node.
        /// </summary>
        public List<INodeRoleProperties> GetPlugInNodeRoleProperties()
        {
            List<INodeRoleProperties> roleProperties = new List<INodeRoleProperties>();

            //Configuration of Folder-Node

            NodeRoleProperties prop = new NodeRoleProperties
            {
                NodeTypeId = NodeTypeIds.FolderConnections,
                RolePropertiesId = NodeRolePropertyIds.RPort_ConnectionFolder,
                PropertyControlFullname = "PlugInRPort.Controls.ConnFolderControl",
                AllowedUsageType = PropertiesAllowedUsageTypes.SingleOnNode,
                Text = Properties.Resources.Properties_General_Caption,
                PropertyDataObject = new RPortFolderProperties(),
                NodeRoleId = NodeRoleIds.RPort,
                HelpTopicId = 7741,
                DoNotShowOnRootNode = true
            };
            // The folder entry's data object, RPortFolderProperties, is what the sync and
            // ConnectPropertiesOverride read back from the folder.
            roleProperties.Add(prop);

            //Configuration of Connection-Node
            prop = new NodeRoleProperties
            {
                NodeTypeId = NodeTypeIds.Connection,
                RolePropertiesId = NodeRolePropertyIds.RPort_Connection,
                Text = Properties.Resources.Properties_General_Caption,
                NodeRoleId = NodeRoleIds.RPort,
                PropertyControlFullname = "PlugInRPort.Controls.ConnectionTunnelControl",
                PropertyDataObject = new RPortConnectionProperties(),
                AllowedUsageType = PropertiesAllowedUsageTypes.SingleOnNode,
                ShowOnParentNodeRoleId = NodeRoleIds.RPort,
                CreateDataOnParentNodeRoleId = NodeRoleIds.RPort,
                HelpTopicId = 7742,
                NotSelectable = true,
                DoNotShowOnRootNode = true,
                AllowConnectionPropertiesOverride = true
            };
            // The connection entry is marked not selectable, with both parent role ids set to
            // RPort and connection property overrides allowed.
            roleProperties.Add(prop);

            return roleProperties;
        }

        /// <summary>
        /// One role in the virtualization group; its ImageId matches the image GetPlugInImages
        /// registers.
        /// </summary>
        public List<INodeRole> GetPlugInNodeRoles()
        {
            List<INodeRole> roles = new List<INodeRole>();

            NodeRole role = new NodeRole
            {
                NodeRoleId = NodeRoleIds.RPort,
                NodeRoleGroupId = NodeRoleGroupIds.Virtualization,
                Text = Properties.Resources.NodeRoleProperty_RPort,
                ImageId = ImageIds.RPort,
            };
            roles.Add(role);

            return roles;
        }

        /// <summary>
        /// One SVG image under ImageIds.RPort, the same id the role uses.
        /// </summary>
        public List<IBaseImage> GetPlugInImages()
        {
            List<IBaseImage> images = new List<IBaseImage>();

            BaseImage img = new BaseImage
            {
                SvgImage = Properties.Resources.RPortSvg,
                ImageId = ImageIds.RPort,
                Name = Properties.Resources.NodeRoleProperty_RPort,
            };
            images.Add(img);

            return images;
        }

        #region sync

        /// <summary>
        /// The "RPort" sync type, the one SyncSilent acts on.
        /// </summary>
        public bool SupportSyncType(string type)
        {
            if (type == "RPort")
                return true;
            return false;
        }

        /// <summary>
        /// Only the folder property type can start a sync; connection properties give false.
        /// </summary>
        public bool SupportSyncProperties(PropertiesItemData props)
        {
            if (props.PropertiesId == NodeRolePropertyIds.RPort_ConnectionFolder)
                return true;

            return false;
        }

        /// <summary>
        /// Properties of any other id are ignored. The task from SyncRPortConnections is not
        /// awaited, so this method can return before the sync has finished; errors inside its try
        /// block are reported by the sync itself.
        /// </summary>
        public void SyncFolder(IWin32Window parentWin, Guid id, PropertiesItemData props, bool showMessage = true)
        {
            if (props.PropertiesId == NodeRolePropertyIds.RPort_ConnectionFolder)
            {
                RPortFolderProperties sprops = (RPortFolderProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(RPortFolderProperties), props.XmlData);

                RPortSync sync = new RPortSync();
                sync.SyncRPortConnections(parentWin, id, sprops, showMessage);
            }
        }

        public int SyncSilent(string type, Guid id, Dictionary<string, string> commands, List<Guid> excludeIds)
        {
            // An empty id means "sync everything". Each folder found by the RPort folder property
            // type and not in excludeIds is passed back through this method with a real id.
            if (type == "RPort" && id == Guid.Empty)
            {
                //sync all folders
                List<PropertiesItemData> folderProperties = DataAccessor.PropertiesGetAllByType(NodeRolePropertyIds.RPort_ConnectionFolder);
                if (folderProperties != null)
                {
                    foreach (var item in folderProperties)
                    {
                        // Recursive calls pass null excludeIds and their results are dropped, so
                        // the sweep returns Complete even when some folder fails.
                        if (excludeIds == null || !excludeIds.Contains(item.ItemId))
                            SyncSilent(type, item.ItemId, commands, null);
                    }
                }

                return (int)SyncSilentResult.Complete;
            }

            // For a single id: a missing item gives NoSyncProperties, a connection folder with the
            // RPort type is synced, and anything else gives Unknown.
            IBaseItem baseItem = DataAccessor.BaseItemGet(id);
            if (baseItem == null)
                return (int)SyncSilentResult.NoSyncProperties;

            if (baseItem.NodeTypeId == NodeTypeIds.FolderConnections && type == "RPort")
            {
                List<object> props = DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderConnections);
                // Without RPort folder settings on this folder there is nothing to sync, reported
                // as NoSyncProperties.
                RPortFolderProperties sprops = (RPortFolderProperties)PropertiesHelper.GetPropertyObjectFromList(props, typeof(RPortFolderProperties));
                if (sprops == null)
                    return (int)SyncSilentResult.NoSyncProperties;

                RPortSync sync = new RPortSync();

                // Runs with no owner and no messages, and t.Result blocks until it ends. With no
                // owner, credentials that always prompt make the sync return false, so such a
                // folder reports Failed.
                Task<bool> t = sync.SyncRPortConnections(null, baseItem.ItemId, sprops, false);
                if (t.Result)
                    return (int)SyncSilentResult.Complete;

                return (int)SyncSilentResult.Failed;
            }

            return (int)SyncSilentResult.Unknown;
        }

        #endregion

        /// <summary>
        /// Returns true once an RPort folder is found above the connection and the tunnel step has
        /// run, even if no tunnel was made. pluginUsed is set as soon as that folder is found, even
        /// when the password dialog is then cancelled and false is returned. Otherwise false means
        /// no RPort connection properties or no such ancestor.
        /// </summary>
        public bool ConnectPropertiesOverride(ConnectionParameter connParams, ref bool pluginUsed)
        {
            if (connParams.BaseItem == null)
                return false;

            if (connParams.BaseItem.PropertiesData == null)
                return false;

            foreach (PropertiesItemData item in connParams.BaseItem.PropertiesData)
            {
                if (item.PropertiesId.Equals(NodeRolePropertyIds.RPort_Connection))
                {
                    var rPortConnProps = (RPortConnectionProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(RPortConnectionProperties), item.XmlData);

                    RPortFolderProperties rPortFolderProps = null;

                    IBaseItem baseItem = connParams.BaseItem;

                    // Climbs from the connection's parent upwards, e.g. connection, its folder,
                    // that folder's parent, until one carries RPort folder settings; a missing
                    // parent or a root item ends the climb with nothing found.
                    while (rPortFolderProps == null)
                    {
                        baseItem = DataAccessor.BaseItemGet(baseItem.ParentItemId);
                        if (baseItem == null || ConnectionManager.RootItems.Contains(baseItem.ItemId))
                            break;

                        List<object> props = DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderConnections);
                        rPortFolderProps = (RPortFolderProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(props, typeof(RPortFolderProperties));

                        if (rPortFolderProps != null)
                        {
                            pluginUsed = true;
                            // A sign-in that always asks for its password asks here, on the calling
                            // thread; the tunnel is opened and later removed with that password.
                            CredentialsParameter cp = StandardItemHelper.GetCredentials(rPortFolderProps.CredentialsId);
                            // The dialog's owner is the desktop's main window, or null when there
                            // is no desktop interface.
                            if (cp != null && cp.CredentialsProperties != null && cp.CredentialsProperties.AlwaysPromptForPassword)
                            {
                                using (CloudAdminCommon.Dialogs.PasswordDialog dlg = new CloudAdminCommon.Dialogs.PasswordDialog(false))
                                {
                                    dlg.CustomTitle = string.Format(Resources.SyncEnterPwdForCred, cp.BaseItem.Text);
                                    if (dlg.ShowDialog(DesktopAccessor.DesktopInterface?.MainWindow) != DialogResult.OK)
                                        return false;
                                    rPortFolderProps.CredPwd = dlg.Password;
                                }
                            }
                            var syncHelper = new RPortSync();
                            // Task.Run with Wait blocks this caller until the tunnel request has
                            // finished.
                            Task<ConnectionParameter> task = Task.Run(async () => await syncHelper.GetRPortConnectionProperties(rPortFolderProps, rPortConnProps, connParams));
                            task.Wait();
                            
                            // The task hands back the same connParams object it changed, so the
                            // caller sees the new destination and port; this assignment only
                            // updates the local.
                            connParams = task.Result;

                            return true;
                        }
                    }
                }
            }

            return false;
        }
    }
}
