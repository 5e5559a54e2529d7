/*
 * Registers a password-manager plug-in with the host: it declares node roles, property pages and
 * an image for "Beyond", all tied together by shared role, property and image ids, and it serves
 * sync, external credential lookup and connection property override requests. Sync requests are
 * routed by property id or node type to a new BeyondSync helper, with the stored properties turned
 * back into the matching settings object first. Credential and connect lookups walk up the parent
 * chain from an item until a folder carrying sync properties is found, stopping at root items.
 * Async helper calls are waited on synchronously, so every caller blocks until Beyond answers. The
 * class holds no fields; the only shared state it touches is the host's static accessors.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

using CloudAdminAPI.DataObjects;

using CloudAdminAPI.Interfaces;

using DevExpress.Utils.Svg;

using CommonHelper.Helper;

using CloudAdminCommon.Helper;

using PlugInBeyond.DataObjects;
using PlugInBeyond.Helper;
using CloudAdminAPI.BaseIds;

namespace PlugInBeyond
{
    public class PlugInBeyond : IPlugIn, IPlugInNodeRoles, IPlugInNodeRoleProperties, IPlugInImages, IPlugInSync, CloudAdminCommon.Interfaces.IPlugInResolveCredExternal, CloudAdminCommon.Interfaces.IPlugInConnectPropertiesOverride
    {
        #region IPlugIn Members

        /// <summary>
        /// The display name comes from the resource file, so it follows the resource culture rather
        /// than being fixed in code.
        /// </summary>
        public string PlugInName { get { return Properties.Resources.PlugIn_Name; } }

        /// <summary>
        /// Declaring the PasswordManager type is what groups this plug-in with other password
        /// sources in the host.
        /// </summary>
        public CloudAdminAPI.BaseIds.PlugInTypes PlugInType { get { return CloudAdminAPI.BaseIds.PlugInTypes.PasswordManager; } }

        public bool PlugInDisableAllowed { get { return true; } }

        /// <summary>
        /// No image is supplied through this property; the Beyond image is registered through
        /// GetPlugInImages instead.
        /// </summary>
        public SvgImage PlugInImage { get { return null; } }

        #endregion IPlugIn Members


        #region constructors

        public PlugInBeyond()
        {
            // Just constructing the plug-in sets this flag on the static config accessor, so it is
            // raised for the whole process, not only for this instance.
            CloudAdminCommon.Access.ConfigDataAccessor.PAMPluginActive = true;
        }


        #endregion constructors

        #region IPlugInNodeRoleProperties

        /// <summary>
        /// Builds four property-page descriptors, each binding a node type and role id to a control
        /// named by its full type name and to a fresh default settings object. The control names
        /// are plain strings, so they must match the namespace and class names of the controls
        /// exactly.
        /// </summary>
        public List<INodeRoleProperties> GetPlugInNodeRoleProperties()
        {
            List<INodeRoleProperties> res = [];

            #region Sync Credential Folder
            // Its property id Sync_CredFolder_Beyond is the same id that SupportSyncProperties,
            // SyncFolder and SyncSilent test for credential folders.
            NodeRoleProperties newRoleProps = new()
            {
                NodeTypeIdList = [NodeTypeIds.FolderCredentials],
                RolePropertiesId = NodeRolePropertyIds.Sync_CredFolder_Beyond,
                Text = Properties.Resources.NodeRoleProperty_Beyond_General,
                NodeRoleId = NodeRoleIds.CredFolder_Beyond,
                PropertyControlFullname = "PlugInBeyond.Controls.CredFolderSyncControl",
                PropertyDataObject = new BeyondSyncProperties(),
                AllowedUsageType = PropertiesAllowedUsageTypes.CredFolder,
                DoNotShowOnRootNode = true,
                HelpTopicId = 7471
            };

            res.Add(newRoleProps);
            #endregion Sync Credential Folder


            #region Sync Connection Folder
            // The variable is reused, but each entry is a new object, so earlier entries already
            // added to the list are not changed.
            newRoleProps = new()
            {
                NodeTypeId = NodeTypeIds.FolderConnections,
                RolePropertiesId = NodeRolePropertyIds.Sync_ConnectionFolder_Beyond,
                PropertyControlFullname = "PlugInBeyond.Controls.ConnFolderSyncControl",
                AllowedUsageType = PropertiesAllowedUsageTypes.Connection,
                Text = Properties.Resources.Properties_General_Caption,
                PropertyDataObject = new BeyondConnSyncProperties(),
                NodeRoleId = NodeRoleIds.Sync_Beyond,
                HelpTopicId = 7472,
                DoNotShowOnParentNodeRoleId = NodeRoleIds.Sync_Beyond,
                DoNotShowOnRootNode = true
            };
            res.Add(newRoleProps);
            #endregion Sync Connection Folder


            #region Beyond Settings
            newRoleProps = new()
            {
                NodeTypeId = NodeTypeIds.Settings,
                RolePropertiesId = NodeRolePropertyIds.EnvironmentSettings_Beyond,
                PropertyControlFullname = "PlugInBeyond.Controls.BeyondSettingsControl",
                AllowedUsageType = PropertiesAllowedUsageTypes.Connection,
                Text = Properties.Resources.NodeRole_BeyondSettings_Environment,
                PropertyDataObject = new BeyondSettings(),
                NodeRoleId = NodeRoleIds.BeyondSettings,
                ShowAlways = true,
                HelpTopicId = 7471
            };

            res.Add(newRoleProps);
            #endregion Beyond Settings


            #region Connection Sync Properties
            // This entry's property id Sync_ConnectionBeyond_Object is what
            // ConnectPropertiesOverride looks for on a connection, and
            // AllowConnectionPropertiesOverride marks it for that path.
            NodeRoleProperties newRolePropsConn = new()
            {
                NodeTypeIdList = [NodeTypeIds.Connection],
                RolePropertiesId = NodeRolePropertyIds.Sync_ConnectionBeyond_Object,
                Text = Properties.Resources.NodeRoleProperties_Sync_Info,
                NodeRoleId = NodeRoleIds.Sync_Beyond,
                PropertyControlFullname = "PlugInBeyond.Controls.BeyondConnectionControl",
                PropertyDataObject = new BeyondConnectionProperties(),
                AllowedUsageType = PropertiesAllowedUsageTypes.Connection,
                ShowOnParentNodeRoleId = NodeRoleIds.Sync_Beyond,
                HelpTopicId = 7472,
                NotSelectable = true,
                DoNotShowOnRootNode = true,
                AllowConnectionPropertiesOverride = true
            };

            res.Add(newRolePropsConn);
            #endregion Connection Sync Properties

            return res;
        }
        #endregion IPlugInNodeRoleProperties

        #region IPlugInNodeRoles

        /// <summary>
        /// Declares three roles whose ids match the NodeRoleId values used by the property pages
        /// above; all share the same caption and image id.
        /// </summary>
        public List<INodeRole> GetPlugInNodeRoles()
        {
            List<INodeRole> res = [];

            NodeRole newNodeRole = new()
            {
                NodeRoleId = NodeRoleIds.CredFolder_Beyond,
                NodeRoleGroupId = NodeRoleGroupIds.CredFolder_PasswordSource,
                Text = Properties.Resources.NodeRole_Beyond,
                ImageId = ImageIds.Beyond
            };

            res.Add(newNodeRole);


            newNodeRole = new()
            {
                NodeRoleId = NodeRoleIds.Sync_Beyond,
                NodeRoleGroupId = NodeRoleGroupIds.Virtualization,
                Text = Properties.Resources.NodeRole_Beyond,
                ImageId = ImageIds.Beyond
            };
            res.Add(newNodeRole);


            newNodeRole = new()
            {
                NodeRoleId = NodeRoleIds.BeyondSettings,
                NodeRoleGroupId = NodeRoleGroupIds.BeyondSettings,
                Text = Properties.Resources.NodeRole_Beyond,
                ImageId = ImageIds.Beyond
            };
            res.Add(newNodeRole);

            return res;
        }

        #endregion IPlugInNodeRoles

        #region IPlugInImages

        /// <summary>
        /// Registers one SVG image under ImageIds.Beyond, the id every role in GetPlugInNodeRoles
        /// points to.
        /// </summary>
        public List<IBaseImage> GetPlugInImages()
        {
            List<IBaseImage> res = [];

            BaseImage newImage = new()
            {
                SvgImage = Properties.Resources.BeyondSvg,
                ImageId = ImageIds.Beyond,
                Name = Properties.Resources.NodeRole_Beyond
            };

            res.Add(newImage);

            return res;
        }

        #endregion IPlugInImages

        #region IPlugInSync

        public bool SupportSyncType(string type)
        {
            // The comparison is exact and case-sensitive, so "beyond" returns false.
            if (type == "Beyond")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Only the two folder sync ids are accepted; the connection object and settings property
        /// ids return false.
        /// </summary>
        public bool SupportSyncProperties(PropertiesItemData props)
        {
            if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_Beyond)
                return true;

            if (props.PropertiesId == NodeRolePropertyIds.Sync_ConnectionFolder_Beyond)
                return true;

            return false;
        }

        /// <summary>
        /// Deserializes the stored XML into the settings type that belongs to the property id and
        /// hands it to a new BeyondSync helper; any other property id does nothing.
        /// </summary>
        public void SyncFolder(IWin32Window parentWin, Guid id, PropertiesItemData props, bool showMessage = true)
        {
            if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_Beyond)
            {
                BeyondSyncProperties syncProps = (BeyondSyncProperties)SerializerFunctions.GetObjectFromXmlString(typeof(BeyondSyncProperties), props.XmlData);
                BeyondSync beyondSync = new();
                beyondSync.SyncBeyondCredentials(parentWin, id, syncProps, showMessage);
            }
            else if (props.PropertiesId == NodeRolePropertyIds.Sync_ConnectionFolder_Beyond)
            {
                BeyondConnSyncProperties syncProps = (BeyondConnSyncProperties)SerializerFunctions.GetObjectFromXmlString(typeof(BeyondConnSyncProperties), props.XmlData);
                BeyondSync beyondSync = new();
                beyondSync.SyncBeyondConnections(parentWin, id, syncProps, showMessage);
            }
        }

        /// <summary>
        /// Results are SyncSilentResult values cast to int; no dialog parent is passed, so any
        /// helper output has no owner window.
        /// </summary>
        public int SyncSilent(string type, Guid id, Dictionary<string, string> commands, List<Guid> excludeIds)
        {
            if (type == "Beyond")
            {
                // An empty id means "sync everything". Every credential folder and every
                // connection folder with Beyond sync properties, less the excluded ids, is synced
                // by calling this method again with its own id.
                if (id.Equals(Guid.Empty))
                {
                    // Each recursive call passes a real item id and a null exclude list, so
                    // recursion goes only one level deep.
                    List<PropertiesItemData> syncProps_CredFolder = CloudAdminCommon.Access.DataAccessor.PropertiesGetAllByType(NodeRolePropertyIds.Sync_CredFolder_Beyond);
                    if (syncProps_CredFolder != null)
                        foreach (PropertiesItemData itemProps in syncProps_CredFolder)
                            if (excludeIds == null || !excludeIds.Contains(itemProps.ItemId))
                                SyncSilent(type, itemProps.ItemId, commands, null);

                    List<PropertiesItemData> syncProps_ConnFolder = CloudAdminCommon.Access.DataAccessor.PropertiesGetAllByType(NodeRolePropertyIds.Sync_ConnectionFolder_Beyond);
                    if (syncProps_ConnFolder != null)
                        foreach (PropertiesItemData itemProps in syncProps_ConnFolder)
                            if (excludeIds == null || !excludeIds.Contains(itemProps.ItemId))
                                SyncSilent(type, itemProps.ItemId, commands, null);

                    // Complete is returned whatever the individual folder syncs returned.
                    return (int)SyncSilentResult.Complete;
                }

                // An id that resolves to no item is reported as NoSyncProperties, the same as a
                // folder without Beyond settings.
                CloudAdminAPI.Interfaces.IBaseItem item = CloudAdminCommon.Access.DataAccessor.BaseItemGet(id);
                if (item == null)
                    return (int)SyncSilentResult.NoSyncProperties;

                if (item.NodeTypeId == NodeTypeIds.FolderCredentials)
                {
                    // Reads the folder's stored properties and picks out the BeyondSyncProperties
                    // object; a null result means the folder is not set up for Beyond.
                    BeyondSyncProperties syncProps = (BeyondSyncProperties)CloudAdminCommon.Helper.PropertiesHelper.GetPropertyObjectFromList(CloudAdminCommon.Access.DataAccessor.PropertiesItemGet(item, NodeTypeIds.FolderCredentials), typeof(BeyondSyncProperties));

                    if (syncProps == null)
                        return (int)SyncSilentResult.NoSyncProperties;

                    BeyondSync beyondSync = new();
                    // Result blocks the calling thread until the sync task finishes; true maps to
                    // Complete and false to Failed.
                    if (beyondSync.SyncBeyondCredentials(null, item.ItemId, syncProps, true).Result)
                        return (int)SyncSilentResult.Complete;
                    else
                        return (int)SyncSilentResult.Failed;
                }
                else if (item.NodeTypeId == NodeTypeIds.FolderConnections)
                {
                    BeyondConnSyncProperties syncProps = (BeyondConnSyncProperties)CloudAdminCommon.Helper.PropertiesHelper.GetPropertyObjectFromList(CloudAdminCommon.Access.DataAccessor.PropertiesItemGet(item, NodeTypeIds.FolderConnections), typeof(BeyondConnSyncProperties));

                    if (syncProps == null)
                        return (int)SyncSilentResult.NoSyncProperties;

                    BeyondSync beyondSync = new();
                    if (beyondSync.SyncBeyondConnections(null, item.ItemId, syncProps, true).Result)
                        return (int)SyncSilentResult.Complete;
                    else
                        return (int)SyncSilentResult.Failed;
                }
            }
            // Reached for any type other than "Beyond" and for items that are neither credential
            // nor connection folders.
            return (int)SyncSilentResult.Unknown;
        }
        #endregion IPlugInSync

        #region IPlugInResolveCredExternal
        /// <summary>
        /// Resolves a credential by finding the nearest ancestor credential folder with Beyond
        /// settings and asking Beyond for the account details. Returns "?" when no such folder
        /// exists and an empty string for other systems; in both cases credProps and errorMessage
        /// are left as passed in.
        /// </summary>
        public string GetCredentials(string externalSystem, CloudAdminAPI.Interfaces.IBaseItem baseItem, ref CloudAdminCommon.DataObjects.CredentialsProperties credProps, ref string errorMessage)
        {
            if (externalSystem == "Beyond")
            {
                BeyondSyncProperties syncProps = null;
                // The account id is parsed from the item's external id before the walk; a value
                // Convert.ToInt32 cannot convert throws here.
                int accountId = Convert.ToInt32(baseItem.ExternalId);

                while (syncProps == null)
                {
                    // The walk begins at the parent, so the item's own properties are never
                    // checked. Example: credential, folder A without settings, folder B with
                    // settings gives B's settings on the second pass.
                    baseItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(baseItem.ParentItemId);

                    // A missing parent or a root item ends the search, so properties on a root
                    // item are never used.
                    if (baseItem == null || CloudAdminCommon.Access.ConnectionManager.RootItems.Contains(baseItem.ItemId))
                        break;

                    List<object> itemProps = CloudAdminCommon.Access.DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderCredentials);
                    // The OnlyExisting variant is used so that a folder without stored Beyond
                    // settings yields null and the walk goes on upward.
                    syncProps = (BeyondSyncProperties)CloudAdminCommon.Helper.PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(itemProps, typeof(BeyondSyncProperties));

                    #region Call Beyond
                    if (syncProps != null)
                    {
                        BeyondSync syncHelper = new();

                        // The async call runs on the thread pool and Wait blocks until it
                        // completes; a failure surfaces from Wait as an AggregateException, which
                        // is not caught here.
                        Task<CloudAdminCommon.DataObjects.CredReturn> t = Task.Run(async () => await syncHelper.GetAccountDetailsAsCredReturn(syncProps, accountId));
                        t.Wait();
                        CloudAdminCommon.DataObjects.CredReturn credReturn = t.Result;

                        credProps = credReturn.CredProps;
                        errorMessage = credReturn.ErrorMessage;
                        return credReturn.Result;
                    }
                    #endregion Call Beyond
                }
                return "?";
            }
            return string.Empty;
        }

        #endregion IPlugInResolveCredExternal

        #region IPlugInConnectPropertiesOverride
        /// <summary>
        /// Looks for the Beyond connection property on the item and, if an ancestor connection
        /// folder holds Beyond sync settings, fetches connection properties from Beyond. Returns
        /// true only when that fetch succeeds.
        /// </summary>
        public bool ConnectPropertiesOverride(CloudAdminCommon.DataObjects.ConnectionParameter connParams, ref bool pluginUsed)
        {
            // Items without a base item or without stored properties are left to the host.
            if (connParams.BaseItem is null || connParams.BaseItem.PropertiesData == null)
                return false;

            foreach (PropertiesItemData propChild in connParams.BaseItem.PropertiesData)
            {
                if (propChild.PropertiesId.Equals(NodeRolePropertyIds.Sync_ConnectionBeyond_Object))
                {
                    #region Get Connection Properties
                    BeyondConnectionProperties beyondConnProps = (BeyondConnectionProperties)SerializerFunctions.GetObjectFromXmlString(typeof(BeyondConnectionProperties), propChild.XmlData);

                    BeyondConnSyncProperties syncProps = null;
                    CloudAdminAPI.Interfaces.IBaseItem baseItem = connParams.BaseItem;

                    while (syncProps == null)
                    {
                        // As in GetCredentials, the search begins at the connection's parent and
                        // stops at a missing item or a root item.
                        baseItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(baseItem.ParentItemId);

                        if (baseItem == null || CloudAdminCommon.Access.ConnectionManager.RootItems.Contains(baseItem.ItemId))
                            break;

                        List<object> itemProps = CloudAdminCommon.Access.DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderConnections);
                        syncProps = (BeyondConnSyncProperties)CloudAdminCommon.Helper.PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(itemProps, typeof(BeyondConnSyncProperties));

                        #region Call Beyond
                        if (syncProps != null)
                        {
                            // pluginUsed is set as soon as a configured folder is found, so it
                            // stays true even when the fetch below fails and false is returned.
                            pluginUsed = true;
                            // Account id stays 0 when the account list is null or empty, or when
                            // the user cancels the selection dialog.
                            int accountId = 0;
                            if (beyondConnProps.Accounts != null)
                            {
                                // With several accounts the user picks one in a modal dialog owned
                                // by the main window; the using declaration disposes the dialog
                                // when this block ends.
                                if (beyondConnProps.Accounts.Count > 1)
                                {
                                    using Dialogs.SelectAccountForConnect accountDialog = new();
                                    accountDialog.AccountList = beyondConnProps.Accounts;

                                    if (CloudAdminCommon.Access.ConfigDataAccessor.ActiveSyncLogging)
                                        CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(null, CloudAdminAPI.Access.MessageTypes.System, string.Empty, "Get connection properties - Multiple accounts found for system", false);

                                    if (accountDialog.ShowDialog(CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.MainWindow) == DialogResult.OK)
                                    {
                                        accountId = accountDialog.SelectedAccountId;
                                    }
                                }
                                else if (beyondConnProps.Accounts.Count == 1)
                                {
                                    // A single stored account is used without asking.
                                    accountId = beyondConnProps.Accounts[0].AccountId;
                                }

                                // Logging is written only when ActiveSyncLogging is on, and only
                                // when an account list exists.
                                if (CloudAdminCommon.Access.ConfigDataAccessor.ActiveSyncLogging)
                                    CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(null, CloudAdminAPI.Access.MessageTypes.System, string.Empty, $"Get connection properties - Use AccountId {accountId}", false);
                            }

                            BeyondSync syncHelper = new();
                            try
                            {
                                Task<CloudAdminCommon.DataObjects.ConnectionParameter> t = Task.Run(async () => await syncHelper.GetBeyondConnectionProperties(syncProps, beyondConnProps, connParams, accountId));
                                t.Wait();
                                connParams = t.Result;
                            }
                            catch (Exception ex)
                            {
                                // Any failure during the fetch, including one wrapped by Wait, is
                                // logged as an error and reported as false.
                                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(null, CloudAdminAPI.Access.MessageTypes.Error, string.Empty, "Get connection properties from Beyond - Failed", ex);

                                return false;
                            }

                            return true;
                        }
                        #endregion Call Beyond
                    }
                    #endregion Get Connection Properties
                }
            }

            // Reached when no Beyond connection property exists or no ancestor folder holds sync
            // settings for it.
            return false;
        }

        #endregion IPlugInConnectPropertiesOverride
    }
}
