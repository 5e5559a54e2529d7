using System;
using System.Collections.Generic;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using PlugInSSHTelnet.DataObjects;
using PlugInSSHTelnet.Dialogs;
using PlugInSSHTelnet.Helper;

namespace PlugInSSHTelnet
{
    /// <summary>
    /// SSH and Telnet connections through PuTTY: the roles, the SSH and key file pages, the client
    /// control, "send commands" in the administration menu and Linux shutdown / restart of SSH
    /// connections in their context menu.
    /// </summary>
    public class PlugInSSHTelnet : IPlugIn, IPlugInNodeRoles, IPlugInNodeRoleProperties, IPlugInImages, IPlugInConnectionControl,
        IPlugInConnectionPort, IPlugInProtocols, IPlugInAdministrationMenuItems, IPlugInExtensionMenus
    {
        #region IPlugIn

        public string PlugInName
        {
            get { return Properties.Resources.PlugIn_Name; }
        }

        public PlugInTypes PlugInType
        {
            get { return PlugInTypes.RemoteAccess; }
        }

        public bool PlugInDisableAllowed
        {
            get { return true; }
        }

        public SvgImage PlugInImage
        {
            get { return Properties.Resources.Protocol_Ssh; }
        }

        #endregion

        #region IPlugInNodeRoles

        public List<INodeRole> GetPlugInNodeRoles()
        {
            return new List<INodeRole>
            {
                new NodeRole { NodeRoleId = NodeRoleIds.RemoteAccessSSH, NodeRoleGroupId = NodeRoleGroupIds.RemoteAccess, Text = Properties.Resources.NodeRole_SSH_Text, ImageId = ImageIds.NodeRole_SSH },
                new NodeRole { NodeRoleId = NodeRoleIds.RemoteAccessTelnet, NodeRoleGroupId = NodeRoleGroupIds.RemoteAccess, Text = Properties.Resources.NodeRole_Telnet_Text, ImageId = ImageIds.NodeRole_Telnet },
                new NodeRole { NodeRoleId = NodeRoleIds.KeyFiles, NodeRoleGroupId = NodeRoleGroupIds.RemoteAccess, Text = Properties.Resources.NodeRole_KeyFiles_Text, ImageId = ImageIds.KeyFile }
            };
        }

        #endregion

        #region IPlugInNodeRoleProperties

        /// <summary>
        /// The SSH page of SSH connections, the key file page (the key file PuTTY logs on with) of
        /// connections with the key file role, and the Telnet data (port and session, as SetPort
        /// stores them) of Telnet connections, which have no page of their own.
        /// </summary>
        public List<INodeRoleProperties> GetPlugInNodeRoleProperties()
        {
            List<INodeRoleProperties> result = new List<INodeRoleProperties>();

            NodeRoleProperties prop = new NodeRoleProperties();
            prop.NodeTypeIdList = new List<Guid> { NodeTypeIds.FolderConnections, NodeTypeIds.Connection };
            prop.RolePropertiesId = NodeRolePropertyIds.SSH_Connection;
            prop.Text = Properties.Resources.NodeRoleProperties_SSH_Connection_Text;
            prop.NodeRoleId = NodeRoleIds.RemoteAccessSSH;
            prop.PropertyControlFullname = "PlugInSSHTelnet.Controls.SSHConnectionPropertiesControl";
            prop.PropertyDataObject = new SSHConnectionProperties();
            prop.AllowedUsageType = PropertiesAllowedUsageTypes.FolderConnection;
            result.Add(prop);

            prop = new NodeRoleProperties();
            prop.NodeTypeIdList = new List<Guid> { NodeTypeIds.FolderConnections, NodeTypeIds.Connection };
            prop.RolePropertiesId = NodeRolePropertyIds.KeyFileProperties;
            prop.Text = Properties.Resources.NodeRoleProperties_KeyFileProperties_Text;
            prop.NodeRoleId = NodeRoleIds.KeyFiles;
            prop.PropertyControlFullname = "PlugInSSHTelnet.Controls.KeyFilePropertiesControl";
            prop.PropertyDataObject = new KeyFileProperties();
            prop.AllowedUsageType = PropertiesAllowedUsageTypes.FolderConnection;
            result.Add(prop);

            prop = new NodeRoleProperties();
            prop.NodeTypeIdList = new List<Guid> { NodeTypeIds.FolderConnections, NodeTypeIds.Connection };
            prop.RolePropertiesId = NodeRolePropertyIds.Telnet_Connection;
            prop.NodeRoleId = NodeRoleIds.RemoteAccessTelnet;
            prop.PropertyDataObject = new TelnetConnectionProperties();
            prop.AllowedUsageType = PropertiesAllowedUsageTypes.FolderConnection;
            result.Add(prop);

            return result;
        }

        #endregion

        #region IPlugInImages

        public List<IBaseImage> GetPlugInImages()
        {
            return new List<IBaseImage>
            {
                new BaseImage { ImageId = ImageIds.NodeRole_SSH, SvgImage = Properties.Resources.Protocol_Ssh, Name = Properties.Resources.NodeRole_SSH_Text },
                new BaseImage { ImageId = ImageIds.NodeRole_Telnet, SvgImage = Properties.Resources.Protocol_Telnet, Name = Properties.Resources.NodeRole_Telnet_Text }
            };
        }

        #endregion

        #region IPlugInProtocols

        public List<IConnectionProtocol> GetPlugInProtocols()
        {
            return new List<IConnectionProtocol>
            {
                new ConnectionProtocolProperties(ConnectionProtocols.SSH, "SSH", Properties.Resources.Protocol_Ssh, true, NodeRoleIds.RemoteAccessSSH, true),
                new ConnectionProtocolProperties(ConnectionProtocols.Telnet, "Telnet", Properties.Resources.Protocol_Telnet, true, NodeRoleIds.RemoteAccessTelnet, true)
            };
        }

        #endregion

        #region IPlugInConnectionControl

        public IClientControl GetClientControl(ConnectionProtocols protocol)
        {
            if (protocol == ConnectionProtocols.SSH || protocol == ConnectionProtocols.Telnet)
                return new Controls.SSHClientControl();

            return null;
        }

        #endregion

        #region IPlugInConnectionPort

        public string GetPort(ConnectionProtocols protocol, List<object> properties)
        {
            if (protocol == ConnectionProtocols.SSH)
            {
                SSHConnectionProperties props = (SSHConnectionProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(properties, typeof(SSHConnectionProperties));
                return props == null ? string.Empty : props.Port;
            }
            if (protocol == ConnectionProtocols.Telnet)
            {
                TelnetConnectionProperties props = (TelnetConnectionProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(properties, typeof(TelnetConnectionProperties));
                return props == null ? string.Empty : props.Port;
            }

            return string.Empty;
        }

        public object SetPort(ConnectionProtocols protocol, int port, ref Type propType, ref Guid propertiesId, List<object> oldProps)
        {
            if (protocol == ConnectionProtocols.SSH)
            {
                SSHConnectionProperties props = (SSHConnectionProperties)PropertiesHelper.GetPropertyObjectFromList(oldProps, typeof(SSHConnectionProperties));
                props.Port = port.ToString();
                propType = typeof(SSHConnectionProperties);
                propertiesId = NodeRolePropertyIds.SSH_Connection;
                return props;
            }
            if (protocol == ConnectionProtocols.Telnet)
            {
                TelnetConnectionProperties props = (TelnetConnectionProperties)PropertiesHelper.GetPropertyObjectFromList(oldProps, typeof(TelnetConnectionProperties));
                props.Port = port.ToString();
                propType = typeof(TelnetConnectionProperties);
                propertiesId = NodeRolePropertyIds.Telnet_Connection;
                return props;
            }

            return null;
        }

        #endregion

        #region IPlugInAdministrationMenuItems

        public List<AdministrationMenuItem> GetAdministrationMenuItems()
        {
            return new List<AdministrationMenuItem>
            {
                new AdministrationMenuItem
                {
                    MenuText = Properties.Resources.SendCommandsTitle,
                    Image = Properties.Resources.Protocol_Ssh,
                    ItemClicked = (sender, e) =>
                    {
                        using (SendCommandsDialog dlg = new SendCommandsDialog())
                            dlg.ShowDialog();
                    }
                }
            };
        }

        #endregion

        #region IPlugInExtensionMenus

        /// <summary>
        /// Shut down and restart of the Linux server behind an SSH connection.
        /// </summary>
        public List<DXMenuItem> GetPlugInNodeTypeExtensionMenus(IBaseItem item, IBaseItem favItem, ref object details)
        {
            if (item == null || item.NodeTypeId != NodeTypeIds.Connection)
                return null;
            ConnectionParameter connection = StandardItemHelper.GetConnectionOnlyWithConnectionProps(item.ItemId);
            if (connection == null || connection.Protocol != ConnectionProtocols.SSH)
                return null;

            List<Guid> ids = new List<Guid> { item.ItemId };
            DXMenuItem shutdown = new DXMenuItem(Properties.Resources.Connection_MenuExtension_ShutdownLinux, (sender, e) => LinuxShutdownRestartHelper.OnShutdownOrRestartServerLinux(ids, false, false));
            shutdown.BeginGroup = true;
            DXMenuItem restart = new DXMenuItem(Properties.Resources.Connection_MenuExtension_RestartLinux, (sender, e) => LinuxShutdownRestartHelper.OnShutdownOrRestartServerLinux(ids, false, true));
            return new List<DXMenuItem> { shutdown, restart };
        }

        #endregion
    }
}
