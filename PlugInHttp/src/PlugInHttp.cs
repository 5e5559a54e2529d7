/*
 * Registers an HTTP/S remote-access plug-in with the host by answering its interface queries: the
 * node roles, property pages, images and protocol it contributes, which browser-engine DLLs to
 * load, and which client control to create. The node role id RemoteAccessHTTP ties the pieces
 * together, since the role, the connection property page and the protocol entry all refer to it.
 * The image id NodeRole_HTTP links the role to its registered image. The DLL list is built from
 * HttpSettings read through Helper.HttpConfigDataAccessor at call time.
 */
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Interfaces;
using System.Collections.Generic;

namespace PlugInHttp
{
    public class PlugInHttp : IPlugIn, IPlugInNodeRoleProperties, IPlugInNodeRoles, IPlugInImages, IPlugInConnectionControl, IPlugInProtocols, IPlugInRegisterAdditionalPlugIns
    {
        public string PlugInName { get { return Properties.Resources.PlugIn_Name; } }
        public DevExpress.Utils.Svg.SvgImage PlugInImage { get { return Properties.Resources.Protocol_Http; } }
        public PlugInTypes PlugInType { get { return PlugInTypes.RemoteAccess; } }
        public bool PlugInDisableAllowed { get { return false; } }

        /// <summary>
        /// Returns list of available tree-nodes with their connection properties
        /// </summary>
        /// <returns>Data objects that support the interface <see cref="INodeRoleProperties"/></returns>
        public List<CloudAdminAPI.Interfaces.INodeRoleProperties> GetPlugInNodeRoleProperties()
        {
            // Builds two entries: a connection-level page for connection folders and connections,
            // and a general page under the settings node.
            List<CloudAdminAPI.Interfaces.INodeRoleProperties> result = [];

            // HTTP Connection
            NodeRoleProperties nodeRoleProp = new()
            {
                NodeTypeIdList = [NodeTypeIds.FolderConnections, NodeTypeIds.Connection],
                RolePropertiesId = NodeRolePropertyIds.HTTP_General,
                AllowedUsageType = PropertiesAllowedUsageTypes.ConnectionOnly,
                PropertyControlFullname = "PlugInHttp.Controls.ConnectionPropertiesControl",
                PropertyDataObject = new global::PlugInHttp.DataObjects.HttpConnectionProperties(),
                Text = Properties.Resources.NodeRoleProperties_HTTP_General_Text,
                NodeRoleId = NodeRoleIds.RemoteAccessHTTP,
                HelpTopicId = 2101
            };
            // Added before the variable is reassigned; the new() below creates a separate object,
            // so this entry is not changed by the settings entry.
            result.Add(nodeRoleProp);

            // Settings|HTTP Connection
            nodeRoleProp = new()
            {
                NodeTypeId = NodeTypeIds.Settings,
                RolePropertiesId = NodeRolePropertyIds.UserSettings_Http,
                PropertyControlFullname = "PlugInHttp.Settings.HttpSettingsControl",
                AllowedUsageType = PropertiesAllowedUsageTypes.GeneralOnly,
                Text = Properties.Resources.NodeRole_HTTP_Text,
                PropertyDataObject = new global::PlugInHttp.DataObjects.HttpSettings(),
                NodeRoleId = NodeRoleIds.UserSettings,
                ShowAlways = true,
                HelpTopicId = 8956
            };
            // The settings page hangs off NodeRoleIds.UserSettings rather than the HTTP role, is
            // limited to general usage and has ShowAlways set.
            result.Add(nodeRoleProp);



            // Return the data.
            return result;
        }

        /// <summary>
        /// Returns the Node-Roles
        /// </summary>
        /// <returns></returns>
        public List<CloudAdminAPI.Interfaces.INodeRole> GetPlugInNodeRoles()
        {
            List<CloudAdminAPI.Interfaces.INodeRole> result = [];

            // The only role returned; its ImageId must match the image registered in
            // GetPlugInImages for the role to find its icon.
            result.Add(new CloudAdminAPI.DataObjects.NodeRole() { NodeRoleId = NodeRoleIds.RemoteAccessHTTP, NodeRoleGroupId = NodeRoleGroupIds.RemoteAccess, Text = Properties.Resources.NodeRole_HTTP_Text, ImageId = ImageIds.NodeRole_HTTP });

            return result;
        }

        /// <summary>
        /// Returns a list of additional images specific to this PlugIn
        /// </summary>
        /// <returns>List of <see cref="IBaseImage"/></returns>
        public List<CloudAdminAPI.Interfaces.IBaseImage> GetPlugInImages()
        {
            List<CloudAdminAPI.Interfaces.IBaseImage> result = [];
            // Uses the same SVG as PlugInImage, registered under the id that the HTTP node role
            // refers to.
            result.Add(new BaseImage() { SvgImage = Properties.Resources.Protocol_Http, ImageId = ImageIds.NodeRole_HTTP, Name = Properties.Resources.NodeRole_HTTP_Text });
            return result;
        }

        /// <summary>
        /// Each enabled engine flag adds one DLL file name, in the fixed order IE, Chromium, Edge,
        /// Gecko. For example, with only ActivateChromium and ActivateEdge set, the result is
        /// PlugInHttpChromium.dll then PlugInHttpEdge.dll. With every flag off, the list is empty.
        /// </summary>
        public List<string> RegisterPlugInDllNames()
        {
            List<string> result = [];
            DataObjects.HttpSettings settings = Helper.HttpConfigDataAccessor.HttpSettings;
            if (settings.ActivateIE)
                result.Add("PlugInHttpIE.dll");
            if (settings.ActivateChromium)
                result.Add("PlugInHttpChromium.dll");
            if (settings.ActivateEdge)
                result.Add("PlugInHttpEdge.dll");
            if (settings.ActivateGecko)
                result.Add("PlugInHttpGecko.dll");

            return result;
        }

        /// <summary>
        /// Returns a list of supported protocol objects
        /// </summary>
        /// <returns>Reference to a list of objects listing supported protocols</returns>
        public List<IConnectionProtocol> GetPlugInProtocols()
        {
            // One protocol entry: HTTP, shown as "HTTP/S", bound to the RemoteAccessHTTP role so
            // connections of that role use this protocol.
            return [
                         new CloudAdminAPI.DataObjects.ConnectionProtocolProperties(ConnectionProtocols.HTTP, "HTTP/S", Properties.Resources.Protocol_Http, true, NodeRoleIds.RemoteAccessHTTP, true)
                   ];
        }

        /// <summary>
        /// Creates a new HttpClientControl on every call for HTTP. Any other protocol gets null, so
        /// callers must check the result.
        /// </summary>
        public IClientControl GetClientControl(ConnectionProtocols protocol)
        {
            if (protocol == ConnectionProtocols.HTTP)
            {
                return new global::PlugInHttp.Controls.HttpClientControl();
            }
            return null;
        }
    }
}
