/*
 * Registers Password Depot with the host as a password-manager plug-in: a credential-folder node
 * role and its image, a sync property page for such folders and an environment settings page. It
 * also carries out the work behind them. SyncFolder runs an interactive sync from a folder's
 * property data. SyncSilent runs background syncs, and an empty id fans out to every folder
 * carrying the sync property. GetCredentials climbs from a credential item to the nearest ancestor
 * folder with sync properties and asks the API helper for that credential. The literal
 * "PasswordDepot" selects this plug-in in SupportSyncType, SyncSilent and GetCredentials.
 */
using CloudAdminAPI;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon;
using CloudAdminCommon.DataObjects;
using Newtonsoft.Json;
using PlugInPasswordDepot.DataObjects;
using PlugInPasswordDepot.Helper;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static CloudAdminCommon.Access.DataAccessor;

namespace PlugInPasswordDepot
{
    public class PlugInPasswordDepot : IPlugIn, IPlugInNodeRoles, IPlugInNodeRoleProperties, IPlugInImages, IPlugInSync, CloudAdminCommon.Interfaces.IPlugInResolveCredExternal
    {
        #region IPlugIn
        public string PlugInName => Properties.Resources.PlugIn_Name;
        public BaseIds.PlugInTypes PlugInType => BaseIds.PlugInTypes.PasswordManager;
        public bool PlugInDisableAllowed => true;
        #endregion

        public DevExpress.Utils.Svg.SvgImage PlugInImage
        {
            get
            {
                return Properties.Resources.PasswordDepotSvg;
            }
        }
        #region IPlugInNodesProperties
        /// <summary>
        /// Returns two definitions. One is attached to credential folders, uses Provider usage, is
        /// hidden on the root node and holds the per-folder sync data. The other sits on the
        /// Settings node, uses Environment usage, is always shown and holds the global settings
        /// that PasswordDepotConfigDataAccessor reads and writes under the same property id.
        /// </summary>
        public List<INodeRoleProperties> GetPlugInNodeRoleProperties()
        {
            List<INodeRoleProperties> ret = new List<INodeRoleProperties>();
            var credSync = new NodeRoleProperties()
            {
                NodeTypeIdList = new List<Guid>() { BaseIds.NodeTypeIds.FolderCredentials },
                RolePropertiesId = BaseIds.NodeRolePropertyIds.Sync_CredFolder_PasswordDepot,
                Text = Properties.Resources.NodeRoleProperty_PasswordDepot_General,
                NodeRoleId = BaseIds.NodeRoleIds.CredFolder_PasswordDepot,
                PropertyControlFullname = "PlugInPasswordDepot.Controls.PasswordDepotCredFolder",
                PropertyDataObject = new PasswordDepotSyncProperties(),
                AllowedUsageType = PropertiesAllowedUsageTypes.Provider,
                DoNotShowOnRootNode = true,
                HelpTopicId = 7475
            };
            ret.Add(credSync);

            var envSettingsProps = new NodeRoleProperties()
            {
                NodeTypeIdList = new List<Guid>() { BaseIds.NodeTypeIds.Settings },
                RolePropertiesId = BaseIds.NodeRolePropertyIds.EnvironmentSettings_PasswordDepot,
                Text = Properties.Resources.NodeRole_PasswordDepot,
                PropertyControlFullname = "PlugInPasswordDepot.Controls.PasswordDepotSettingsControl",
                PropertyDataObject = new PasswordDepotSettings(),
                NodeRoleId = BaseIds.NodeRoleIds.EnvironmentSettings,
                ShowAlways = true,
                AllowedUsageType = PropertiesAllowedUsageTypes.Environment,
                HelpTopicId = 7475
            };
            ret.Add(envSettingsProps);

            return ret;
        }
        #endregion

        #region  IPlugInNodesRoles
        /// <summary>
        /// Declares one role in the password-source group of credential folders; its image id
        /// matches the image registered in GetPlugInImages.
        /// </summary>
        public List<INodeRole> GetPlugInNodeRoles()
        {
            List<INodeRole> nodeRoles = new List<INodeRole>();
            NodeRole credFolderPasswordDepotsNodeRole = new NodeRole()
            {
                NodeRoleId = BaseIds.NodeRoleIds.CredFolder_PasswordDepot,
                NodeRoleGroupId = BaseIds.NodeRoleGroupIds.CredFolder_PasswordSource,
                Text = Properties.Resources.NodeRole_PasswordDepot,
                ImageId = BaseIds.ImageIds.PasswordDepot
            };
            nodeRoles.Add(credFolderPasswordDepotsNodeRole);

            return nodeRoles;
        }
        #endregion
        #region Images
        public System.Collections.Generic.List<IBaseImage> GetPlugInImages()
        {
            List<IBaseImage> ret = new List<IBaseImage>();
            BaseImage pdImage = new BaseImage()
            {
                SvgImage = Properties.Resources.PasswordDepotSvg,
                ImageId = BaseIds.ImageIds.PasswordDepot,
                Name = Properties.Resources.NodeRole_PasswordDepot
            };
            ret.Add(pdImage);
            return ret;
        }
        #endregion

        #region Sync
        /// <summary>
        /// The string comparison is exact and case-sensitive, so only "PasswordDepot" is accepted.
        /// </summary>
        public bool SupportSyncType(string type)
        {
            if (type == "PasswordDepot")
            {
                return true;
            }
            return false;
        }

        public bool SupportSyncProperties(PropertiesItemData props)
        {
            if (props.PropertiesId == BaseIds.NodeRolePropertyIds.Sync_CredFolder_PasswordDepot)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Property data with any other id is ignored. The XML is deserialized into sync
        /// properties, and the window is passed on to the helper.
        /// </summary>
        public void SyncFolder(IWin32Window parentWin, Guid id, PropertiesItemData props, bool showMessage = true)
        {
            if (props.PropertiesId == BaseIds.NodeRolePropertyIds.Sync_CredFolder_PasswordDepot)
            {
                PasswordDepotSyncProperties pdProps = (PasswordDepotSyncProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(PasswordDepotSyncProperties), props.XmlData);
                PasswordDepotApiHelper syncHelper = new PasswordDepotApiHelper(parentWin);
                syncHelper.SyncPasswordDepotCreds(id, pdProps, showMessage);
            }
        }

        /// <summary>
        /// With an empty id, the call recurses once per folder that has Password Depot sync
        /// properties and returns Complete regardless of how each folder turned out. With any other
        /// id, only that folder is synced.
        /// </summary>
        public int SyncSilent(string type, Guid id, Dictionary<string, string> commands, List<Guid> excludeIds)
        {
            if (type == "PasswordDepot" && id.Equals(Guid.Empty))
            {
                var props = PropertiesGetAllByType(BaseIds.NodeRolePropertyIds.Sync_CredFolder_PasswordDepot);
                if (props != null)
                {
                    foreach (var item in props)
                    {
                        // Example: three folders have sync properties and one of them is in
                        // excludeIds, so two recursive calls are made.
                        if (excludeIds != null && excludeIds.Contains(item.ItemId))
                        {
                            continue;
                        }
                        // The recursive call has a non-empty id, so it takes the single-folder
                        // path below, and no exclude list is needed there.
                        this.SyncSilent(type, item.ItemId, commands, null);
                    }
                }
                return (int)BaseIds.SyncSilentResult.Complete;
            }
            var baseItem = BaseItemGet(id);
            var objects = PropertiesItemGet(baseItem, BaseIds.NodeTypeIds.FolderCredentials);
            if (type == "PasswordDepot")
            {
                PasswordDepotSyncProperties pdProps = (PasswordDepotSyncProperties)CloudAdminCommon.Helper.PropertiesHelper.GetPropertyObjectFromList(objects, typeof(PasswordDepotSyncProperties));
                // The null check on the item comes after its properties were read; either a
                // missing item or missing sync data gives NoSyncProperties.
                if (baseItem == null || pdProps == null)
                {
                    return (int)BaseIds.SyncSilentResult.NoSyncProperties;
                }
                // No owner window is given and showMessage is false, and .Result blocks until the
                // sync finishes, so the call reports success only through its return code.
                PasswordDepotApiHelper syncHelper = new PasswordDepotApiHelper(null);
                if (syncHelper.SyncPasswordDepotCreds(baseItem.ItemId, pdProps, false).Result)
                {
                    return (int)BaseIds.SyncSilentResult.Complete;
                }
                return (int)BaseIds.SyncSilentResult.Failed;
            }
            // Any type other than "PasswordDepot" with a non-empty id gives Unknown.
            return (int)BaseIds.SyncSilentResult.Unknown;
        }
        #endregion

        #region IPlugInResolveCredExternal

        /// <summary>
        /// Fills credProps and errorMessage through the ref parameters and returns the helper's
        /// result. It returns "?" when the climb reaches a missing item or a root item before any
        /// folder with sync properties, and an empty string for any other external system.
        /// </summary>
        public string GetCredentials(string externalSystem, CloudAdminAPI.Interfaces.IBaseItem baseItem, ref CredentialsProperties credProps, ref string errorMessage)
        {
            if (externalSystem == "PasswordDepot")
            {
                PasswordDepotApiHelper syncHelper = new PasswordDepotApiHelper(CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.MainWindow);
                // The external id must be captured here, because the loop below overwrites
                // baseItem while it climbs.
                string ident = baseItem.ExternalId;
                PasswordDepotSyncProperties pdProps = null;

                // The search starts at the parent, not at the item itself. Example: a credential
                // in folder B inside folder A, where only A has sync properties. The first pass
                // finds nothing in B and continues, and the second pass queries through A.
                while (pdProps == null)
                {
                    baseItem = BaseItemGet(baseItem.ParentItemId);
                    if (baseItem == null || CloudAdminCommon.Access.ConnectionManager.RootItems.Contains(baseItem.ItemId))
                    {
                        break;
                    }
                    var objects = PropertiesItemGet(baseItem, BaseIds.NodeTypeIds.FolderCredentials);
                    pdProps = (PasswordDepotSyncProperties)CloudAdminCommon.Helper.PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(objects, typeof(PasswordDepotSyncProperties));
                    if (pdProps == null)
                    {
                        // No sync data at this level, so the next pass moves one parent higher.
                        continue;
                    }
                    // Runs the request on the calling (UI) thread, which handles its messages while
                    // it waits, so a second-factor prompt of the login can be answered.
                    var task = syncHelper.GetCredentialsFromPasswordDepot(pdProps, ident);
                    while (!task.IsCompleted)
                        Application.DoEvents();
                    // The task has already completed at this point, so .Result does not block.
                    var ret = task.Result;
                    credProps = ret.CredProps;
                    errorMessage = ret.ErrorMessage;
                    // The first ancestor with sync properties decides the outcome, and its failure
                    // is not retried at higher levels.
                    return ret.Result;
                }
                return "?";
            }
            return string.Empty;
        }
        #endregion
    }
}
