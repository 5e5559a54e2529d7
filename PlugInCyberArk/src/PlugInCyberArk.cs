/*
 * Registers the plugin with the host: four node roles and the property pages that hang on them
 * (environment and access settings, synced credential folders, PSM connection folders, and PSM and
 * SIA connections), each page tying a control's full type name to a data object. Credential folder
 * sync runs through CyberArkSync, both from the UI and silently from the command line. Before a
 * connection opens, ConnectPropertiesOverride lets stored PSM or SIA properties replace the
 * connection parameters, logging on to the vault first when no token is cached. Two menu items
 * show quick connect panels that are created on first use, and two XML methods read and patch
 * stored PSM connection properties.
 */
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars.Docking;
using PlugInCyberArk.Controls;
using PlugInCyberArk.DataObjects;
using PlugInCyberArk.Helper;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PlugInCyberArk
{
    /// <summary>
    /// Main plugin class: CyberArk credential folders synced from the vault (PVWA), PSM and SIA
    /// connections whose properties are read from CyberArk when they connect, and the environment
    /// settings of the vault.
    /// </summary>
    public class PlugInCyberArk : IPlugIn, IPlugInNodeRoles, IPlugInNodeRoleProperties, IPlugInSync, CloudAdminCommon.Interfaces.IPlugInConnectPropertiesOverride, IPlugInAdministrationMenuItems, IPlugInPropertiesExchangeXmlObject
    {
        /// <summary>
        /// Fixed ids passed to AddOrActivateDockPanel, one for each quick connect panel; they must
        /// stay distinct and the same from call to call.
        /// </summary>
        private static readonly Guid GUID_PAM_QUICKCONNECT_WINDOW = new Guid("5D0C7E2A-93B4-4F1E-8C61-2B7A4E9D1F30");
        private static readonly Guid GUID_SIA_QUICKCONNECT_WINDOW = new Guid("A4E81F63-1C2D-4B7A-9E05-6F3D8C2B7A14");

        /// <summary>
        /// Created on the first menu click and reused afterwards, so one control instance backs its
        /// panel for as long as this plugin object lives.
        /// </summary>
        private PAMQuickConnectControl m_PAMQuickConnectControl;
        private SIAQuickConnectControl m_SIAQuickConnectControl;

        #region IPlugIn

        public string PlugInName { get { return Properties.Resources.PlugIn_Name; } }

        public PlugInTypes PlugInType { get { return PlugInTypes.PasswordManager; } }

        public bool PlugInDisableAllowed { get { return true; } }

        public SvgImage PlugInImage { get { return Properties.Resources.CyberarkSvg; } }

        #endregion IPlugIn

        #region IPlugInNodeRoleProperties

        /// <summary>
        /// Each entry binds a page, by RolePropertiesId, to a node role, to the node types it
        /// appears on, to a control named by its full type name and to a fresh data object as
        /// template. The control string must match the class's namespace and name exactly: for
        /// example, CyberArkAccessSettingsControl is declared in PlugInCyberArk.Controls, so
        /// renaming either side without the other breaks the link. The settings pages use
        /// ShowAlways, the folder and connection pages are hidden on the root node, and the two
        /// connection pages set AllowConnectionPropertiesOverride, which pairs with
        /// ConnectPropertiesOverride below.
        /// </summary>
        public List<INodeRoleProperties> GetPlugInNodeRoleProperties()
        {
            List<INodeRoleProperties> list = new List<INodeRoleProperties>();

            // Vault address, logon method and connection components of the environment.
            list.Add(new NodeRoleProperties()
            {
                NodeTypeId = NodeTypeIds.Settings,
                RolePropertiesId = NodeRolePropertyIds.CyberarkSettings_Environment,
                PropertyControlFullname = "PlugInCyberArk.Controls.CyberArkEnvSettingsControl",
                AllowedUsageType = PropertiesAllowedUsageTypes.Nothing,
                Text = Properties.Resources.NodeRoleProperty_CyberArkEnv,
                PropertyDataObject = new CyberArkEnvSettings(),
                NodeRoleId = NodeRoleIds.CyberarkSettings,
                ShowAlways = true
            });

            // The credential that logs on to the vault, the accounts filter and the accounts cache.
            list.Add(new NodeRoleProperties()
            {
                NodeTypeId = NodeTypeIds.Settings,
                RolePropertiesId = NodeRolePropertyIds.CyberarkSettings_Access,
                PropertyControlFullname = "PlugInCyberArk.Controls.CyberArkAccessSettingsControl",
                AllowedUsageType = PropertiesAllowedUsageTypes.Nothing,
                Text = Properties.Resources.NodeRoleProperty_CyberArkAccess,
                PropertyDataObject = new CyberArkAccessSettings(),
                NodeRoleId = NodeRoleIds.CyberarkSettings,
                ShowAlways = true
            });

            // The credential folder synced from the vault's accounts.
            list.Add(new NodeRoleProperties()
            {
                NodeTypeIdList = new List<Guid> { NodeTypeIds.FolderCredentials },
                RolePropertiesId = NodeRolePropertyIds.Sync_CredFolder_CyberArk,
                PropertyControlFullname = "PlugInCyberArk.Controls.CredFolderSyncControl",
                AllowedUsageType = PropertiesAllowedUsageTypes.CredFolder,
                Text = Properties.Resources.NodeRoleProperty_CyberArk_General,
                PropertyDataObject = new CyberArkCredSyncProperties(),
                NodeRoleId = NodeRoleIds.CredFolder_Cyberark,
                DoNotShowOnRootNode = true
            });

            // The PSM connection: account and connection component.
            list.Add(new NodeRoleProperties()
            {
                NodeTypeIdList = new List<Guid> { NodeTypeIds.Connection },
                RolePropertiesId = NodeRolePropertyIds.Connection_Cyberark_PAM,
                PropertyControlFullname = "PlugInCyberArk.Controls.CyberArkConnectionControl",
                AllowedUsageType = PropertiesAllowedUsageTypes.Connection,
                Text = Properties.Resources.NodeRole_CyberArk_PAM,
                PropertyDataObject = new CyberArkConnectionProperties(),
                NodeRoleId = NodeRoleIds.Sync_Cyberark_PAM,
                DoNotShowOnRootNode = true,
                AllowConnectionPropertiesOverride = true
            });

            // The folder of PSM connections: the vault credential and the SSH key of its SSH connections.
            list.Add(new NodeRoleProperties()
            {
                NodeTypeId = NodeTypeIds.FolderConnections,
                RolePropertiesId = NodeRolePropertyIds.Sync_ConnectionFolder_CyberArk,
                PropertyControlFullname = "PlugInCyberArk.Controls.ConnFolderControl",
                AllowedUsageType = PropertiesAllowedUsageTypes.SingleOnNode,
                Text = Properties.Resources.NodeRole_CyberArk_PAM,
                PropertyDataObject = new CyberArkConnFolderProperties(),
                NodeRoleId = NodeRoleIds.Sync_Cyberark_PAM,
                DoNotShowOnRootNode = true
            });

            // The SIA connection: target user, domain and network.
            list.Add(new NodeRoleProperties()
            {
                NodeTypeIdList = new List<Guid> { NodeTypeIds.Connection },
                RolePropertiesId = NodeRolePropertyIds.Connection_Cyberark_SIA,
                PropertyControlFullname = "PlugInCyberArk.Controls.CyberArkSIAConnectionControl",
                AllowedUsageType = PropertiesAllowedUsageTypes.Connection,
                Text = Properties.Resources.NodeRole_CyberArk_SIA,
                PropertyDataObject = new CyberArkSIAConnectionProperties(),
                NodeRoleId = NodeRoleIds.Sync_Cyberark_SIA,
                DoNotShowOnRootNode = true,
                AllowConnectionPropertiesOverride = true
            });

            return list;
        }

        #endregion IPlugInNodeRoleProperties

        #region IPlugInNodeRoles

        /// <summary>
        /// The ids here must match the NodeRoleId values of the pages above: both settings pages
        /// share CyberarkSettings, and the PSM connection and its folder both use
        /// Sync_Cyberark_PAM.
        /// </summary>
        public List<INodeRole> GetPlugInNodeRoles()
        {
            return new List<INodeRole>
            {
                new NodeRole() { NodeRoleId = NodeRoleIds.CredFolder_Cyberark, NodeRoleGroupId = NodeRoleGroupIds.CredFolder_PasswordSource, Text = Properties.Resources.NodeRole_CyberArk },
                new NodeRole() { NodeRoleId = NodeRoleIds.Sync_Cyberark_PAM, NodeRoleGroupId = NodeRoleGroupIds.RemoteAccess, Text = Properties.Resources.NodeRole_CyberArk_PAM },
                new NodeRole() { NodeRoleId = NodeRoleIds.Sync_Cyberark_SIA, NodeRoleGroupId = NodeRoleGroupIds.RemoteAccess, Text = Properties.Resources.NodeRole_CyberArk_SIA },
                new NodeRole() { NodeRoleId = NodeRoleIds.CyberarkSettings, NodeRoleGroupId = NodeRoleGroupIds.CyberarkSettings, Text = Properties.Resources.NodeRole_CyberArk }
            };
        }

        #endregion IPlugInNodeRoles

        #region IPlugInSync

        /// <summary>
        /// Only the exact, case-sensitive string "CyberArk" matches; SyncSilent checks the same
        /// literal.
        /// </summary>
        public bool SupportSyncType(string type)
        {
            return type == "CyberArk";
        }

        /// <summary>
        /// Only the credential folder page can be synced; the connection folder page cannot.
        /// </summary>
        public bool SupportSyncProperties(PropertiesItemData props)
        {
            return props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_CyberArk;
        }

        /// <summary>
        /// The stored XML is deserialized and its CredentialsId is given to CyberArkSync; any other
        /// page id does nothing.
        /// </summary>
        public void SyncFolder(IWin32Window parentWin, Guid id, PropertiesItemData props, bool showMessage = true)
        {
            if (props.PropertiesId == NodeRolePropertyIds.Sync_CredFolder_CyberArk)
            {
                CyberArkCredSyncProperties syncProps = (CyberArkCredSyncProperties)SerializerFunctions.GetObjectFromXmlString(typeof(CyberArkCredSyncProperties), props.XmlData);
                new CyberArkSync(parentWin, syncProps.CredentialsId).SyncCyberArkCreds(id, syncProps);
            }
        }

        /// <summary>
        /// Command line sync: one credential folder, or every CyberArk folder not in excludeIds for an empty id;
        /// -71 for a folder without sync settings, -100 for a failed sync.
        /// </summary>
        public int SyncSilent(string type, Guid id, Dictionary<string, string> commands, List<Guid> excludeIds)
        {
            // Any other type is answered with Unknown before any data is looked up.
            if (type != "CyberArk")
                return (int)SyncSilentResult.Unknown;

            // An empty id means all folders. Each folder that carries the sync page is synced by a
            // recursive call with its own id and no exclude list, and the batch returns Complete
            // without collecting the per-folder results. For example, folders A, B and C with
            // excludeIds {B} sync A and C.
            if (id.Equals(Guid.Empty))
            {
                // A null list means no folder has the page, and the loop is skipped.
                List<PropertiesItemData> allFolderProps = DataAccessor.PropertiesGetAllByType(NodeRolePropertyIds.Sync_CredFolder_CyberArk);
                if (allFolderProps != null)
                    foreach (PropertiesItemData prop in allFolderProps)
                        if (excludeIds == null || !excludeIds.Contains(prop.ItemId))
                            SyncSilent(type, prop.ItemId, commands, null);
                return (int)SyncSilentResult.Complete;
            }

            IBaseItem node = DataAccessor.BaseItemGet(id);
            CyberArkCredSyncProperties syncProps = SerializerFunctions.GetObjectFromXmlString(typeof(CyberArkCredSyncProperties), DataAccessor.PropertiesGet(node, NodeTypeIds.FolderCredentials, NodeRolePropertyIds.Sync_CredFolder_CyberArk)) as CyberArkCredSyncProperties;
            // A node with no stored sync page ends here with NoSyncProperties.
            if (syncProps == null)
                return (int)SyncSilentResult.NoSyncProperties;
            // No parent window is passed on this command line path; the bool from
            // SyncCyberArkCreds becomes Complete or Failed.
            return new CyberArkSync(null, syncProps.CredentialsId).SyncCyberArkCreds(node.ItemId, syncProps) ? (int)SyncSilentResult.Complete : (int)SyncSilentResult.Failed;
        }

        #endregion IPlugInSync

        #region IPlugInConnectPropertiesOverride

        /// <summary>
        /// A PSM connection takes the RDP file or SSH values CyberArk gives for its account, an SIA
        /// connection the gateway and token of the tenant.
        /// </summary>
        public bool ConnectPropertiesOverride(ConnectionParameter connParams, ref bool pluginUsed)
        {
            // The PSM page is checked first: the SIA page is only considered when the PSM page is
            // absent or has an empty AccountId.
            CyberArkConnectionProperties pamProps = (CyberArkConnectionProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(connParams.Properties, typeof(CyberArkConnectionProperties));
            if (pamProps != null && !string.IsNullOrEmpty(pamProps.AccountId))
            {
                // From here on pluginUsed stays true whether or not the override succeeds; only
                // the path at the end with no page sets it to false.
                pluginUsed = true;
                // The main window is passed through a null-conditional access, so it is null when
                // DesktopInterface is null.
                CyberArkSync cyberArk = new CyberArkSync(CloudAdminAPI.Access.DesktopAccessor.DesktopInterface?.MainWindow);
                // as for SIA: a session is opened first where none is cached
                if (string.IsNullOrEmpty(CyberArkCacheAccessor.Token))
                    cyberArk.LogonCyberArk();
                // The token is checked again after the logon attempt: if it is still empty, the
                // method returns false without changing connParams.
                if (string.IsNullOrEmpty(CyberArkCacheAccessor.Token))
                    return false;
                // connParams is passed by ref, so GetConnectionProperties can replace it as well
                // as change it.
                return cyberArk.GetConnectionProperties(pamProps, ref connParams);
            }

            CyberArkSIAConnectionProperties siaProps = (CyberArkSIAConnectionProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(connParams.Properties, typeof(CyberArkSIAConnectionProperties));
            if (siaProps != null)
            {
                pluginUsed = true;
                // An SIA page needs no AccountId; its presence alone selects this path.
                return new CyberArkSIAHelper().GetConnectionProperties(siaProps, ref connParams);
            }

            // Neither page exists, so connParams is left unchanged.
            pluginUsed = false;
            return false;
        }

        #endregion IPlugInConnectPropertiesOverride

        #region IPlugInAdministrationMenuItems

        /// <summary>
        /// The PAM and SIA quick connect panels, floating where they were last closed.
        /// </summary>
        public List<AdministrationMenuItem> GetAdministrationMenuItems()
        {
            // Each click reuses the control held in its field, or creates it on first use, and
            // shows it with the window placement saved in the profile for that panel.
            return new List<AdministrationMenuItem>
            {
                new AdministrationMenuItem
                {
                    MenuText = Properties.Resources.Cyberark_PAM_QuickConnect,
                    Image = Properties.Resources.CyberarkSvg,
                    ItemClicked = (sender, e) => ShowQuickConnect(GUID_PAM_QUICKCONNECT_WINDOW, m_PAMQuickConnectControl ?? (m_PAMQuickConnectControl = new PAMQuickConnectControl()), ProfileAccessor.Profile.CyberarkQuickConnectWindow)
                },
                new AdministrationMenuItem
                {
                    MenuText = Properties.Resources.Cyberark_SIA_QuickConnect,
                    Image = Properties.Resources.CyberarkSvg,
                    ItemClicked = (sender, e) => ShowQuickConnect(GUID_SIA_QUICKCONNECT_WINDOW, m_SIAQuickConnectControl ?? (m_SIAQuickConnectControl = new SIAQuickConnectControl()), ProfileAccessor.Profile.CyberarkSIAQuickConnectWindow)
                }
            };
        }

        private static void ShowQuickConnect(Guid id, Control control, DockPanelProperties window)
        {
            // The panel is asked for as floating at 400 by 300 and titled with the control's Text;
            // the saved screen and size from the profile are then applied to the returned panel.
            DockPanel panel = CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.AddOrActivateDockPanel(id, control, control.Text, Properties.Resources.CyberarkSvg, DockingStyle.Float, new Size(400, 300));
            WindowsFormPropertiesHelper.SetDockPanelScreenAndSize(panel, window);
        }

        #endregion IPlugInAdministrationMenuItems

        #region IPlugInPropertiesExchangeXmlObject

        /// <summary>
        /// The PSM connection properties (Get-RDPropertiesConnectionCyberark); null for other
        /// pages or where none are stored.
        /// </summary>
        public object GetPropertiesObjectFromXmlString(Guid nodeRolePropertiesId, string xml)
        {
            // Only the PSM connection page has an exchange object; every other page id gets null.
            if (nodeRolePropertiesId != NodeRolePropertyIds.Connection_Cyberark_PAM)
                return null;
            return SerializerFunctions.GetObjectFromXmlString(typeof(CyberArkConnectionProperties), xml);
        }

        /// <summary>
        /// The PSM connection properties with the given ones (by property name) changed
        /// (Set-RDPropertiesConnectionCyberark); null for other pages.
        /// </summary>
        public string GetPropertiesXmlOverride(Guid nodeRolePropertiesId, string xml, Dictionary<string, string> properties)
        {
            if (nodeRolePropertiesId != NodeRolePropertyIds.Connection_Cyberark_PAM)
                return null;
            // A null result from the XML starts from default properties.
            CyberArkConnectionProperties props = (CyberArkConnectionProperties)SerializerFunctions.GetObjectFromXmlString(typeof(CyberArkConnectionProperties), xml) ?? new CyberArkConnectionProperties();
            // Each key is looked up by reflection as a public property of
            // CyberArkConnectionProperties and set to the string value, so the property must take
            // a string; a null value becomes an empty string, so {"AccountId": null} stores
            // AccountId as "".
            foreach (KeyValuePair<string, string> property in properties)
                typeof(CyberArkConnectionProperties).GetProperty(property.Key).SetValue(props, property.Value ?? string.Empty);
            // The whole object is serialized again, so properties not named in the dictionary keep
            // their stored values.
            return SerializerFunctions.GetXmlStringForObject(typeof(CyberArkConnectionProperties), props);
        }

        #endregion IPlugInPropertiesExchangeXmlObject
    }
}
