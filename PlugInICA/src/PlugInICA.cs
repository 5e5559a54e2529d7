/*
 * Registers ICA remote access with the host program: plug-in name, type and image, one node role,
 * two property pages that each carry a default data object, one connection protocol and its client
 * control. It also checks that the local ICA client can be read and is version 14 or later. It
 * reads and writes the connection port kept in ICAConnectionProperties. The role, property pages
 * and protocol are linked by NodeRoleIds.RemoteAccessICA, and the role and image share
 * ImageIds.NodeRole_ICA.
 */
using DevExpress.Utils.Svg;
using System;
using System.Collections.Generic;
using CloudAdminAPI;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using PlugInICA.DataObjects;
using PlugInICA.Helper;

namespace PlugInICA
{
    public class PlugInICA : IPlugIn, IPlugInNodeRoles, IPlugInNodeRoleProperties, IPlugInImages, IPlugInComponentCheck, CloudAdminCommon.Interfaces.IPlugInConnectionControl, IPlugInConnectionPort, IPlugInProtocols
    {
       #region IPlugInCommon Members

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

        /// <summary>
        /// The Image for the protocol
        /// </summary>
        public SvgImage PlugInImage
        {
            get { return Properties.Resources.Protocol_Ica; }
        }
        #endregion

        #region IPlugInNodeRoleProperties Members

        /// <summary>
        /// Returns two property pages, connection and resources, both under the ICA role and both
        /// for FolderConnections and Connection nodes. Each page names its editor control by full
        /// type name as a string and gets a fresh data object with that type's defaults, such as
        /// port "1494".
        /// </summary>
        public List<INodeRoleProperties> GetPlugInNodeRoleProperties()
        {
            List<INodeRoleProperties> result = new List<INodeRoleProperties>();

            NodeRoleProperties prop = new NodeRoleProperties();
            prop.NodeTypeIdList = new List<Guid>() { NodeTypeIds.FolderConnections, NodeTypeIds.Connection };
            prop.RolePropertiesId = NodeRolePropertyIds.ICA_Connection;
            prop.Text = Properties.Resources.NodeRoleProperties_ICA_Connection_Text;
            prop.NodeRoleId = NodeRoleIds.RemoteAccessICA;
            prop.PropertyControlFullname = "PlugInICA.Controls.ConnectionPropertiesControl";
            prop.PropertyDataObject = new ICAConnectionProperties();
            prop.AllowedUsageType = PropertiesAllowedUsageTypes.FolderConnection;
            prop.HelpTopicId = 2301;
            result.Add(prop);

            prop = new NodeRoleProperties();
            prop.NodeTypeIdList = new List<Guid>() { NodeTypeIds.FolderConnections, NodeTypeIds.Connection };
            prop.RolePropertiesId = NodeRolePropertyIds.ICA_Resources;
            prop.Text = Properties.Resources.NodeRoleProperties_ICA_Resources_Text;
            prop.NodeRoleId = NodeRoleIds.RemoteAccessICA;
            prop.PropertyControlFullname = "PlugInICA.Controls.ResourcesPropertiesControl";
            prop.PropertyDataObject = new ICAResourcesProperties();
            prop.AllowedUsageType = PropertiesAllowedUsageTypes.FolderConnection;
            prop.HelpTopicId = 2302;
            result.Add(prop);

            return result;
        }
        #endregion

        #region IPlugInNodeRole Members

        public List<INodeRole> GetPlugInNodeRoles()
        {
            List<INodeRole> result = new List<INodeRole>();

            NodeRole role = new NodeRole();
            role.NodeRoleId = NodeRoleIds.RemoteAccessICA;
            role.NodeRoleGroupId = NodeRoleGroupIds.RemoteAccess;
            role.Text = Properties.Resources.NodeRole_ICA_Text;
            role.ImageId = ImageIds.NodeRole_ICA;
            result.Add(role);

            return result;
        }

        #endregion

        #region IPlugInImage Members

        /// <summary>
        /// The image uses the same SVG resource as PlugInImage and the same ImageId that
        /// GetPlugInNodeRoles gives the ICA role.
        /// </summary>
        public List<IBaseImage> GetPlugInImages()
        {
            List<IBaseImage> result = new List<IBaseImage>();
            BaseImage image = new BaseImage();
            image.SvgImage = Properties.Resources.Protocol_Ica;
            image.ImageId = CloudAdminAPI.BaseIds.ImageIds.NodeRole_ICA;
            image.Name = Properties.Resources.NodeRole_ICA_Text;

            result.Add(image);
            return result;
        }
        #endregion

        #region IPlugInConnectionProtocol Members

        /// <summary>
        /// One protocol entry, tied to the ICA node role through NodeRoleIds.RemoteAccessICA.
        /// </summary>
        public List<IConnectionProtocol> GetPlugInProtocols()
        {
            return new List<IConnectionProtocol>() { 
                new ConnectionProtocolProperties(ConnectionProtocols.ICA,
                "ICA", Properties.Resources.Protocol_Ica, true, NodeRoleIds.RemoteAccessICA, true) };
        }

        #endregion

        #region IPlugInComponentCheck Members

        /// <summary>
        /// Builds a single check entry in the plug-in's category and fills its Result and Text only
        /// after adding it to the list. The list holds the same object, so those later assignments
        /// are what the caller sees.
        /// </summary>
        public List<ComponentCheckData> ExecuteCheck()
        {
            ComponentCheckData componentCheck = new ComponentCheckData();
            componentCheck.ShowFixButton = false;
            componentCheck.Category = Properties.Resources.PlugIn_Name;

            List<ComponentCheckData> result = new List<ComponentCheckData>() { componentCheck };

            string fileVersion = null;

            // Any exception from the call leaves fileVersion null, which leads to the
            // VersionCheck_Error branch below.
            try
            {
                fileVersion = CheckIcaClient.GetVersion();
            }
            catch (Exception )
            {
            }

            string[] versionparts = null;

            // Empty parts are dropped, so "14..2" gives ["14", "2"], and "" gives no parts, which
            // falls to the error branch.
            if (fileVersion != null)
                versionparts = fileVersion.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            
            if (versionparts != null
             && versionparts.Length >= 1)
            {
                // The first part must be a whole number; otherwise Convert.ToInt32 throws, and
                // nothing here catches it. Example: "13.4.0" gives 13, which is below 14, so the
                // result is Error.
                if (Convert.ToInt32(versionparts[0]) < 14)
                {
                    componentCheck.Result = CloudAdminAPI.Interfaces.ComponentCheckResult.Error;
                    componentCheck.Text = string.Format(Properties.Resources.VersionUnsupported_Error, fileVersion);
                }
                else if (Convert.ToInt32(versionparts[0]) == 14)
                {
                    // With major 14, the second part decides between Warning and OK. "14.3" has 3,
                    // which is not below 0, so it is OK; "14" alone has no second part and is also
                    // OK.
                    if (versionparts.Length >= 2 && Convert.ToInt32(versionparts[1]) < 0)
                    {
                        componentCheck.Result = CloudAdminAPI.Interfaces.ComponentCheckResult.Warning;
                        componentCheck.Text = string.Format(Properties.Resources.VersionOutOfDate_Warning, fileVersion);
                    }
                    else
                    {
                        componentCheck.Result = CloudAdminAPI.Interfaces.ComponentCheckResult.OK;
                        componentCheck.Text = string.Format(Properties.Resources.VersionCorrect_Info, fileVersion);
                    }
                }
                // for versions who are not defined yet
                else
                {
                    // Example: "19.1" has a major above 14 and is reported as OK.
                    componentCheck.Result = CloudAdminAPI.Interfaces.ComponentCheckResult.OK;
                    componentCheck.Text = string.Format(Properties.Resources.VersionCorrect_Info, fileVersion);
                }
            }
            else
            {
                // Reached when no version string was read or the string had no non-empty parts.
                componentCheck.Result = CloudAdminAPI.Interfaces.ComponentCheckResult.Error;
                componentCheck.Text = Properties.Resources.VersionCheck_Error;
            }

            return result;
        }

        #endregion

        #region IPlugInConnectionControl

        /// <summary>
        /// Returns a new control on every ICA request; null tells the caller that this plug-in does
        /// not handle the protocol.
        /// </summary>
        public CloudAdminCommon.Interfaces.IClientControl GetClientControl(ConnectionProtocols protocol)
        {
            if (protocol == ConnectionProtocols.ICA)
                return new Controls.ICAClientControl();

            return null;
        }

        #endregion

        #region IPlugInConnectionPort implementation

        /// <summary>
        /// Get the port (or port value) for the given connection protocol
        /// </summary>
        /// <param name="protocol">The connection protocol</param>
        /// <param name="properties">Properties of the connection</param>
        /// <returns>Null if not a valid protocol for plugin, empty string if the protocol has no port value</returns>
        public string GetPort(ConnectionProtocols protocol, List<object> properties)
        {
            if (protocol == ConnectionProtocols.ICA)
            {
                // Finds the ICAConnectionProperties entry in the list through PropertiesHelper.
                // For ICA the result is that entry's Port, or the empty string when no entry is
                // found.
                var icaProps = (ICAConnectionProperties)CloudAdminCommon.Helper.PropertiesHelper.GetPropertyObjectFromList(properties, typeof(ICAConnectionProperties));
                if (icaProps == null)
                    return string.Empty;

                return icaProps.Port;
            }

            return null;
        }

        /// <summary>
        /// Add or replace the port of the given protocol in the list of connection properties
        /// </summary>
        /// <param name="protocol">The connection protocol</param>
        /// <param name="port">The port to set</param>
        /// <param name="propType">The DataObject type of the properties, who is listed in props</param>
        /// <param name="propertiesId">The ID of the properties</param>
        /// <param name="oldProps">The already existing properties list</param>
        /// <returns></returns>
        public object SetPort(ConnectionProtocols protocol, int port, ref Type propType, ref Guid propertiesId, List<object> oldProps)
        {
            if (protocol == ConnectionProtocols.ICA)
            {
                // An existing entry is used so that its other settings stay as they are. Without
                // one, a new object with defaults (128-bit encryption, 16-bit colour) is made, and
                // only Port is changed.
                var icaProps = (ICAConnectionProperties)CloudAdminCommon.Helper.PropertiesHelper.GetPropertyObjectFromList(oldProps, typeof(ICAConnectionProperties));
                if (icaProps == null)
                    icaProps = new ICAConnectionProperties();

                // The int is written as decimal text, so 2598 becomes "2598". No range check is
                // made, so 0 or a negative number is stored as given.
                icaProps.Port = port.ToString();
                // The ref outputs tell the caller which data object type and property id the
                // returned object belongs to. For any other protocol they are left untouched and
                // null is returned.
                propType = typeof(ICAConnectionProperties);
                propertiesId = NodeRolePropertyIds.ICA_Connection;
                return icaProps;
            }

            return null;
        }

        #endregion

    }
}
