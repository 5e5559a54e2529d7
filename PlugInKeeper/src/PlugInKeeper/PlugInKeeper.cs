/*
 * Registers the Keeper integration with the host: node role properties for folder sync settings
 * and environment settings, a node role with its image, the "Keeper" sync type, and external
 * credential resolution. Sync requests from the UI (SyncFolder) and from silent runs (SyncSilent)
 * obtain the folder's KeeperSyncProperties and run KeeperSync.SyncKeeper. GetCredentials resolves
 * a credential by walking up to the nearest folder with Keeper sync properties and fetching the
 * record named by the item's external id.
 */
using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using DevExpress.Utils.Svg;
using PlugInKeeper.DataObjects;
using PlugInKeeper.Helper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PlugInKeeper
{
    public class PlugInKeeper : IPlugIn, IPlugInNodeRoles, IPlugInNodeRoleProperties, IPlugInImages, IPlugInSync, CloudAdminCommon.Interfaces.IPlugInResolveCredExternal
    {
        public string PlugInName => Properties.Resources.PlugIn_Name;

        public PlugInTypes PlugInType => PlugInTypes.PasswordManager;

        public bool PlugInDisableAllowed => true;

        public SvgImage PlugInImage => Properties.Resources.KeeperSvg;

        public List<INodeRoleProperties> GetPlugInNodeRoleProperties()
        {
            List<INodeRoleProperties> ret = new List<INodeRoleProperties>();

            // Folder sync settings belong to the CredFolder_Keeper role declared in
            // GetPlugInNodeRoles, are edited by the FolderSyncKeeper control and are not shown on
            // the root node; the second entry holds the global KeeperSettings on the settings
            // node.
            ret.Add(new NodeRoleProperties
            {
                NodeTypeIdList = new List<Guid> { NodeTypeIds.FolderCredentials },
                RolePropertiesId = NodeRolePropertyIds.Sync_CredFolder_Keeper,
                Text = Properties.Resources.NodeRoleProperty_Keeper_General,
                NodeRoleId = NodeRoleIds.CredFolder_Keeper,
                PropertyControlFullname = "PlugInKeeper.Controls.FolderSyncKeeper",
                PropertyDataObject = new KeeperSyncProperties(),
                AllowedUsageType = PropertiesAllowedUsageTypes.AddPropertiesFromNodeRole,
                DoNotShowOnRootNode = true,
                HelpTopicId = 7466,
            });

            // settings
            ret.Add(new NodeRoleProperties
            {
                NodeTypeIdList = new List<Guid> { NodeTypeIds.Settings },
                RolePropertiesId = NodeRolePropertyIds.EnvironmentSettings_Keeper,
                Text = Properties.Resources.NodeRole_Keeper,
                PropertyControlFullname = "PlugInKeeper.Controls.KeeperSettingsControl",
                PropertyDataObject = new KeeperSettings(),
                NodeRoleId = NodeRoleIds.EnvironmentSettings,
                ShowAlways = true,
                CreateAlwaysProperties = true,
                AllowedUsageType = PropertiesAllowedUsageTypes.ShowPropertiesAsOnlyProperty,
                HelpTopicId = 7466,
            });
            return ret;
        }

        public List<INodeRole> GetPlugInNodeRoles()
        {
            List<INodeRole> ret = new List<INodeRole>();
            // The role refers to its image through ImageIds.Keeper, which GetPlugInImages
            // registers.
            ret.Add(new NodeRole
            {
                NodeRoleId = NodeRoleIds.CredFolder_Keeper,
                NodeRoleGroupId = NodeRoleGroupIds.CredFolder_PasswordSource,
                Text = Properties.Resources.NodeRole_Keeper,
                ImageId = ImageIds.Keeper,
            });
            return ret;
        }

        public List<IBaseImage> GetPlugInImages()
        {
            List<IBaseImage> ret = new List<IBaseImage>();
            ret.Add(new BaseImage
            {
                SvgImage = Properties.Resources.KeeperSvg,
                ImageId = ImageIds.Keeper,
                Name = Properties.Resources.NodeRole_Keeper,
            });
            return ret;
        }

        public bool SupportSyncType(string type)
        {
            // type := "Keeper"
            if (type == "Keeper") return true;
            return false;
        }

        public bool SupportSyncProperties(PropertiesItemData props)
        {
            if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_Keeper) return true;
            return false;
        }

        public void SyncFolder(IWin32Window parentWin, Guid id, PropertiesItemData props, bool showMessage = true)
        {
            if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_Keeper)
            {
                KeeperSyncProperties localProps = (KeeperSyncProperties)SerializerFunctions.GetObjectFromXmlString(typeof(KeeperSyncProperties), props.XmlData);
                KeeperSync keeperSync = new KeeperSync();
                // The returned task is not waited on, so SyncFolder returns while the sync may
                // still be running.
                keeperSync.SyncKeeper(parentWin, id, localProps, showMessage);
            }
        }

        // return < 0 Fehler (siehe ResultCodes), 1 Success
        public int SyncSilent(string type, Guid id, Dictionary<string, string> commands, List<Guid> excludeIds)
        {
            // type := "Keeper"
            // id kann beim Import leer sein, dann werden alle Ordner mit Keeper Sync-Properties synchronisiert
            if (type == "Keeper" && id.Equals(Guid.Empty))
            {
                // hole alle properties mit vorhandenen keeperRoles
                List<PropertiesItemData> accounts = CloudAdminCommon.Access.DataAccessor.PropertiesGetAllByType(NodeRolePropertyIds.Sync_CredFolder_Keeper);
                if (accounts != null)
                {
                    // With an empty id, every folder carrying Keeper sync properties is synced in
                    // turn, skipping excludeIds. The recursive call passes the folder's own id, so
                    // it takes the single-folder path below.
                    foreach (IPropertiesItemData account in accounts)
                    {
                        if (excludeIds != null && excludeIds.Contains(account.ItemId)) continue;
                        SyncSilent(type, account.ItemId, commands, null);
                    }
                }
                // Complete is returned once the loop ends, whatever each folder's sync returned.
                return (int)SyncSilentResult.Complete;
            }

            IBaseItem baseItem = DataAccessor.BaseItemGet(id);
            List<object> props = DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderCredentials);

            if (type == "Keeper")
            {
                KeeperSyncProperties syncProperties =
                    (KeeperSyncProperties)PropertiesHelper.GetPropertyObjectFromList(props,
                        typeof(KeeperSyncProperties));
                // A null item or a null result from GetPropertyObjectFromList yields
                // NoSyncProperties.
                if (baseItem == null || syncProperties == null) return (int)SyncSilentResult.NoSyncProperties;

                KeeperSync keeperSync = new KeeperSync();
                // Result blocks this thread until the sync finishes; with a null owner, SyncKeeper
                // reports any read error with no parent window.
                bool result = keeperSync.SyncKeeper(null, baseItem.ItemId, syncProperties).Result;
                return result ? (int)SyncSilentResult.Complete : (int)SyncSilentResult.Failed;
            }

            // Unknown covers any type other than "Keeper".
            return (int)SyncSilentResult.Unknown;
        }

        // Für das Resolve der CredExternArt muss diese PlugIn Methode hier vorhanden sein
        public string GetCredentials(string externalSystem, IBaseItem baseItem, ref CredentialsProperties credProps,
            ref string errorMessage)
        {
            // externalSystem := "Keeper"
            // durchlaufe nach oben, wenn es im aktuellen Verzeichnis keine Keeper Sync-Properties gibt

            if (externalSystem == "Keeper")
            {
                KeeperSync syncHelper = new KeeperSync();

                // The item's ExternalId is used as the uid of the record to fetch.
                string ident = baseItem.ExternalId; // z.B: YjnDcK5TbUyUuLwmBY3o9w

                KeeperSyncProperties syncProps = null;
                // The walk starts at the parent, not at the item itself, and stops at a missing
                // item or a connection root. The first ancestor with existing Keeper sync
                // properties ends the method inside the loop, so the while condition only ends
                // through break.
                while (syncProps == null)
                {
                    baseItem = DataAccessor.BaseItemGet(baseItem.ParentItemId);
                    if (baseItem == null) break;
                    if (ConnectionManager.RootItems.Contains(baseItem.ItemId)) break;
                    List<object> props = DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderCredentials);

                    syncProps = (KeeperSyncProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(props, typeof(KeeperSyncProperties));
                    if (syncProps == null) continue;

                    // The fetch runs on a pool thread and is waited for synchronously because this
                    // method must return a string. Inside Task.Run there is no UI synchronization
                    // context, so the awaits do not need the blocked calling thread to resume.
                    Task<CredReturn> t = Task.Run(async () =>
                    {
                        return await syncHelper.GetCredentialsFromKeeper(syncProps, ident);
                    });
                    t.Wait();

                    CredReturn ret = t.Result;
                    // credProps and errorMessage are replaced only when a folder with sync
                    // properties is found; otherwise the caller's values stay as passed.
                    credProps = ret.CredProps;
                    errorMessage = ret.ErrorMessage;
                    // Returns from the first ancestor holding Keeper sync properties; "!" means
                    // found, "?" not found.
                    return ret.Result;
                }
                // Keeper Sync-Properties wurden nicht gefunden
                return "?";
            }

            // An empty string marks an external system this plugin does not handle, distinct from
            // "?" for Keeper credentials not found.
            return string.Empty;
        }
    }
}
