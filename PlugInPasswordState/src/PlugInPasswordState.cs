/*
 * Integrates Passwordstate as a password-manager plug-in for the host application. It supplies the
 * node role, two property pages (per-folder sync and environment settings) and the Passwordstate
 * image. Sync requests for a folder deserialize its PasswordstateSyncProperties and pass them to
 * PasswordstateSync. Silent sync with an empty id repeats the work for every folder that holds
 * those properties. Credential lookups climb the parent folders until one carries sync properties,
 * then ask PasswordstateSync for the entry with the item's external id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.BaseIds;
using PlugInPasswordstate.DataObjects;
using CloudAdminAPI.DataObjects;
using BaseImage = CloudAdminAPI.DataObjects.BaseImage;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Interfaces;
using CommonHelper.Helper;
using DevExpress.Utils.Svg;
using PlugInPasswordstate.Helper;
using PlugInPasswordstate;
using System.Windows.Forms;

namespace PlugInPasswordState
{
    public class PlugInPasswordState : IPlugIn, IPlugInNodeRoles, IPlugInNodeRoleProperties, IPlugInImages, IPlugInSync, IPlugInResolveCredExternal
    {

        public string PlugInName => PlugInPasswordstate.Properties.Resources.PlugIn_Name;
        public PlugInTypes PlugInType => PlugInTypes.PasswordManager;
        public bool PlugInDisableAllowed => true;

        public SvgImage PlugInImage => PlugInPasswordstate.Properties.Resources.PasswordStateSvg;

        public List<INodeRoleProperties> GetPlugInNodeRoleProperties()
        {
            // Defines two property pages. The folder page can only be disabled and is hidden on
            // the root node. The settings page can be added and disabled and is always shown. The
            // control types are given as strings, so the compiler does not check that they exist.
            var result = new List<INodeRoleProperties>{
                       new NodeRoleProperties
                       {
                           // Limits the sync property page to credential folder nodes.
                           NodeTypeIdList = new List<Guid> { NodeTypeIds.FolderCredentials },
                           RolePropertiesId = NodeRolePropertyIds.Sync_CredFolder_Passwordstate,
                           Text = PlugInPasswordstate.Properties.Resources.NodeRoleProperty_Passwordstate_General,
                           NodeRoleId = NodeRoleIds.CredFolder_PasswordState,
                           PropertyControlFullname = "PlugInPasswordstate.Controls.FolderSyncPasswordstate",
                           PropertyDataObject = new PasswordstateSyncProperties(),
                           AllowedUsageType = PropertiesAllowedUsageTypes.DisableOnly,
                           DoNotShowOnRootNode = true,
                           HelpTopicId = 7469
                       },
                       new NodeRoleProperties
                       {
                           NodeTypeIdList = new List<Guid> { NodeTypeIds.Settings },
                           RolePropertiesId = NodeRolePropertyIds.EnvironmentSettings_Passwordstate,
                           Text = PlugInPasswordstate.Properties.Resources.NodeRole_Passwordstate,
                           PropertyControlFullname = "PlugInPasswordstate.Controls.PasswordstateSettingsControl",
                           PropertyDataObject = new PasswordstateSettings(),
                           NodeRoleId = NodeRoleIds.EnvironmentSettings,
                           ShowAlways = true,
                           AllowedUsageType = PropertiesAllowedUsageTypes.AddAndDisable,
                           HelpTopicId = 7469
                       }
                   };

            return result;
        }

        public List<INodeRole> GetPlugInNodeRoles()
        {
            var result = new List<INodeRole> {
                new NodeRole
                {
                   // Uses the same role id that the folder sync property page references, and the
                   // image id registered in GetPlugInImages.
                   NodeRoleId = NodeRoleIds.CredFolder_PasswordState,
                   NodeRoleGroupId = NodeRoleGroupIds.CredFolder_PasswordSource,
                   Text = PlugInPasswordstate.Properties.Resources.NodeRole_Passwordstate,
                   ImageId = ImageIds.Passwordstate
               }
            };
            return result;
        }

        public List<IBaseImage> GetPlugInImages()
        {
            return new List<IBaseImage>
            {
                new BaseImage
                {
                        SvgImage = PlugInPasswordstate.Properties.Resources.PasswordStateSvg,
                        ImageId  = ImageIds.Passwordstate,
                        Name = PlugInPasswordstate.Properties.Resources.NodeRole_Passwordstate
                }
            };
        }

        public bool SupportSyncType(string type)
        {
            // The comparison is exact and case-sensitive, so "passwordstate" is not supported.
            // SyncSilent and GetCredentials use the same literal.
            if (type == "Passwordstate")
            {
                return true;
            }
            return false;
        }

        public bool SupportSyncProperties(PropertiesItemData props)
        {
            // The match depends only on the property id, not on the contents of the XML data.
            if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_Passwordstate)
            {
                return true;
            }
            return false;
        }

        public void SyncFolder(IWin32Window parentWin, Guid id, PropertiesItemData props, bool showMessage = true)
        {
            // Properties with any other id are ignored without notice.
            if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_Passwordstate)
            {
                // The stored XML is deserialized straight into PasswordstateSyncProperties. The
                // cast assumes the XML was saved from that type.
                var syncProps = (PasswordstateSyncProperties)SerializerFunctions.GetObjectFromXmlString(typeof(PasswordstateSyncProperties), props.XmlData);
                var sync = new PasswordstateSync();
                // The success flag from SyncPasswordstate is discarded here, unlike in SyncSilent.
                sync.SyncPasswordstate(parentWin, id, syncProps, showMessage);
            }
        }

        /// <summary>
        /// Start synchronization in commanline mode
        /// </summary>
        /// <param name="type">"Passwordstate"</param>
        /// <param name="id">Folder id or guid.empty => all</param>
        /// <param name="commands">All commandline-commands</param>
        /// <param name="excludeIds">all ids to exclude</param>
        public int SyncSilent(string type, Guid id, Dictionary<string, string> commands, List<Guid> excludeIds)
        {
            // An empty id means all Passwordstate folders. Each folder is handled by a recursive
            // call with a non-empty id, which takes the single-folder path below. The overall
            // result is Complete whatever each folder returns.
            if (type == "Passwordstate" && id.Equals(Guid.Empty))
            {
                var syncFolders = CloudAdminCommon.Access.DataAccessor.PropertiesGetAllByType(NodeRolePropertyIds.Sync_CredFolder_Passwordstate);
                if (syncFolders != null)
                {
                    foreach(var syncFolder in syncFolders)
                    {
                        if (excludeIds != null && excludeIds.Contains(syncFolder.ItemId))
                            continue;
                        // Passes null for excludeIds because the exclusion has already been
                        // applied to this list.
                        this.SyncSilent(type, syncFolder.ItemId, commands, null);
                    }
                }
                return (int)SyncSilentResult.Complete;
            }

            // Loads the folder and its credential-folder properties. PropertiesHelper then picks
            // the Passwordstate object out of that list.
            var item = DataAccessor.BaseItemGet(id);
            var list = DataAccessor.PropertiesItemGet(item, NodeTypeIds.FolderCredentials);

            if (type == "Passwordstate")
            {
                var syncProps = (PasswordstateSyncProperties)PropertiesHelper.GetPropertyObjectFromList(list, typeof(PasswordstateSyncProperties));
                if (item == null || syncProps == null)
                    return (int)SyncSilentResult.NoSyncProperties;  // Properties for synchronization are missing (not on this folder or its parent folders)

                var sync = new PasswordstateSync();

                // Passes no parent window because silent mode has no UI owner. The boolean result
                // becomes Complete or Failed.
                if (sync.SyncPasswordstate(null, item.ItemId, syncProps, true))
                    return (int)SyncSilentResult.Complete;
                else
                    return (int)SyncSilentResult.Failed; // Synchronization had some errors => check log file
            }
            // Reached for any type other than "Passwordstate" when a specific folder id is given.
            return (int)SyncSilentResult.Unknown;
        }

        /// <summary>
        /// Returns the credential result string and fills credProps and errorMessage through ref.
        /// Returns "?" when no folder above the item has Passwordstate properties, and an empty
        /// string for other external systems.
        /// </summary>
        public string GetCredentials(string externalSystem, IBaseItem baseItem, ref CredentialsProperties credProps, ref string errorMessage)
        {
            if (externalSystem == "Passwordstate")
            {
                var passwordstate = new PasswordstateSync();
                // Saves the external id first, because the loop below replaces baseItem with each
                // parent in turn.
                var externalId = baseItem.ExternalId;
                PasswordstateSyncProperties passwordstateProps = null;
                // The search starts at the item's parent, not the item itself. It ends at a
                // missing parent, at a root item, or when properties are found, which returns at
                // once.
                while (passwordstateProps == null)
                {
                    baseItem = DataAccessor.BaseItemGet(baseItem.ParentItemId);
                    if (baseItem == null)
                        break;

                    // Root items stop the search, so properties on a root node are never used for
                    // credentials.
                    if (ConnectionManager.RootItems.Contains(baseItem.ItemId))
                        break;

                    var list = DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderCredentials);

                    passwordstateProps = (PasswordstateSyncProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(
                                           list, typeof(PasswordstateSyncProperties));
                    if (passwordstateProps != null)
                    {
                        // The credentials are resolved with the nearest ancestor's properties and
                        // the item's own external id. All three outputs come from that single
                        // call.
                        var cred = passwordstate.GetCredentialsFromPasswordstate(passwordstateProps, externalId);
                        credProps = cred.CredProps;
                        errorMessage = cred.ErrorMessage;
                        return cred.Result;
                    }
                }
                return "?";
            }
            return string.Empty;
        }
    }
}
