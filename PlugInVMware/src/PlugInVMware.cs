/*
 * Adds two virtualization node roles to the host application, VMware ESX and Hyper-V. For each it
 * supplies an image, property pages, sync of connection folders, credential-id remapping and a
 * context submenu for connection nodes. VMware also gets a connection protocol and a console
 * control. The constructor builds both menu trees once, and GetPlugInNodeTypeExtensionMenus hands
 * the same list instances back for every connection node whose ESX or Hyper-V environment can be
 * resolved. The property ids VMware_Folder_Sync and HyperV_Folder_Sync registered in
 * GetPlugInNodeRoleProperties are the keys that CheckReferenceIds, SupportSyncProperties,
 * SyncFolder and SyncSilent switch on, and "VM" and "HV" are the matching sync type strings.
 * ExecuteCheck reports one ESX entry and one Hyper-V entry for the component check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CommonHelper.Helper;
using PlugInVMware.Controls;
using PlugInVMware.DataObjects;
using PlugInVMware.Helper;

namespace PlugInVMware
{
    /// <summary>
    /// <seealso cref="IPlugIn" />
    /// IPlugInNodeRoleProperties
    /// IPlugInNodeRoles
    /// IPlugInImages
    /// IPlugInExtensionMenus
    /// IPlugInCheckReferenceIds
    /// </summary>
    public class PlugInVMware : IPlugIn, IPlugInNodeRoleProperties, IPlugInNodeRoles, IPlugInImages, IPlugInExtensionMenus, IPlugInCheckReferenceIds, IPlugInConnectionControl, IPlugInSync, IPlugInComponentCheck, IPlugInProtocols
    {
        /// <summary>
        /// The menu items must exist before the host asks for extension menus, because
        /// GetPlugInNodeTypeExtensionMenus returns the stored lists rather than building new ones.
        /// </summary>
        public PlugInVMware()
        {
            CreateMenuLists();
        }

        #region IPlugIn

        public string PlugInName
        {
            get { return Properties.Resources.PlugIn_Name; }
        }

        public CloudAdminAPI.BaseIds.PlugInTypes PlugInType
        {
            get { return PlugInTypes.Virtualization; }
        }

        public bool PlugInDisableAllowed
        {
            get { return true; }
        }

        #endregion IPlugIn

        /// <summary>
        /// The VMware image is used as the plug-in image, and the same resource also serves the
        /// VMware node role in GetPlugInImages and the VMware protocol in GetPlugInProtocols.
        /// </summary>
        public SvgImage PlugInImage
        {
            get { return Properties.Resources.VMware; }
        }

        #region ContextMenus

        /// <summary>
        /// Holds exactly one entry, the ESX administration submenu. The same list object is
        /// returned for every ESX connection node.
        /// </summary>
        private List<DXMenuItem> m_EsxConnectionMenus;
        private DXSubMenuItem buttonItemEsxAdministration;
        private DXMenuItem buttonItemEsxConsole;
        private DXMenuItem buttonItemEsxShutdown;
        private DXMenuItem buttonItemEsxReboot;
        private DXMenuItem buttonItemEsxStart;
        private DXMenuItem buttonItemEsxStop;
        private DXMenuItem buttonItemEsxPause;
        private DXMenuItem buttonItemEsxReset;

        /// <summary>
        /// Hyper-V counterpart of m_EsxConnectionMenus, also holding just one submenu and shared
        /// across all Hyper-V connection nodes.
        /// </summary>
        private List<DXMenuItem> m_HyperVConnectionMenus;
        private DXSubMenuItem buttonItemHyperVAdministration;
        private DXMenuItem buttonItemHyperVConsole;
        private DXMenuItem buttonItemHyperVShutdown;
        private DXMenuItem buttonItemHyperVStart;
        private DXMenuItem buttonItemHyperVStop;
        private DXMenuItem buttonItemHyperVPause;
        private DXMenuItem buttonItemHyperVReset;

        /// <summary>
        /// Insertion order is menu order. ESX shows Console, a separator, then Start, Stop, Pause,
        /// Reset, Reboot and Shutdown. Hyper-V shows Console, a separator, then Start, Stop, Pause,
        /// Reset and Shutdown; it has no reboot entry. Every handler reads its target node ids from
        /// the clicked item, not from this class, so one set of items can serve any node.
        /// </summary>
        private void CreateMenuLists()
        {
            m_EsxConnectionMenus = new List<DXMenuItem>();
            buttonItemEsxAdministration = new DXSubMenuItem(Properties.Resources.MenuItem_EsxAdministration);
            m_EsxConnectionMenus.Add(buttonItemEsxAdministration);
            buttonItemEsxConsole = new DXMenuItem(Properties.Resources.MenuItem_EsxConsole);
            buttonItemEsxConsole.Click += new EventHandler(startConsole_Click);
            buttonItemEsxConsole.Enabled = false;
            buttonItemEsxConsole.Enabled = true;
            buttonItemEsxAdministration.Items.Add(buttonItemEsxConsole);
            buttonItemEsxStart = new DXMenuItem(Properties.Resources.MenuItem_EsxStart);
            buttonItemEsxStart.Click += new EventHandler(buttonItemEsxStart_Click);
            // BeginGroup puts a separator between the console entry and the power actions that
            // follow.
            buttonItemEsxStart.BeginGroup = true;
            buttonItemEsxAdministration.Items.Add(buttonItemEsxStart);
            buttonItemEsxStop = new DXMenuItem(Properties.Resources.MenuItem_EsxStop);
            buttonItemEsxStop.Click += new EventHandler(buttonItemEsxStop_Click);
            buttonItemEsxAdministration.Items.Add(buttonItemEsxStop);
            buttonItemEsxPause = new DXMenuItem(Properties.Resources.MenuItem_EsxPause);
            buttonItemEsxPause.Click += new EventHandler(buttonItemEsxPause_Click);
            buttonItemEsxAdministration.Items.Add(buttonItemEsxPause);
            buttonItemEsxReset = new DXMenuItem(Properties.Resources.MenuItem_EsxReset);
            buttonItemEsxReset.Click += new EventHandler(buttonItemEsxReset_Click);
            buttonItemEsxAdministration.Items.Add(buttonItemEsxReset);
            buttonItemEsxReboot = new DXMenuItem(Properties.Resources.MenuItem_EsxReboot);
            buttonItemEsxReboot.Click += new EventHandler(buttonItemEsxReboot_Click);
            buttonItemEsxAdministration.Items.Add(buttonItemEsxReboot);
            buttonItemEsxShutdown = new DXMenuItem(Properties.Resources.MenuItem_EsxShutdown);
            buttonItemEsxShutdown.Click += new EventHandler(buttonItemEsxShutdown_Click);
            buttonItemEsxAdministration.Items.Add(buttonItemEsxShutdown);

            // The Hyper-V tree mirrors the ESX one, but its console handler opens an RDP session
            // rather than a VMware-protocol session.
            m_HyperVConnectionMenus = new List<DXMenuItem>();
            buttonItemHyperVAdministration = new DXSubMenuItem(Properties.Resources.MenuItem_HyperVAdministration);
            m_HyperVConnectionMenus.Add(buttonItemHyperVAdministration);
            buttonItemHyperVConsole = new DXMenuItem(Properties.Resources.MenuItem_HyperVConsole);
            buttonItemHyperVConsole.Click += new EventHandler(startHyperVConsole_Click);
            buttonItemHyperVConsole.Enabled = false;
            buttonItemHyperVConsole.Enabled = true;
            buttonItemHyperVAdministration.Items.Add(buttonItemHyperVConsole);
            buttonItemHyperVStart = new DXMenuItem(Properties.Resources.MenuItem_HyperVStart);
            buttonItemHyperVStart.Click += new EventHandler(buttonItemHyperVStart_Click);
            buttonItemHyperVStart.BeginGroup = true;            
            buttonItemHyperVAdministration.Items.Add(buttonItemHyperVStart);
            buttonItemHyperVStop = new DXMenuItem(Properties.Resources.MenuItem_HyperVStop);
            buttonItemHyperVStop.Click += new EventHandler(buttonItemHyperVStop_Click);
            buttonItemHyperVAdministration.Items.Add(buttonItemHyperVStop);
            buttonItemHyperVPause = new DXMenuItem(Properties.Resources.MenuItem_HyperVPause);
            buttonItemHyperVPause.Click += new EventHandler(buttonItemHyperVPause_Click);
            buttonItemHyperVAdministration.Items.Add(buttonItemHyperVPause);
            buttonItemHyperVReset = new DXMenuItem(Properties.Resources.MenuItem_HyperVReset);
            buttonItemHyperVReset.Click += new EventHandler(buttonItemHyperVReset_Click);
            buttonItemHyperVAdministration.Items.Add(buttonItemHyperVReset);
            buttonItemHyperVShutdown = new DXMenuItem(Properties.Resources.MenuItem_HyperVShutdown);
            buttonItemHyperVShutdown.Click += new EventHandler(buttonItemHyperVShutdown_Click);
            buttonItemHyperVAdministration.Items.Add(buttonItemHyperVShutdown);
        }

        #region Esx

        /// <summary>
        /// All six ESX power handlers share one pattern: the ids selected where the menu was opened
        /// go to VMwareActionHelper.EsxStartAction, and only the EsxActionTypes value differs.
        /// </summary>
        private void buttonItemEsxStart_Click(object sender, EventArgs e)
        {
            VMwareActionHelper.EsxStartAction(ContextMenuHelper.GetSelectedIdsFromSender(sender), EsxActionTypes.StartVM);
        }

        private void buttonItemEsxStop_Click(object sender, EventArgs e)
        {
            VMwareActionHelper.EsxStartAction(ContextMenuHelper.GetSelectedIdsFromSender(sender), EsxActionTypes.StopVM);
        }

        private void buttonItemEsxPause_Click(object sender, EventArgs e)
        {
            VMwareActionHelper.EsxStartAction(ContextMenuHelper.GetSelectedIdsFromSender(sender), EsxActionTypes.PauseVM);
        }

        private void buttonItemEsxReset_Click(object sender, EventArgs e)
        {
            VMwareActionHelper.EsxStartAction(ContextMenuHelper.GetSelectedIdsFromSender(sender), EsxActionTypes.ResetVM);
        }

        private void buttonItemEsxReboot_Click(object sender, EventArgs e)
        {
            VMwareActionHelper.EsxStartAction(ContextMenuHelper.GetSelectedIdsFromSender(sender), EsxActionTypes.RebootVM);
        }

        private void buttonItemEsxShutdown_Click(object sender, EventArgs e)
        {
            VMwareActionHelper.EsxStartAction(ContextMenuHelper.GetSelectedIdsFromSender(sender), EsxActionTypes.ShutdownVM);
        }

        /// <summary>
        /// Opens the VMware console for the selected ids. Whether it connects, and how, depends on
        /// the user's HTML-client setting and on the bitness of the running process.
        /// </summary>
        private void startConsole_Click(object sender, EventArgs e)
        {
            bool bUseHtmlClient = VMwareConfigDataAccessor.VMwareSettings.UseHTMLClient;

            // Cases: HTML client on means connect through HTML, whatever the bitness. HTML client
            // off in a 32-bit process means connect with the native client. HTML client off in a
            // 64-bit process means an information message is shown and nothing connects.
            if(bUseHtmlClient == false && Environment.Is64BitProcess)
            {
                MessagesAccessor.Messages.AddMessage(null, CloudAdminAPI.Access.MessageTypes.Information, CloudAdminResources.Resources.NoSupportIn64BitMode_Header, Properties.Resources.VMwareConsole_UseHTML5Client);
                return;
            }

            ConnectionOptions connectionOptions = new ConnectionOptions();
            connectionOptions.SetProtocol = true;
            // The VMware protocol chosen here is the one GetClientControl answers with an
            // EsxConsoleControl.
            connectionOptions.Protocol = ConnectionProtocols.VMware;
            connectionOptions.ConnectUsingHtml = bUseHtmlClient;

            // All selected ids go to the connection manager in a single call, unlike the Hyper-V
            // console, which connects node by node.
            CloudAdminCommon.Access.ConnectionManagerAccessor.ConnectionManager.Connect(ContextMenuHelper.GetSelectedIdsFromSender(sender), connectionOptions);
        }

        #endregion Esx

        #endregion ContextMenus

        /// <summary>
        /// Builds a new list of six descriptors on each call: ESX sync folder, ESX access
        /// credentials, ESX machine, Hyper-V sync folder, Hyper-V machine, and the VMware user
        /// settings page. Each one names its editing control by type-name string and carries an
        /// empty data object of the matching type.
        /// </summary>
        public List<INodeRoleProperties> GetPlugInNodeRoleProperties()
        {
            List<INodeRoleProperties> properties = new List<INodeRoleProperties>();

            // ESX sync folder page: it appears on folder nodes of the VMware role, but not under a
            // parent that already has that role and not on the root node. It is AddOnly.
            // VMware_Folder_Sync is the id that the sync and reference-check methods below test
            // for.
            NodeRoleProperties nodeRoleProperties = new NodeRoleProperties();
            nodeRoleProperties.NodeTypeId = NodeTypeIds.FolderConnections;
            nodeRoleProperties.RolePropertiesId = NodeRolePropertyIds.VMware_Folder_Sync;
            nodeRoleProperties.Text = Properties.Resources.NodeRoleProperties_General_Text;
            nodeRoleProperties.NodeRoleId = NodeRoleIds.Virtualization_VMware;
            nodeRoleProperties.PropertyControlFullname = typeof(global::PlugInVMware.Controls.EsxSyncPropertiesControl).ToString();
            nodeRoleProperties.PropertyDataObject = new EsxSyncProperties();
            nodeRoleProperties.AllowedUsageType = PropertiesAllowedUsageTypes.AddOnly;
            nodeRoleProperties.HelpTopicId = 7002;
            nodeRoleProperties.DoNotShowOnParentNodeRoleId = NodeRoleIds.Virtualization_VMware;
            nodeRoleProperties.DoNotShowOnRootNode = true;
            properties.Add(nodeRoleProperties);

            // Access credentials sit on the same folders as the sync page but use AddModifyRead,
            // so they can still be edited after creation, while the sync page is AddOnly.
            nodeRoleProperties = new NodeRoleProperties();
            nodeRoleProperties.NodeTypeId = NodeTypeIds.FolderConnections;
            nodeRoleProperties.RolePropertiesId = NodeRolePropertyIds.VMware_Folder_Access;
            nodeRoleProperties.Text = Properties.Resources.NodeRoleProperties_Access_Text;
            nodeRoleProperties.NodeRoleId = NodeRoleIds.Virtualization_VMware;
            nodeRoleProperties.PropertyControlFullname = typeof(global::PlugInVMware.Controls.EsxAccessCredsPropertiesControl).ToString();
            nodeRoleProperties.PropertyDataObject = new EsxAccessProperties();
            nodeRoleProperties.AllowedUsageType = PropertiesAllowedUsageTypes.AddModifyRead;
            nodeRoleProperties.HelpTopicId = 7002;
            nodeRoleProperties.DoNotShowOnParentNodeRoleId = NodeRoleIds.Virtualization_VMware;
            nodeRoleProperties.DoNotShowOnRootNode = true;
            properties.Add(nodeRoleProperties);

            // Machine page: it applies to both folders and connections through NodeTypeIdList and
            // is NotSelectable. In contrast to the folder pages, it is shown only under a parent
            // with the VMware role.
            nodeRoleProperties = new NodeRoleProperties();
            nodeRoleProperties.NodeTypeIdList = new List<Guid>() { NodeTypeIds.FolderConnections, NodeTypeIds.Connection };
            nodeRoleProperties.RolePropertiesId = NodeRolePropertyIds.VMware_Connection;
            nodeRoleProperties.Text = Properties.Resources.NodeRoleProperties_General_Text;
            nodeRoleProperties.NodeRoleId = NodeRoleIds.Virtualization_VMware;
            nodeRoleProperties.PropertyControlFullname = typeof(global::PlugInVMware.Controls.EsxMachinePropertiesControl).ToString();
            nodeRoleProperties.PropertyDataObject = new EsxMachineProperties();
            nodeRoleProperties.AllowedUsageType = PropertiesAllowedUsageTypes.AddOnly;
            nodeRoleProperties.NotSelectable = true;
            nodeRoleProperties.HelpTopicId = 7001;
            nodeRoleProperties.ShowOnParentNodeRoleId = NodeRoleIds.Virtualization_VMware;
            nodeRoleProperties.DoNotShowOnRootNode = true;
            properties.Add(nodeRoleProperties);

            // Hyper-V sync folder page, placed by the same rules as the ESX one but keyed to the
            // Hyper-V role. HyperV_Folder_Sync is the id that the sync and reference-check methods
            // test for.
            nodeRoleProperties = new NodeRoleProperties();
            nodeRoleProperties.NodeTypeId = NodeTypeIds.FolderConnections;
            nodeRoleProperties.RolePropertiesId = NodeRolePropertyIds.HyperV_Folder_Sync;
            nodeRoleProperties.Text = Properties.Resources.NodeRoleProperties_General_Text;
            nodeRoleProperties.NodeRoleId = NodeRoleIds.Virtualization_HyperV;
            nodeRoleProperties.PropertyControlFullname = typeof(global::PlugInVMware.Controls.HyperVSyncPropertiesControl).ToString();
            nodeRoleProperties.PropertyDataObject = new HyperVSyncProperties();
            nodeRoleProperties.AllowedUsageType = PropertiesAllowedUsageTypes.AddOnly;
            nodeRoleProperties.HelpTopicId = 7102;
            nodeRoleProperties.DoNotShowOnParentNodeRoleId = NodeRoleIds.Virtualization_HyperV;
            nodeRoleProperties.DoNotShowOnRootNode = true;
            nodeRoleProperties.DoNotShowOnRootNode = true;
            properties.Add(nodeRoleProperties);

            // Hyper-V machine page. Its HyperV_Connection data is what startHyperVConsole_Click
            // deserializes to get ConsoleIdentifier and HyperVRealHost.
            nodeRoleProperties = new NodeRoleProperties();
            nodeRoleProperties.NodeTypeIdList = new List<Guid>() { NodeTypeIds.FolderConnections, NodeTypeIds.Connection };
            nodeRoleProperties.RolePropertiesId = NodeRolePropertyIds.HyperV_Connection;
            nodeRoleProperties.Text = Properties.Resources.NodeRoleProperties_General_Text;
            nodeRoleProperties.NodeRoleId = NodeRoleIds.Virtualization_HyperV;
            nodeRoleProperties.PropertyControlFullname = typeof(HyperVMachinePropertiesControl).ToString();
            nodeRoleProperties.PropertyDataObject = new HyperVMachineProperties();
            nodeRoleProperties.AllowedUsageType = PropertiesAllowedUsageTypes.AddOnly;
            nodeRoleProperties.NotSelectable = true;
            nodeRoleProperties.HelpTopicId = 7101;
            nodeRoleProperties.ShowOnParentNodeRoleId = NodeRoleIds.Virtualization_HyperV;
            nodeRoleProperties.DoNotShowOnRootNode = true;
            properties.Add(nodeRoleProperties);

            // User settings page, shown always on the Settings node under the UserSettings role.
            // It uses Type.FullName where the others use ToString(), and for these non-generic
            // control types both give the same namespace-qualified name.
            nodeRoleProperties = new NodeRoleProperties();
            nodeRoleProperties.NodeTypeId = NodeTypeIds.Settings;
            nodeRoleProperties.RolePropertiesId = NodeRolePropertyIds.UserSettings_VMware;
            nodeRoleProperties.PropertyControlFullname = typeof(global::PlugInVMware.Controls.VMwareSettingsControl).FullName;
            nodeRoleProperties.AllowedUsageType = PropertiesAllowedUsageTypes.AddModifyRead;
            nodeRoleProperties.Text = Properties.Resources.NodeRoleProperty_VMwareSettings;
            nodeRoleProperties.PropertyDataObject = new VMwareSettings();
            nodeRoleProperties.NodeRoleId = NodeRoleIds.UserSettings;
            nodeRoleProperties.ShowAlways = true;
            nodeRoleProperties.HelpTopicId = 8968;
            properties.Add(nodeRoleProperties);

            return properties;
        }

        /// <summary>
        /// Both roles belong to the Virtualization group. Their ImageId and Text values pair up
        /// with the image entries that GetPlugInImages builds.
        /// </summary>
        public List<CloudAdminAPI.Interfaces.INodeRole> GetPlugInNodeRoles()
        {
            List<CloudAdminAPI.Interfaces.INodeRole> plugInNodeRoles = new List<CloudAdminAPI.Interfaces.INodeRole>();

            CloudAdminAPI.DataObjects.NodeRole nodeRole = new CloudAdminAPI.DataObjects.NodeRole();
            nodeRole.NodeRoleId = NodeRoleIds.Virtualization_VMware;
            nodeRole.NodeRoleGroupId = NodeRoleGroupIds.Virtualization;
            nodeRole.Text = Properties.Resources.NodeRole_VMware_Text;
            nodeRole.ImageId = ImageIds.NodeRole_VMware;
            plugInNodeRoles.Add(nodeRole);
            
            nodeRole = new CloudAdminAPI.DataObjects.NodeRole();
            nodeRole.NodeRoleId = NodeRoleIds.Virtualization_HyperV;
            nodeRole.NodeRoleGroupId = NodeRoleGroupIds.Virtualization;
            nodeRole.Text = Properties.Resources.NodeRole_HyperV_Text;
            nodeRole.ImageId = ImageIds.NodeRole_HyperV;
            plugInNodeRoles.Add(nodeRole);

            return plugInNodeRoles;
        }

        /// <summary>
        /// Each image is keyed by the same ImageIds value the matching node role uses, and it is
        /// named with the same role text.
        /// </summary>
        public List<CloudAdminAPI.Interfaces.IBaseImage> GetPlugInImages()
        {
            List<CloudAdminAPI.Interfaces.IBaseImage> lstImages = new List<CloudAdminAPI.Interfaces.IBaseImage>();

            CloudAdminAPI.DataObjects.BaseImage image = new CloudAdminAPI.DataObjects.BaseImage();
            image.SvgImage = Properties.Resources.VMware;
            image.ImageId = ImageIds.NodeRole_VMware;
            image.Name = Properties.Resources.NodeRole_VMware_Text;
            lstImages.Add(image);

            image = new CloudAdminAPI.DataObjects.BaseImage();
            image.SvgImage = Properties.Resources.HyperV;
            image.ImageId = ImageIds.NodeRole_HyperV;
            image.Name = Properties.Resources.NodeRole_HyperV_Text;
            lstImages.Add(image);


            return lstImages;
        }

        /// <summary>
        /// Registers only the VMware protocol, tied to the VMware role. The Hyper-V console adds no
        /// protocol here; it uses the existing RDP protocol instead.
        /// </summary>
        public List<IConnectionProtocol> GetPlugInProtocols()
        {
            List<IConnectionProtocol> protocols = new List<IConnectionProtocol>();

            protocols.Add(new ConnectionProtocolProperties(ConnectionProtocols.VMware, "VMware", Properties.Resources.VMware, false, NodeRoleIds.Virtualization_VMware, true));

            return protocols;

        }

        #region IPlugInExtensionMenus

        /// <summary>
        /// A null item and any node other than a connection get null, meaning no extra menus. For a
        /// connection, the ESX environment is checked first, so a connection that resolves under
        /// both environments gets the ESX menu.
        /// </summary>
        public List<DXMenuItem> GetPlugInNodeTypeExtensionMenus(IBaseItem item, CloudAdminAPI.Interfaces.IBaseItem favItem, ref object details)
        {
            if (item == null) return null;
            
            if (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.Connection)
            {
                // A Guid.Empty result means the connection does not resolve to an environment of
                // that kind.
                if (VMwareActionHelper.GetEsxEnvironmentIdFromConnection(item.ItemId) != Guid.Empty)
                    return m_EsxConnectionMenus;
                else if (HyperVActionHelper.GetHyperVEnvironmentIdFromConnection(item.ItemId) != Guid.Empty)
                    return m_HyperVConnectionMenus;
            }

            return null;
        }

        #endregion IPlugInExtensionMenus

        #region IPlugInCheckReferenceIds

        /// <summary>
        /// idsChanged maps old ids to new ones. Property types other than the two sync types are
        /// left alone. Any remapping is written back through props.XmlData, so the caller sees the
        /// change on the same object it passed in.
        /// </summary>
        public void CheckReferenceIds(IPropertiesItemData props, Dictionary<Guid, Guid> idsChanged)
        {
            // Other property types are not checked here.
            if (props.PropertiesId == NodeRolePropertyIds.VMware_Folder_Sync)
            {
                EsxSyncProperties syncProperties = (EsxSyncProperties)SerializerFunctions.GetObjectFromXmlString(typeof(EsxSyncProperties), props.XmlData);
                // Only the credential id of a sync folder is remapped. The XML is rewritten
                // only when that id is in the change map, so unchanged properties are left
                // untouched.
                if (idsChanged.ContainsKey(syncProperties.CredId))
                {
                    syncProperties.CredId = idsChanged[syncProperties.CredId];
                    props.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(EsxSyncProperties), syncProperties);
                }
            }
            else if (props.PropertiesId == NodeRolePropertyIds.HyperV_Folder_Sync)
            {
                // Hyper-V sync folders follow the same rule. For example, CredId A with the map
                // {A→B} is re-serialized with B, while CredId C, which is not in the map, leaves
                // XmlData as it was.
                HyperVSyncProperties hyperVSyncProperties = (HyperVSyncProperties)SerializerFunctions.GetObjectFromXmlString(typeof(HyperVSyncProperties), props.XmlData);
                if (idsChanged.ContainsKey(hyperVSyncProperties.CredId))
                {
                    hyperVSyncProperties.CredId = idsChanged[hyperVSyncProperties.CredId];
                    props.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(HyperVSyncProperties), hyperVSyncProperties);
                }
            }
        }

        #endregion IPlugInCheckReferenceIds

        #region IPlugInConnectionControl

        /// <summary>
        /// Only the VMware protocol yields a control, and each call creates a new
        /// EsxConsoleControl. Any other protocol, including the RDP used for the Hyper-V console,
        /// gets null from this plug-in.
        /// </summary>
        public CloudAdminCommon.Interfaces.IClientControl GetClientControl(CloudAdminAPI.DataObjects.ConnectionProtocols protocol)
        {
            if (protocol == ConnectionProtocols.VMware)
                return new global::PlugInVMware.Controls.EsxConsoleControl();

            return null;
        }

        #endregion IPlugInConnectionControl

        #region IPlugInSync

        /// <summary>
        /// "VM" selects ESX and "HV" selects Hyper-V. The comparison is ordinal and case-sensitive,
        /// so "vm" is not supported.
        /// </summary>
        public bool SupportSyncType(string type)
        {
            if (type == "VM")
                return true;
            else if (type == "HV")
                return true;
            return false;
        }

        /// <summary>
        /// Accepts exactly the two sync-folder property ids that GetPlugInNodeRoleProperties
        /// registers.
        /// </summary>
        public bool SupportSyncProperties(PropertiesItemData props)
        {
            if (props.PropertiesId == NodeRolePropertyIds.VMware_Folder_Sync)
                return true;
            else if (props.PropertiesId == NodeRolePropertyIds.HyperV_Folder_Sync)
                return true;
            return false;
        }

        /// <summary>
        /// Deserializes the sync settings from the property XML and starts an interactive sync
        /// owned by parentWin. Property ids other than the two sync ids do nothing. The boolean
        /// that the SyncHelper call returns is not passed on, in contrast to SyncSilent.
        /// </summary>
        public void SyncFolder(IWin32Window parentWin, Guid id, PropertiesItemData props, bool showMessage = true)
        {
            if (props.PropertiesId == NodeRolePropertyIds.VMware_Folder_Sync)
            {
                EsxSyncProperties esxSyncProperties = (EsxSyncProperties)SerializerFunctions.GetObjectFromXmlString(typeof(EsxSyncProperties), props.XmlData);
                SyncHelper.StartSyncVMware(parentWin, DataAccessor.BaseItemGet(id), esxSyncProperties, showMessage);
            }
            else if (props.PropertiesId == NodeRolePropertyIds.HyperV_Folder_Sync)
            {
                HyperVSyncProperties hyperVSyncProperties = (HyperVSyncProperties)SerializerFunctions.GetObjectFromXmlString(typeof(HyperVSyncProperties), props.XmlData);
                SyncHelper.StartSyncHyperV(parentWin, DataAccessor.BaseItemGet(id), hyperVSyncProperties, showMessage);
            }
        }

        /// <summary>
        /// Has two modes. With "VM" or "HV" and an empty id, it fans out over every sync-folder
        /// property of that type by calling itself once per folder id. Otherwise it syncs the
        /// single item with the given id and maps the outcome to a SyncSilentResult value cast to
        /// int.
        /// </summary>
        public int SyncSilent(string type, Guid id, Dictionary<string, string> commands, List<Guid> excludeIds)
        {
            if(type == "VM" || type == "HV")
            {
                if(id.Equals(Guid.Empty))
                {
                    // All sync folders
                    List<CloudAdminAPI.DataObjects.PropertiesItemData> syncFolders = null;
                    if (type == "VM")
                        syncFolders = DataAccessor.PropertiesGetAllByType(NodeRolePropertyIds.VMware_Folder_Sync);
                    else if (type == "HV")
                        syncFolders = DataAccessor.PropertiesGetAllByType(NodeRolePropertyIds.HyperV_Folder_Sync);

                    if(syncFolders != null)
                    {
                        foreach(CloudAdminAPI.Interfaces.IPropertiesItemData props in syncFolders)
                        {
                            // The exclusions are applied only at this top level; each recursive
                            // call passes null for them. The commands dictionary is passed through
                            // unchanged.
                            if (excludeIds != null && excludeIds.Contains(props.ItemId))
                                continue;

                            // Each recursive call has a non-empty id, so it takes the single-item
                            // path below and cannot fan out again.
                            SyncSilent(type, props.ItemId, commands, null);
                        }
                    }
                    
                    // Complete is returned whatever the individual folders returned, including
                    // when no sync folders exist or PropertiesGetAllByType gave null.
                    return (int)SyncSilentResult.Complete;
                }
            }

            // Single-item path. It loads the item and all of its folder-connection property
            // objects, then picks the sync object that matches the type.
            CloudAdminAPI.Interfaces.IBaseItem baseItem = DataAccessor.BaseItemGet(id);
            List<object> properties = DataAccessor.PropertiesItemGet(baseItem, NodeTypeIds.FolderConnections);
            if (type == "VM")
            {
                // A missing item or missing ESX sync properties yields NoSyncProperties before any
                // sync starts. The sync runs with no parent window but with showMessage set to
                // true.
                EsxSyncProperties esxSyncProperties = (EsxSyncProperties)PropertiesHelper.GetPropertyObjectFromList(properties, typeof(EsxSyncProperties));
                if (baseItem == null || esxSyncProperties == null) return (int)SyncSilentResult.NoSyncProperties;

                // The helper's boolean becomes the result code: true gives Complete and false
                // gives Failed. The Hyper-V branch below maps it the same way.
                if (SyncHelper.StartSyncVMware(null, baseItem, esxSyncProperties, true))
                {
                    return (int)SyncSilentResult.Complete;
                }
                return (int)SyncSilentResult.Failed;
            }
            else if (type == "HV")
            {
                HyperVSyncProperties hyperVSyncProperties = (HyperVSyncProperties)PropertiesHelper.GetPropertyObjectFromList(properties, typeof(HyperVSyncProperties));
                if (baseItem == null || hyperVSyncProperties == null) return (int)SyncSilentResult.NoSyncProperties;

                if (SyncHelper.StartSyncHyperV(null, baseItem, hyperVSyncProperties, true))
                {
                    return (int)SyncSilentResult.Complete;
                }
                return (int)SyncSilentResult.Failed;
            }

            // Reached only for type strings other than "VM" and "HV", after the item and its
            // properties have already been loaded.
            return (int)SyncSilentResult.Unknown;
        }       

        #endregion IPlugInSync

        #region IPlugInComponentCheck
        /// <summary>
        /// Returns two entries in fixed order, ESX then Hyper-V, and neither offers a fix button.
        /// The ESX entry is Valid on every path, and only its text changes. The Hyper-V entry is
        /// Valid or InvalidOptional, depending on the PowerShell version found in the registry.
        /// </summary>
        public List<ComponentCheckData> ExecuteCheck()
        {
            ComponentCheckData compVSphere = new ComponentCheckData();
            compVSphere.ShowFixButton = false;
            compVSphere.Category = Properties.Resources.ComponentCheck_ESX;

            ComponentCheckData compPowerShell = new ComponentCheckData();
            compPowerShell.ShowFixButton = false;
            compPowerShell.Category = Properties.Resources.ComponentCheck_HyperV;

            List<ComponentCheckData> componentCheckData = new List<ComponentCheckData>() { compVSphere, compPowerShell };

            // In a 64-bit process the installed client versions are not looked up at all, and only
            // the HTML5-client text is shown.
            if(OSHelper.Is64BitProc())
            {
                compVSphere.Text = string.Format(Properties.Resources.ComponentCheck_vSpherex64OnlyHtml5);
                compVSphere.Result = ComponentCheckResult.Valid;
            }
            else
            {
                List<string> versions = null;

                // Any exception from the version lookup is discarded, leaving versions null, so
                // the check falls through to the no-client text, which is still Valid.
                try
                {
                    versions = prileno.cysaNex.vVM.VMwareLogicHelperClass.GetInstalledvSphereClientVersions();
                }
                catch (Exception)
                { }

                if (versions != null && versions.Count > 0)
                {
                    string resultString = string.Empty;
                    // Joins the versions with "; ". For example, ["X", "Y", "Z"] becomes "X; Y;
                    // Z", and a single entry gets no separator.
                    foreach (string version in versions)
                    {
                        if (resultString.Length > 0) resultString += "; ";
                        resultString += version;
                    }

                    compVSphere.Text = string.Format(Properties.Resources.ComponentCheck_vSphereAndHtml5, resultString);
                    compVSphere.Result = ComponentCheckResult.Valid;
                }
                else
                {
                    compVSphere.Text = Properties.Resources.ComponentCheck_NovSphereButHtml5;
                    compVSphere.Result = ComponentCheckResult.Valid;
                }
            }

            // fValue stays 0 when the registry key is missing, which leads to the not-available
            // result below.
            float fValue = 0;
            Microsoft.Win32.RegistryKey pshell = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\PowerShell\1\PowerShellEngine");
            if (pshell != null)
            {
                // Dots are removed before conversion: "2.0" becomes "20", which gives 20; "1.0"
                // becomes 10; and "5.1" becomes 51.
                fValue = Convert.ToSingle(pshell.GetValue("PowershellVersion").ToString().Replace(".", ""));
            }

            // With the dots removed, the threshold 20 matches a version string of "2.0". "1.0",
            // which becomes 10, falls below it.
            if (fValue >= 20F)
            {
                compPowerShell.Text = Properties.Resources.ComponentCheck_PowerShellAvailable;
                compPowerShell.Result = ComponentCheckResult.Valid;
            }
            else
            {
                compPowerShell.Text = Properties.Resources.ComponentCheck_PowerShellNotAvailable;
                // A missing or older PowerShell is reported as InvalidOptional, not as a failed
                // ESX-style entry.
                compPowerShell.Result = ComponentCheckResult.InvalidOptional;
            }

            return componentCheckData;
        }

        #endregion IPlugInComponentCheck

        #region Hyper-V

        /// <summary>
        /// The five Hyper-V power handlers share one pattern: the selected ids and one
        /// HyperVActionTypes value go to HyperVActionHelper.StartAction.
        /// </summary>
        private void buttonItemHyperVStart_Click(object sender, EventArgs e)
        {
            HyperVActionHelper.StartAction(ContextMenuHelper.GetSelectedIdsFromSender(sender), HyperVActionTypes.StartVM);
        }

        private void buttonItemHyperVStop_Click(object sender, EventArgs e)
        {
            HyperVActionHelper.StartAction(ContextMenuHelper.GetSelectedIdsFromSender(sender), HyperVActionTypes.StopVM);
        }

        private void buttonItemHyperVPause_Click(object sender, EventArgs e)
        {
            HyperVActionHelper.StartAction(ContextMenuHelper.GetSelectedIdsFromSender(sender), HyperVActionTypes.PauseVM);
        }

        private void buttonItemHyperVReset_Click(object sender, EventArgs e)
        {
            HyperVActionHelper.StartAction(ContextMenuHelper.GetSelectedIdsFromSender(sender), HyperVActionTypes.ResetVM);
        }

        private void buttonItemHyperVShutdown_Click(object sender, EventArgs e)
        {
            HyperVActionHelper.StartAction(ContextMenuHelper.GetSelectedIdsFromSender(sender), HyperVActionTypes.ShutdownVM);
        }

        /// <summary>
        /// Opens a Hyper-V console over RDP for each selected node in turn. One ConnectionOptions
        /// object is reused across the loop, so every field that changes per node is reassigned in
        /// each pass.
        /// </summary>
        private void startHyperVConsole_Click(object sender, EventArgs e)
        {
            ConnectionOptions connectionOptions = new ConnectionOptions();
            connectionOptions.SetProtocol = true;
            connectionOptions.Protocol = ConnectionProtocols.RDP;
            connectionOptions.SetHyperVConsole = true;

            List<Guid> lstNodeIds = ContextMenuHelper.GetSelectedIdsFromSender(sender);
            // An empty or null selection ends the handler before any lookup or message.
            if (lstNodeIds == null || lstNodeIds.Count == 0)
                return;

            foreach (Guid nodeId in lstNodeIds)
            {
                IBaseItem baseItem = DataAccessor.BaseItemGet(nodeId);

                // The environment's sync parameters are looked up per node and may be null. The
                // branch below relies on that null to decide whether credentials are set.
                Guid environmentId = HyperVActionHelper.GetHyperVEnvironmentIdFromConnection(nodeId);
                HyperVSyncProperties syncProperties = HyperVActionHelper.GetHyperVEnvironmentParameter(environmentId);

                // The console identifier and real host come from the node's own HyperV_Connection
                // property XML, read for the node's own type id.
                HyperVMachineProperties machineProperties = (HyperVMachineProperties)SerializerFunctions.GetObjectFromXmlString(typeof(HyperVMachineProperties), DataAccessor.PropertiesGet(baseItem, baseItem.NodeTypeId, NodeRolePropertyIds.HyperV_Connection));
                if (String.IsNullOrEmpty(machineProperties.ConsoleIdentifier))
                {
                    // A node without a console identifier gets its own modal warning and is
                    // skipped, while the remaining nodes still connect.
                    DevExpress.XtraEditors.XtraMessageBox.Show(Properties.Resources.NoConsoleIdentifier_Details, CloudAdminAPI.Access.ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    continue;
                }

                // Pass special parameters
                connectionOptions.SpecialParams = new Dictionary<string, object>() {
                    { "HyperV-ConsoleIdentifier", machineProperties.ConsoleIdentifier },
                    { "HyperV-Host", machineProperties.HyperVRealHost } };

                // When no Hyper-V environment parameters are found, the connection keeps its own
                // credentials. SetCreds is decided again for every node in the loop.
                if (syncProperties != null)
                {
                    connectionOptions.SetCreds = true;
                    connectionOptions.CredentialsId = syncProperties.CredId;
                }
                else
                {
                    connectionOptions.SetCreds = false;
                }
                
                // Connecting inside the loop means each call sees the special parameters and
                // credential settings as they were just set for that node.
                CloudAdminCommon.Access.ConnectionManagerAccessor.ConnectionManager.Connect(nodeId, connectionOptions);
            }
        }
        #endregion
    }
}
