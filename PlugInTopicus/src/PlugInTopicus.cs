/*
 * Adds the Topicus password source to the host as a plug-in. It registers a credential-folder node
 * role with its image and three property pages: folder sync settings, global Topicus settings, and
 * per-credential properties. Folders that carry Topicus sync properties get a context menu item
 * that fetches a rotating password and saves it into credentials. The host runs folder syncs
 * through SyncSilent and SyncFolder, and resolves external credentials through GetCredentials by
 * walking up to the nearest folder with Topicus sync properties. Once all plug-ins are loaded, a
 * timer driven by the stored sync interval repeats the rotating-password fetch with one shared
 * TopicusSync instance.
 */
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using PlugInTopicus.Access;
using PlugInTopicus.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PlugInTopicus
{
    public class PlugInTopicus : IPlugIn, IPlugInNodeRoles, IPlugInNodeRoleProperties, IPlugInExtensionMenus, IPlugInImages, IPlugInSync, CloudAdminCommon.Interfaces.IPlugInResolveCredExternal, IPlugInExit, IPlugInLoadAllComplete
    {
        #region members

        /// <summary>
        /// Built once in the constructor; the same list instance is handed out for every matching
        /// folder.
        /// </summary>
        private List<DXMenuItem> m_CredFolderMenus;
        private DXMenuItem buttonItemRotatingPwd;
        /// <summary>
        /// Created only in PlugInsLoadComplete when a sync interval is set; otherwise it stays
        /// null.
        /// </summary>
        private System.Timers.Timer m_Timer;
        /// <summary>
        /// Created lazily on the first auto-sync run and reused by every later timer tick, so
        /// authentication happens only once.
        /// </summary>
        private Helper.TopicusSync m_AutoSync;
        #endregion 


        #region properties
        public string PlugInName { get { return Properties.Resources.PlugIn_Name; } }

        public CloudAdminAPI.BaseIds.PlugInTypes PlugInType { get { return PlugInTypes.PasswordManager; } }

        public bool PlugInDisableAllowed { get { return true; } }

        public DevExpress.Utils.Svg.SvgImage PlugInImage { get { return Properties.Resources.TopicusSvg; } }
        #endregion 

        #region constructor
        // per default constructor
        public PlugInTopicus()
        {
            CreateMenuLists();
        }

        private void CreateMenuLists()
        {
            m_CredFolderMenus = new List<DXMenuItem>();
            buttonItemRotatingPwd = new DXMenuItem(Properties.Resources.MenuItem_GetRotatingPwd){BeginGroup = true, Enabled = true};

            buttonItemRotatingPwd.Click += buttonItemGetRotatingPwd_Click;
            m_CredFolderMenus.Add(buttonItemRotatingPwd);
        }

        #endregion 


        #region IPlugInNodeRoleProperties implementation
        public List<INodeRoleProperties> GetPlugInNodeRoleProperties()
        {
            // Each control name is built from the executing assembly name, e.g.
            // "<AssemblyName>.Controls.FolderSyncTopicusControl", so the host resolves the
            // controls inside this plug-in.
            List<INodeRoleProperties> result = [];



            // Topicus folder properties in the credentials folder properties            
            NodeRoleProperties roleProp = new NodeRoleProperties()
            {
                NodeTypeIdList = [NodeTypeIds.FolderCredentials],
                RolePropertiesId = NodeRolePropertyIds.Sync_CredFolder_Topicus,
                Text = Properties.Resources.NodeRoleProperty_Topicus_General,
                NodeRoleId = NodeRoleIds.CredFolder_Topicus,
                PropertyControlFullname = $"{System.Reflection.Assembly.GetExecutingAssembly().GetName().Name}.Controls.FolderSyncTopicusControl",
                PropertyDataObject = new DataObjects.TopicusSyncProperties(),
                AllowedUsageType = PropertiesAllowedUsageTypes.ExternalSync,
                DoNotShowOnRootNode = true,
                CreateAlwaysProperties = true,
                HelpTopicId = 7491
            };
            // The folder sync page applies only to credential folders, is hidden on the root node,
            // and its properties are always created.
            result.Add(roleProp);

            // properties for general Topicus settings            
            roleProp = new NodeRoleProperties()
            {
                NodeTypeId = NodeTypeIds.Settings,
                RolePropertiesId = NodeRolePropertyIds.EnvironmentSettings_Topicus,
                PropertyControlFullname = $"{System.Reflection.Assembly.GetExecutingAssembly().GetName().Name}.Controls.TopicusSettingsControl",
                AllowedUsageType = PropertiesAllowedUsageTypes.Undefined,
                Text = Properties.Resources.NodeRole_Topicus,
                PropertyDataObject = new DataObjects.TopicusSettings(),
                NodeRoleId = NodeRoleIds.EnvironmentSettings,
                ShowAlways = true,
                HelpTopicId = 7491
            };
            // Bound to the same property id that TopicusConfigDataAccessor reads and writes, so
            // edits made on this page become the plug-in's global settings.
            result.Add(roleProp);

            // Credentials properties for a credential entry
            roleProp = new NodeRoleProperties()
            {
                NodeTypeId = NodeTypeIds.Credential,
                RolePropertiesId = NodeRolePropertyIds.TopicusCredentialProperties,
                PropertyControlFullname = $"{System.Reflection.Assembly.GetExecutingAssembly().GetName().Name}.Controls.TopicusCredentialControl",
                AllowedUsageType = PropertiesAllowedUsageTypes.Credential | PropertiesAllowedUsageTypes.ExternalCredential,
                Text = Properties.Resources.NodeRoleProperty_Topicus_General,
                PropertyDataObject = new DataObjects.TopicusCredentialProperties(),
                NodeRoleId = NodeRoleIds.CredFolder_Topicus,
                HelpTopicId = 8901
            };
            // Shares the CredFolder_Topicus role with the folder page, and may be used for both
            // normal and external credentials.
            result.Add(roleProp);
            
            return result;
        }
        #endregion 

        #region IPlugInNodeRoles implementation
        public List<CloudAdminAPI.Interfaces.INodeRole> GetPlugInNodeRoles()
        {
            List<INodeRole> result = [];

            NodeRole role = new NodeRole()
            {
                NodeRoleId = NodeRoleIds.CredFolder_Topicus,
                NodeRoleGroupId = NodeRoleGroupIds.CredFolder_PasswordSource,
                Text = Properties.Resources.NodeRole_Topicus,  
                ImageId = ImageIds.Topicus,
            };
            // A single role, placed in the password-source group and shown with the image
            // registered in GetPlugInImages.
            result.Add(role);

            return result;
        }
        #endregion 

        #region IPlugInImages implementation
        public List<IBaseImage> GetPlugInImages()
        {
            List<IBaseImage> result = [];

            var image = new BaseImage()
            {
                SvgImage = Properties.Resources.TopicusSvg,
                ImageId = ImageIds.Topicus,
                Name = Properties.Resources.NodeRole_Topicus
            };
            result.Add(image);
            return result;
        }
        #endregion 

        #region IPlugInExtensionMenus implementation
        /// <summary>
        /// Returns the rotating-password menu only for a credential folder whose Topicus sync
        /// property XML is non-empty; a null item or any other node gets null. The details argument
        /// is not used.
        /// </summary>
        public List<DXMenuItem> GetPlugInNodeTypeExtensionMenus(IBaseItem item, IBaseItem favItem, ref object details)
        {
            if (item == null)
            {
                return null;
            }

            if (item.NodeTypeId == NodeTypeIds.FolderCredentials &&
               !String.IsNullOrEmpty(DataAccessor.PropertiesGet(item, NodeTypeIds.FolderCredentials, NodeRolePropertyIds.Sync_CredFolder_Topicus)))
            {
                return m_CredFolderMenus;
            }
            return null;
        }

        /// <summary>
        /// Event handler for the rotating password menu item. This event handler gets a new rotating
        /// password and saves it in the credentials.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItemGetRotatingPwd_Click(object sender, EventArgs e)
        {
            // Only the first selected id is used later, for the change log entry.
            List<Guid> idList = ContextMenuHelper.GetSelectedIdsFromSender(sender!);

            // A new sync helper is created on each click, with the main window as the parent for
            // dialogs.
            Helper.TopicusSync sync = new Helper.TopicusSync(CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.MainWindow);
            var newpwd = sync.GetRotatingPwd();
            // An empty or null password means nothing is saved and no message or log entry is
            // produced.
            if (!string.IsNullOrEmpty(newpwd))
            {
                sync.SaveRotatingPwdinCreds(newpwd);

                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.MainWindow, CloudAdminAPI.Access.MessageTypes.Information, Properties.Resources.Sync_Finished, Properties.Resources.Sync_Successful);

                if (idList.Count > 0)
                {
                    // The success entry is logged on the first selected item only; with no
                    // selection, no log entry is written.
                    DataAccessor.AddChangeLogItem(DataAccessor.BaseItemGet(idList[0]), "SyncSuccessful", null);
                
                }

            }
        }

        #endregion 


        #region IPlugInExternalSync implementation
        /// <summary>
        /// is this sync handler supporting this sync type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool SupportSyncType(string type)
        {
            // The comparison is exact and case-sensitive, so "topicus" is not supported.
            if (type == "Topicus")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// is this sync handler supporting the properties
        /// </summary>
        /// <param name="props"></param>
        /// <returns></returns>
        public bool SupportSyncProperties(PropertiesItemData props)
        {
            if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_Topicus)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// perform a synchronisation operation (silent)
        /// </summary>
        /// <param name="type">sync type</param>
        /// <param name="id">folder id</param>
        /// <param name="commands"></param>
        /// <param name="excludeIds"></param>
        public int SyncSilent(string type, Guid id, Dictionary<string, string> commands, List<Guid> excludeIds)
        {
            // An empty folder id with the Topicus type means sync every folder that has Topicus
            // sync properties, less the excluded ids. Each recursive call passes a real item id, so
            // it cannot loop back here. Results of the single syncs are ignored and 1 is always returned.
            if (type == "Topicus" && id.Equals(Guid.Empty))
            {
                // sync all folders
                var itemProps = DataAccessor.PropertiesGetAllByType(NodeRolePropertyIds.Sync_CredFolder_Topicus);
                // A null list of folders still counts as a complete sync.
                if (itemProps != null)
                {
                    foreach (var item in itemProps)
                    {
                        // Exclusions are checked only at this top level; the per-folder calls get
                        // null because the single-folder path does not use them.
                        if (excludeIds == null || !excludeIds.Contains(item.ItemId))
                            SyncSilent(type, item.ItemId, commands, null);
                    }
                }
                return (int)SyncSilentResult.Complete;
            }

            // The folder and its properties are read before the type check, so this also happens
            // for types other than Topicus.
            var credFolder = DataAccessor.BaseItemGet(id);
            var props = DataAccessor.PropertiesItemGet(credFolder, NodeTypeIds.FolderCredentials);
            if (type == "Topicus")
            {
                // get sync properties from list
                var syncProps = (DataObjects.TopicusSyncProperties)PropertiesHelper.GetPropertyObjectFromList(props, typeof(DataObjects.TopicusSyncProperties));
                // A missing folder or a folder without Topicus sync properties is reported as
                // NoSyncProperties rather than as Failed.
                if (credFolder == null || syncProps == null)
                {
                    return (int)SyncSilentResult.NoSyncProperties;
                }

                // No parent window is given here, unlike the interactive paths, which pass one for
                // dialogs.
                Helper.TopicusSync sync = new Helper.TopicusSync(null);
                if (sync.SyncTopicus(credFolder.ItemId, syncProps, true))
                {
                    return (int)SyncSilentResult.Complete;
                }
                else
                {
                    return (int)SyncSilentResult.Failed;
                }
            }

            // Reached only for types other than "Topicus", because that type returns in every
            // branch above.
            return (int)SyncSilentResult.Unknown;
        }

        /// <summary>
        /// syncronise a folder interactive
        /// </summary>
        /// <param name="parentWin">parent window for dialogs</param>
        /// <param name="id">folder id</param>
        /// <param name="props">sync properties</param>
        public void SyncFolder(IWin32Window parentWin, Guid id, PropertiesItemData props, bool showMessage = true)
        {
            // Any other properties id is ignored without a result or message.
            if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_Topicus)
            {
                Helper.TopicusSync sync = new Helper.TopicusSync(parentWin);
                // The sync properties come straight from the XML of the given properties item, not
                // from the stored folder.
                var syncProps = (DataObjects.TopicusSyncProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(DataObjects.TopicusSyncProperties), props.XmlData);

                // The sync result is not returned; the only outcome the caller sees is what the
                // helper shows when showMessage is set.
                sync.SyncTopicus(id, syncProps, showMessage);
            }
        }
        #endregion 

        #region IPlugInResolveCredExternal

        /// <summary>
        /// Returns "?" when no ancestor folder holds Topicus sync properties, and an empty string
        /// for any external system other than "Topicus".
        /// </summary>
        public string GetCredentials(string externalSystem, IBaseItem baseItem, ref CredentialsProperties credProps, ref string errorMessage)
        {
            if (externalSystem == "Topicus")
            {
                // the id of the item must be stored in the external id
                // so we take here the external id
                var id = baseItem.ExternalId;

                // we must find the properties of the credential folder
                Helper.TopicusSync sync = new Helper.TopicusSync(CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.MainWindow);

                DataObjects.TopicusSyncProperties syncProperties = null;

                // The walk starts at the parent, so the credential item's own properties are never
                // checked. For example, credential to folder A with no properties to folder B with
                // properties means B's properties are used.
                while (syncProperties == null)
                {
                    baseItem = DataAccessor.BaseItemGet(baseItem.ParentItemId);
                    // Stops at a missing parent or at a connection root item, so root items are
                    // never searched for sync properties.
                    if (baseItem == null || ConnectionManager.RootItems.Contains(baseItem.ItemId))
                    {
                        break;
                    }

                    syncProperties = (DataObjects.TopicusSyncProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderCredentials), typeof(DataObjects.TopicusSyncProperties));

                    if (syncProperties != null)
                    {
                        // we got it, get the credentials from Topicus and return it on success
                        sync.SyncProperties = syncProperties;
                        return sync.GetCredentialsFromTopicus(ref credProps, id, ref errorMessage);
                    }
                }
                // Reached only when the upward walk ended without finding sync properties.
                return "?";
            }
            return string.Empty;
        }

        #endregion
        /// <summary>
        /// Proceed all needed system shutdown tasks at this place
        /// </summary>
        public void Exit()
        {
            // The timer exists only when a sync interval was set at load, hence the null check.
            if (m_Timer != null && m_Timer.Enabled == true)
            {
                m_Timer.Stop();
            }
        }

        /// <summary>
        /// Indicates that all plug-ins have been loaded and the initialization of
        /// the C.A. plug-ins is completed.
        /// This is the place to start jobs that needs the basic C.A. session to be established
        /// e.g. the autosync process
        /// </summary>
        public void PlugInsLoadComplete()
        {
            // The settings are read from the store on each access, so this check and the interval
            // below are two separate reads.
            if (Access.TopicusConfigDataAccessor.TopicusSettings.SyncInterval > 0)
            {
                // Runs one sync right away on the calling thread, before the timer first elapses.
                Timer_Elapsed(null, null);
 
                m_Timer = new System.Timers.Timer();
                // The interval is in minutes, e.g. 15 gives 15 × 1000 × 60 = 900000 ms.
                m_Timer.Interval = Access.TopicusConfigDataAccessor.TopicusSettings.SyncInterval * 1000 * 60;
                m_Timer.Elapsed += Timer_Elapsed;
 
                m_Timer.Enabled = true;
                // Setting Enabled to true already starts the timer; Start does the same and has no
                // further effect here.
                m_Timer.Start();
            }
        }

        // handles the autosync job
        private void Timer_Elapsed(object? sender, System.Timers.ElapsedEventArgs? e)
        {
            // Set up and authenticated only on the first run; later runs go straight to fetching
            // the password.
            if (m_AutoSync == null)
            {
                m_AutoSync = new Helper.TopicusSync(null);
                // if no authentication is needed
                if (Access.TopicusConfigDataAccessor.TopicusSettings.SyncDoNotAuth == true)
                {
                    // we set Authenticated to true
                    m_AutoSync.Authenticated = true;
                }
                
                // authenticate (until now we perform it here)
                m_AutoSync.AuthenticateKeyHub(true);
            }
            // Each run fetches a fresh rotating password and writes it into the credentials using
            // the session authenticated above.
            var newpwd = m_AutoSync.GetRotatingPwd();

            m_AutoSync.SaveRotatingPwdinCreds(newpwd);
        }
    }
}
