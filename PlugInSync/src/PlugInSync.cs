using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using DevExpress.Utils.Svg;
using PlugInSync.DataObjects;
using PlugInSync.Helper;

namespace PlugInSync
{
    /// <summary>
    /// Registers the Active Directory and CSV synchronization of connection folders: the two node
    /// roles, their source property pages and images, and the sync entry points ("AD", "CSV").
    /// </summary>
    public class PlugInSync : IPlugIn, IPlugInNodeRoles, IPlugInNodeRoleProperties, IPlugInImages, IPlugInSync
    {
        private const string SyncTypeAD = "AD";
        private const string SyncTypeCsv = "CSV";

        #region IPlugIn

        public string PlugInName
        {
            get { return Properties.Resources.PlugIn_Name; }
        }

        public PlugInTypes PlugInType
        {
            get { return PlugInTypes.Virtualization; }
        }

        public bool PlugInDisableAllowed
        {
            get { return true; }
        }

        public SvgImage PlugInImage
        {
            get { return Properties.Resources.Sync_ActiveDirectory; }
        }

        #endregion

        #region IPlugInNodeRoleProperties

        /// <summary>
        /// The source page of each sync role; only the top folder of a synchronized tree carries it.
        /// </summary>
        public List<INodeRoleProperties> GetPlugInNodeRoleProperties()
        {
            List<INodeRoleProperties> retVal = new List<INodeRoleProperties>();

            retVal.Add(new NodeRoleProperties()
            {
                NodeTypeId = NodeTypeIds.FolderConnections,
                RolePropertiesId = NodeRolePropertyIds.Sync_Folder_ActiveDirectory,
                Text = Properties.Resources.NodeRoleProperties_Sync_Source,
                NodeRoleId = NodeRoleIds.Sync_ActiveDirectory,
                PropertyControlFullname = "PlugInSync.Controls.ActiveDirectorySync",
                PropertyDataObject = new ActiveDirectoryProperties(),
                AllowedUsageType = PropertiesAllowedUsageTypes.All,
                DoNotShowOnParentNodeRoleId = NodeRoleIds.Sync_ActiveDirectory,
                DoNotShowOnRootNode = true
            });

            retVal.Add(new NodeRoleProperties()
            {
                NodeTypeId = NodeTypeIds.FolderConnections,
                RolePropertiesId = NodeRolePropertyIds.Sync_Folder_Csv,
                Text = Properties.Resources.NodeRoleProperties_Sync_Source,
                NodeRoleId = NodeRoleIds.Sync_Csv,
                PropertyControlFullname = "PlugInSync.Controls.CsvSync",
                PropertyDataObject = new CsvProperties(),
                AllowedUsageType = PropertiesAllowedUsageTypes.All,
                DoNotShowOnParentNodeRoleId = NodeRoleIds.Sync_Csv,
                DoNotShowOnRootNode = true
            });

            return retVal;
        }

        #endregion

        #region IPlugInNodeRoles

        public List<INodeRole> GetPlugInNodeRoles()
        {
            List<INodeRole> retVal = new List<INodeRole>();

            retVal.Add(new NodeRole()
            {
                NodeRoleId = NodeRoleIds.Sync_ActiveDirectory,
                NodeRoleGroupId = NodeRoleGroupIds.Virtualization,
                Text = Properties.Resources.NodeRole_SyncActiveDirectory_Text,
                ImageId = ImageIds.NodeRole_SyncActiveDirectory
            });

            retVal.Add(new NodeRole()
            {
                NodeRoleId = NodeRoleIds.Sync_Csv,
                NodeRoleGroupId = NodeRoleGroupIds.Virtualization,
                Text = Properties.Resources.NodeRole_SyncCsv_Text,
                ImageId = ImageIds.NodeRole_SyncCsv
            });

            return retVal;
        }

        #endregion

        #region IPlugInImages

        public List<IBaseImage> GetPlugInImages()
        {
            List<IBaseImage> retVal = new List<IBaseImage>();

            retVal.Add(new BaseImage()
            {
                ImageId = ImageIds.NodeRole_SyncActiveDirectory,
                SvgImage = Properties.Resources.Sync_ActiveDirectory,
                Name = Properties.Resources.NodeRole_SyncActiveDirectory_Text
            });

            retVal.Add(new BaseImage()
            {
                ImageId = ImageIds.NodeRole_SyncCsv,
                SvgImage = Properties.Resources.Sync_Csv,
                Name = Properties.Resources.NodeRole_SyncCsv_Text
            });

            return retVal;
        }

        #endregion

        #region IPlugInSync

        public bool SupportSyncType(string type)
        {
            return type == SyncTypeAD || type == SyncTypeCsv;
        }

        public bool SupportSyncProperties(PropertiesItemData props)
        {
            return props.PropertiesId == NodeRolePropertyIds.Sync_Folder_ActiveDirectory || props.PropertiesId == NodeRolePropertyIds.Sync_Folder_Csv;
        }

        /// <summary>
        /// Runs the sync stored in the folder's sync properties (startup sync, "sync now" of a folder).
        /// </summary>
        public void SyncFolder(IWin32Window parentWin, Guid id, PropertiesItemData props, bool showMessage = true)
        {
            SyncHelper helper = new SyncHelper();
            if (props.PropertiesId == NodeRolePropertyIds.Sync_Folder_ActiveDirectory)
            {
                ActiveDirectoryProperties adProps = (ActiveDirectoryProperties)SerializerFunctions.GetObjectFromXmlString(typeof(ActiveDirectoryProperties), props.XmlData);
                helper.SyncAD(parentWin, id, adProps, showMessage);
            }
            else if (props.PropertiesId == NodeRolePropertyIds.Sync_Folder_Csv)
            {
                CsvProperties csvProps = (CsvProperties)SerializerFunctions.GetObjectFromXmlString(typeof(CsvProperties), props.XmlData);
                helper.SyncCsv(parentWin, id, csvProps, false, null, showMessage);
            }
        }

        /// <summary>
        /// Command-line sync. An empty id syncs every folder that has sync properties of the type,
        /// except the excluded ones. Returns a SyncSilentResult code.
        /// </summary>
        public int SyncSilent(string type, Guid id, Dictionary<string, string> commands, List<Guid> excludeIds)
        {
            if (!SupportSyncType(type))
            {
                return (int)SyncSilentResult.Unknown;
            }
            Guid propertiesId = type == SyncTypeAD ? NodeRolePropertyIds.Sync_Folder_ActiveDirectory : NodeRolePropertyIds.Sync_Folder_Csv;

            if (id.Equals(Guid.Empty))
            {
                List<PropertiesItemData> allProps = DataAccessor.PropertiesGetAllByType(propertiesId);
                if (allProps != null)
                {
                    foreach (PropertiesItemData p in allProps)
                    {
                        if (excludeIds == null || !excludeIds.Contains(p.ItemId))
                        {
                            SyncSilent(type, p.ItemId, commands, null);
                        }
                    }
                }
                return (int)SyncSilentResult.Complete;
            }

            IBaseItem baseItem = DataAccessor.BaseItemGet(id);
            if (baseItem == null)
            {
                return (int)SyncSilentResult.NoSyncProperties;
            }
            List<object> baseProps = DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderConnections);

            SyncHelper helper = new SyncHelper();
            bool result;
            if (type == SyncTypeAD)
            {
                ActiveDirectoryProperties adProps = PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(baseProps, typeof(ActiveDirectoryProperties)) as ActiveDirectoryProperties;
                if (adProps == null)
                {
                    return (int)SyncSilentResult.NoSyncProperties;
                }
                result = helper.SyncAD(null, id, adProps, false);
            }
            else
            {
                CsvProperties csvProps = PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(baseProps, typeof(CsvProperties)) as CsvProperties;
                if (csvProps == null)
                {
                    return (int)SyncSilentResult.NoSyncProperties;
                }
                result = helper.SyncCsv(null, id, csvProps, false, commands, false);
            }

            return (int)(result ? SyncSilentResult.Complete : SyncSilentResult.Failed);
        }

        #endregion
    }
}
