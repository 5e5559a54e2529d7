/*
 * Registers the TeamPassword source with the host: a node role, its settings page for credential
 * folders and its image, tied together by shared ids, plus the entry points that run a sync. Syncs
 * started from the desktop come through SyncFolder, and silent ones come through SyncSilent. Both
 * obtain the folder's TeamPasswordSyncProperties and call TeamPasswordSync.SyncTeamPassword.
 * GetCredentials serves items whose values were not imported: it finds the synced folder above
 * them and reads the password from that folder's server.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using CloudAdminAPI;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using PlugInTeamPassword.DataObjects;
using PlugInTeamPassword.Helper;

namespace PlugInTeamPassword
{
    /// <summary>
    /// Class to register the TeamPassword plugin: credential folders synced from the projects and passwords of a TeamPassword server.
    /// </summary>
    public class PlugInTeamPassword : IPlugIn, IPlugInNodeRoles, IPlugInNodeRoleProperties, IPlugInImages, IPlugInSync, CloudAdminCommon.Interfaces.IPlugInResolveCredExternal
    {
        #region PlugInProperties

        public string PlugInName
        {
            get { return Properties.Resources.PlugIn_Name; }
        }

        public PlugInTypes PlugInType
        {
            get { return PlugInTypes.PasswordManager; }
        }

        public bool PlugInDisableAllowed
        {
            get { return true; }
        }

        public SvgImage PlugInImage
        {
            get { return Properties.Resources.TeamPasswordSvg; }
        }

        #endregion

        #region IPlugInNodeRoleProperties

        public List<INodeRoleProperties> GetPlugInNodeRoleProperties()
        {
            var retVal = new List<INodeRoleProperties>();

            // The property id links this page to the XML stored by TeamPasswordSync and to
            // SupportSyncProperties and SyncFolder. The control is named by its full type name as
            // a string, so renaming that class must be matched here.
            var nodeRole = new NodeRoleProperties()
            {
                NodeTypeIdList = new List<Guid>() { NodeTypeIds.FolderCredentials },
                RolePropertiesId = NodeRolePropertyIds.Sync_CredFolder_TeamPassword,
                Text = Properties.Resources.NodeRoleProperty_TeamPassword_General,
                NodeRoleId = NodeRoleIds.CredFolder_TeamPassword,
                PropertyControlFullname = "PlugInTeamPassword.Controls.FolderSyncTeamPassword",
                PropertyDataObject = new TeamPasswordSyncProperties(),
                AllowedUsageType = PropertiesAllowedUsageTypes.Sync,
                DoNotShowOnRootNode = true
            };
            retVal.Add(nodeRole);

            return retVal;
        }

        #endregion

        #region IPlugInNodeRoles

        public List<INodeRole> GetPlugInNodeRoles()
        {
            var retVal = new List<INodeRole>();

            // ImageId must match the image registered in GetPlugInImages, and NodeRoleId must
            // match the one given to the settings page.
            var nodeRole = new NodeRole()
            {
                NodeRoleId = NodeRoleIds.CredFolder_TeamPassword,
                NodeRoleGroupId = NodeRoleGroupIds.CredFolder_PasswordSource,
                Text = Properties.Resources.NodeRole_TeamPassword,
                ImageId = ImageIds.TeamPassword
            };
            retVal.Add(nodeRole);

            return retVal;
        }

        #endregion

        #region IPlugInImages

        public List<IBaseImage> GetPlugInImages()
        {
            var retVal = new List<IBaseImage>();

            var nodeRoleImage = new BaseImage()
            {
                SvgImage = Properties.Resources.TeamPasswordSvg,
                ImageId = ImageIds.TeamPassword,
                Name = Properties.Resources.NodeRole_TeamPassword
            };
            retVal.Add(nodeRoleImage);

            return retVal;
        }

        #endregion

        #region IPlugInSync

        /// <summary>
        /// The string must match the type name TeamPasswordSync passes to CredSyncHelper and the
        /// one SyncSilent tests.
        /// </summary>
        public bool SupportSyncType(string type)
        {
            return type == "TeamPassword";
        }

        public bool SupportSyncProperties(PropertiesItemData props)
        {
            return props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_TeamPassword;
        }

        public void SyncFolder(IWin32Window parentWin, Guid id, PropertiesItemData props, bool showMessage = true)
        {
            // Other property ids are ignored without notice, and the result of the sync is not
            // passed on to the caller.
            if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_TeamPassword)
            {
                var teamPasswordProps = SerializerFunctions.GetObjectFromXmlString(typeof(TeamPasswordSyncProperties), props.XmlData as string) as TeamPasswordSyncProperties;
                TeamPasswordSync.SyncTeamPassword(parentWin, id, teamPasswordProps, showMessage);
            }
        }

        public int SyncSilent(string type, Guid id, Dictionary<string, string> commands, List<Guid> excludeIds)
        {
            //sync all items
            if (type == "TeamPassword" && id.Equals(Guid.Empty))
            {
                // An empty id means every folder with TeamPassword properties. Each folder not
                // excluded is synced by a recursive call with a null exclusion list, and the
                // overall result is Complete whatever the single results were.
                var props = DataAccessor.PropertiesGetAllByType(NodeRolePropertyIds.Sync_CredFolder_TeamPassword);
                if (props != null)
                {
                    foreach (var p in props)
                        if (excludeIds == null || !excludeIds.Contains(p.ItemId))
                            SyncSilent(type, p.ItemId, commands, null);
                }
                return (int)SyncSilentResult.Complete;
            }

            var baseItem = DataAccessor.BaseItemGet(id);
            var baseProps = DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderCredentials);

            if (type == "TeamPassword")
            {
                var teamPasswordProps = PropertiesHelper.GetPropertyObjectFromList(baseProps, typeof(TeamPasswordSyncProperties)) as TeamPasswordSyncProperties;
                if (baseItem == null || teamPasswordProps == null)
                    return (int)SyncSilentResult.NoSyncProperties;

                // Silent runs pass no owner window; a true result maps to Complete and a false one
                // to Failed.
                if (TeamPasswordSync.SyncTeamPassword(null, baseItem.ItemId, teamPasswordProps, true))
                    return (int)SyncSilentResult.Complete;

                return (int)SyncSilentResult.Failed;
            }
            return (int)SyncSilentResult.Unknown;
        }

        #endregion

        #region IPlugInResolveCred

        /// <summary>
        /// Reads the credential of an item synced as external from the server named by the
        /// nearest parent folder with TeamPassword sync properties.
        /// </summary>
        public string GetCredentials(string externalSystem, IBaseItem baseItem, ref CloudAdminCommon.DataObjects.CredentialsProperties credProps, ref string errorMessage)
        {
            if (externalSystem == "TeamPassword")
            {
                var externalId = baseItem.ExternalId;
                TeamPasswordSyncProperties teamPasswordProps = null;
                // The walk starts at the parent, so the item's own properties are never checked.
                // It stops at the first folder with TeamPassword properties, at a missing item or
                // at a connection root. For a credential in folder B inside synced folder A, it
                // reads B, finds nothing, then reads A and stops.
                while (teamPasswordProps == null)
                {
                    baseItem = DataAccessor.BaseItemGet(baseItem.ParentItemId);
                    if (baseItem == null || ConnectionManager.RootItems.Contains(baseItem.ItemId))
                        break;
                    teamPasswordProps = PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderCredentials), typeof(TeamPasswordSyncProperties)) as TeamPasswordSyncProperties;
                }
                // The "?" below is returned when no synced folder was found, the same mark
                // GetCredentialsFromTeamPassword uses on failure; other external systems get an
                // empty string.
                if (teamPasswordProps != null)
                    return TeamPasswordSync.GetCredentialsFromTeamPassword(teamPasswordProps, ref credProps, externalId, ref errorMessage);

                return "?";
            }
            return string.Empty;
        }

        #endregion
    }
}
