/*
 * Registers a password-manager plug-in with the host. It declares one node role for credential
 * folders, a property page and data object to configure that role, and an image, all linked
 * through NodeRoleIds.CredFolder_Enpass and ImageIds.Enpass. Syncing goes through EnpassSync:
 * SyncFolder deserializes the stored XML properties for an interactive run, while SyncSilent looks
 * them up in the data store, either for one folder or, given an empty id, for every folder that
 * has them. GetCredentials resolves an item marked as external by walking up its parents to the
 * first folder with these properties, then asking EnpassSync for the entry by its external id.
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
using PlugInEnpass.DataObjects;
using PlugInEnpass.Helper;

namespace PlugInEnpass
{
    /// <summary>
    /// Class to register the Enpass plugin: credential folders synced from an Enpass JSON export.
    /// </summary>
    public class PlugInEnpass : IPlugIn, IPlugInNodeRoles, IPlugInNodeRoleProperties, IPlugInImages, IPlugInSync, CloudAdminCommon.Interfaces.IPlugInResolveCredExternal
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
            get { return Properties.Resources.EnpassSvg; }
        }

        #endregion

        #region IPlugInNodeRoleProperties

        /// <summary>
        /// The property page uses the same role id as GetPlugInNodeRoles and is offered only for
        /// sync. PropertyControlFullname names the control by a string, so renaming that class is
        /// not caught by the compiler.
        /// </summary>
        public List<INodeRoleProperties> GetPlugInNodeRoleProperties()
        {
            var retVal = new List<INodeRoleProperties>();

            var nodeRole = new NodeRoleProperties()
            {
                NodeTypeIdList = new List<Guid>() { NodeTypeIds.FolderCredentials },
                RolePropertiesId = NodeRolePropertyIds.Sync_CredFolder_Enpass,
                Text = Properties.Resources.NodeRoleProperty_Enpass_General,
                NodeRoleId = NodeRoleIds.CredFolder_Enpass,
                PropertyControlFullname = "PlugInEnpass.Controls.FolderSyncEnpass",
                PropertyDataObject = new EnpassSyncProperties(),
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

            // NodeRoleId must match the property page above, and ImageId must match the image
            // registered in GetPlugInImages, so that the three lists stay linked.
            var nodeRole = new NodeRole()
            {
                NodeRoleId = NodeRoleIds.CredFolder_Enpass,
                NodeRoleGroupId = NodeRoleGroupIds.CredFolder_PasswordSource,
                Text = Properties.Resources.NodeRole_Enpass,
                ImageId = ImageIds.Enpass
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
                SvgImage = Properties.Resources.EnpassSvg,
                ImageId = ImageIds.Enpass,
                Name = Properties.Resources.NodeRole_Enpass
            };
            retVal.Add(nodeRoleImage);

            return retVal;
        }

        #endregion

        #region IPlugInSync

        /// <summary>
        /// The comparison is case-sensitive, so "enpass" is not supported. SyncSilent checks the
        /// same literal.
        /// </summary>
        public bool SupportSyncType(string type)
        {
            return type == "Enpass";
        }

        public bool SupportSyncProperties(PropertiesItemData props)
        {
            return props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_Enpass;
        }

        /// <summary>
        /// Any other properties id is ignored without error. XmlData must hold the XML
        /// serialization of EnpassSyncProperties, and the boolean result of SyncCredentials is
        /// dropped here.
        /// </summary>
        public void SyncFolder(IWin32Window parentWin, Guid id, PropertiesItemData props, bool showMessage = true)
        {
            if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_Enpass)
            {
                var enpassProps = SerializerFunctions.GetObjectFromXmlString(typeof(EnpassSyncProperties), props.XmlData as string) as EnpassSyncProperties;
                new EnpassSync(enpassProps).SyncCredentials(parentWin, id, showMessage);
            }
        }

        /// <summary>
        /// Returns a SyncSilentResult as an int. With this type, an empty id means a bulk run over
        /// all folders; any other id names a single folder item.
        /// </summary>
        public int SyncSilent(string type, Guid id, Dictionary<string, string> commands, List<Guid> excludeIds)
        {
            //sync all items
            if (type == "Enpass" && id.Equals(Guid.Empty))
            {
                var props = DataAccessor.PropertiesGetAllByType(NodeRolePropertyIds.Sync_CredFolder_Enpass);
                if (props != null)
                {
                    // Each folder goes through the single-item path below with excludeIds set to
                    // null, so exclusions apply only at this level. The per-folder results are
                    // dropped, and the bulk run reports Complete even when folders fail or none
                    // exist.
                    foreach (var p in props)
                        if (excludeIds == null || !excludeIds.Contains(p.ItemId))
                            SyncSilent(type, p.ItemId, commands, null);
                }
                return (int)SyncSilentResult.Complete;
            }

            // Both lookups run before the type is checked, so an unsupported type still costs two
            // data reads before Unknown is returned.
            var baseItem = DataAccessor.BaseItemGet(id);
            var baseProps = DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderCredentials);

            if (type == "Enpass")
            {
                var enpassProps = PropertiesHelper.GetPropertyObjectFromList(baseProps, typeof(EnpassSyncProperties)) as EnpassSyncProperties;
                if (baseItem == null || enpassProps == null)
                    return (int)SyncSilentResult.NoSyncProperties;

                // The sync runs without an owner window, and its boolean result chooses between
                // Complete and Failed.
                if (new EnpassSync(enpassProps).SyncCredentials(null, baseItem.ItemId, true))
                    return (int)SyncSilentResult.Complete;

                return (int)SyncSilentResult.Failed;
            }
            return (int)SyncSilentResult.Unknown;
        }

        #endregion

        #region IPlugInResolveCred

        /// <summary>
        /// Reads the credential of an item synced as external from the export file named by the
        /// nearest parent folder with Enpass sync properties.
        /// </summary>
        public string GetCredentials(string externalSystem, IBaseItem baseItem, ref CloudAdminCommon.DataObjects.CredentialsProperties credProps, ref string errorMessage)
        {
            // Only the "Enpass" external system is answered here; any other system gets an empty
            // string.
            if (externalSystem == "Enpass")
            {
                // The external id is captured first because baseItem is reused below as the
                // walking variable and ends up holding a parent folder.
                var externalId = baseItem.ExternalId;
                EnpassSyncProperties enpassProps = null;
                // Each pass climbs one parent. Example: entry → subfolder without properties →
                // synced folder with properties; the loop stops on the second pass. It also stops
                // without a match at a missing parent or at a connection root item, and a root's
                // own properties are never read.
                while (enpassProps == null)
                {
                    baseItem = DataAccessor.BaseItemGet(baseItem.ParentItemId);
                    if (baseItem == null || ConnectionManager.RootItems.Contains(baseItem.ItemId))
                        break;
                    enpassProps = PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderCredentials), typeof(EnpassSyncProperties)) as EnpassSyncProperties;
                }
                if (enpassProps != null)
                    return new EnpassSync(enpassProps).GetCredentials(ref credProps, externalId, ref errorMessage);

                // "?" means no parent folder carried the sync properties, as opposed to the empty
                // string returned for other systems.
                return "?";
            }
            return string.Empty;
        }

        #endregion
    }
}
