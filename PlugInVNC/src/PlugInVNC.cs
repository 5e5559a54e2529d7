/*
 * Registers a VNC remote-access module with the host by answering a set of plug-in interfaces. It
 * exposes one node role, the image for that role, the VNC protocol and three property pages tied
 * to that role. The same role id, image id and property id link these answers together. The
 * component check tries to create the VNC ActiveX viewer and offers a button that registers the
 * control DLL with regsvr32. The port and reference-id methods read or rewrite the stored VNC
 * connection properties. No state is shared between calls except the constant license key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using System.Security.Principal;
using CommonHelper;
using CommonHelper.Helper;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminCommon.Interfaces;
using CloudAdminCommon.Helper;
using DevExpress.Utils.Svg;
using AxViewerX;
using System.Reflection;
using System.IO;

namespace PlugInVNC
{
    /// <summary>
    /// This class is the access point to provide the VNC module to the vSIT
    /// </summary>
    public class PlugInVNC : IPlugIn, IPlugInNodeRoles, IPlugInNodeRoleProperties, IPlugInImages, IPlugInComponentCheck, 
        IPlugInConnectionControl, IPlugInConnectionPort, IPlugInCheckReferenceIds, IPlugInProtocols
    {
        #region | Members

        /// <summary>
        /// Passed only to GetVersion, which writes it into the private licenseKey field of the
        /// ActiveX host before the control is created.
        /// </summary>
        private const string VNCLICENSEKEY = "{VNC-LICENSE-KEY-PLACEHOLDER}";

        #endregion

        #region Interface IPlugin

        /// <summary>
        /// Readonly plugin name
        /// </summary>
        /// <returns></returns>
        public String PlugInName
        {
            get
            {
                return Properties.Resources.PlugIn_Name;
            }
        }

        /// <summary>
        /// Provide the PlugInType
        /// </summary>
        public PlugInTypes PlugInType
        {
            get
            {
                return PlugInTypes.RemoteAccess;
            }
        }

        /// <summary>
        /// Defines if the PlugIn can be disabled by the user or if it has to be always active.
        /// </summary>
        public Boolean PlugInDisableAllowed
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Image of the plugin that will be shown in ConfigX with users
        /// </summary>
        public SvgImage PlugInImage
        {
            get
            {
                return Properties.Resources.Protocol_Vnc;
            }
        }

        #endregion


        #region Interface IPlugInNodeRoleProperties

        /// <summary>
        /// Fills all the NodeRoleProperties that the PlugIn provides
        /// </summary>
        /// <returns></returns>
        public List<INodeRoleProperties> GetPlugInNodeRoleProperties()
        {

            // Builds three property pages for the VNC role: connection, experience and resources.
            // Each page applies to connection folders and single connections, and each has its own
            // data object, control name and help topic (2201 to 2203).
            List<INodeRoleProperties> roleProps = new List<INodeRoleProperties>();
            NodeRoleProperties prop = new NodeRoleProperties();

            #region | VNC - ConnectionProperties

            // Both node types are listed, so the page can be set on a folder of connections as
            // well as on a single connection.
            prop.NodeTypeIdList = new List<Guid>();
            prop.NodeTypeIdList.Add(NodeTypeIds.FolderConnections);
            prop.NodeTypeIdList.Add(NodeTypeIds.Connection);

            prop.RolePropertiesId = NodeRolePropertyIds.VNC_Connection;
            prop.Text = Properties.Resources.NodeRoleProperties_VNC_Connection_Text;
            prop.NodeRoleId = NodeRoleIds.RemoteAccessVNC;
            // The control is given as a full type name string, not as a type reference, so a
            // rename of the control class must be mirrored here.
            prop.PropertyControlFullname = "PlugInVNC.Controls.ConnectionPropertiesControl";
            prop.PropertyDataObject = new DataObjects.VNCConnectionProperties();
            prop.AllowedUsageType = PropertiesAllowedUsageTypes.UserRights;
            prop.HelpTopicId = 2201;

            roleProps.Add(prop);

            #endregion

            #region | VNC - ExperienceProperties

            // A fresh instance is created for each page so the entry already added to the list
            // keeps its own values.
            prop = new NodeRoleProperties();
            prop.NodeTypeIdList = new List<Guid>();
            prop.NodeTypeIdList.Add(NodeTypeIds.FolderConnections);
            prop.NodeTypeIdList.Add(NodeTypeIds.Connection);

            prop.RolePropertiesId = NodeRolePropertyIds.VNC_Experience;
            prop.Text = Properties.Resources.NodeRoleProperties_VNC_Experience_Text;
            prop.NodeRoleId = NodeRoleIds.RemoteAccessVNC;
            prop.PropertyControlFullname = "PlugInVNC.Controls.ExperiencePropertiesControl";
            prop.PropertyDataObject = new DataObjects.VNCExperienceProperties();

            prop.AllowedUsageType = PropertiesAllowedUsageTypes.UserRights;
            prop.HelpTopicId = 2202;

             roleProps.Add(prop);

            #endregion

            #region | VNC - ResourcesProperties

            prop = new NodeRoleProperties();
            prop.NodeTypeIdList = new List<Guid>();
            prop.NodeTypeIdList.Add(NodeTypeIds.FolderConnections);
            prop.NodeTypeIdList.Add(NodeTypeIds.Connection);

            prop.RolePropertiesId = NodeRolePropertyIds.VNC_Resources;
            prop.Text = Properties.Resources.NodeRoleProperties_VNC_Resources_Text;
            prop.NodeRoleId = NodeRoleIds.RemoteAccessVNC;
            prop.PropertyControlFullname = "PlugInVNC.Controls.ResourcesPropertiesControl";
            prop.PropertyDataObject = new DataObjects.VNCResourcesProperties();

            prop.AllowedUsageType = PropertiesAllowedUsageTypes.UserRights;
            prop.HelpTopicId = 2203;

            roleProps.Add(prop);

            #endregion

            return roleProps;
        }

        #endregion


        #region Interface IPlugInNodeRoles

        /// <summary>
        /// Fills all the NodeRoles that the PlugIn provides
        /// </summary>
        /// <returns></returns>
        public List<CloudAdminAPI.Interfaces.INodeRole> GetPlugInNodeRoles()
        {
            List<INodeRole> nodeRoles = new List<INodeRole>();

            #region | VNC - Connection

            // The ImageId here matches the id that GetPlugInImages registers, which lets the host
            // find the icon for this role.
            NodeRole role = new NodeRole();
            role.NodeRoleId = NodeRoleIds.RemoteAccessVNC;
            role.NodeRoleGroupId = NodeRoleGroupIds.RemoteAccess;
            role.Text = Properties.Resources.NodeRole_VNC_Text;
            role.ImageId = ImageIds.NodeRole_VNC;
        
            nodeRoles.Add(role);

            #endregion

            return nodeRoles;
        }

        #endregion
        #region Interface IPlugInImages

        /// <summary>
        /// Fills all the Images that the PlugIn provides
        /// </summary>
        /// <returns></returns>
        public List<IBaseImage> GetPlugInImages()
        {
            List<IBaseImage> imageList = new List<IBaseImage>();

            #region | VNC icon

            // Returns one image, the same SVG used for PlugInImage and the protocol entry, named
            // with the role text.
            BaseImage baseImage = new BaseImage();
            baseImage.ImageId = ImageIds.NodeRole_VNC;
            baseImage.SvgImage = Properties.Resources.Protocol_Vnc;
            baseImage.Name = Properties.Resources.NodeRole_VNC_Text;
            imageList.Add(baseImage);

            #endregion

            return imageList;
        }

        #endregion

        #region Interface IPlugInProtocols

        /// <summary>
        /// List of the connection protocols supported by the plugin
        /// </summary>
        public List<IConnectionProtocol> GetPlugInProtocols()
        {
            // Returns a single entry for the VNC protocol, bound to the same node role id used in
            // GetPlugInNodeRoles.
            return new List<IConnectionProtocol>
            {
                new ConnectionProtocolProperties(ConnectionProtocols.VNC, 
                    "VNC",
                    Properties.Resources.Protocol_Vnc, 
                    true, 
                    NodeRoleIds.RemoteAccessVNC,
                    true)
            };
        }
        #endregion
        #region | Function | ExecuteCheck

        /// <summary>
        /// Checks if the plugin or it's environment has configuration errors.
        /// </summary>
        public List<ComponentCheckData> ExecuteCheck()
        {
            // A null result means the viewer control could not be created; any non-null value
            // counts as correct, because GetVersion returns no version text.
            string version = GetVersion();

             // The fix button is shown in both outcomes and is wired to buttonFix_Click, which
             // tries to register the control DLL.
             ComponentCheckData pluginComponentData = new ComponentCheckData() 
             { 
                 Category = Properties.Resources.NodeRole_VNC_Text,
                 ShowFixButton = true,
                 FixButtonText = "Register Dll",
                 FixButtonClick = (this.buttonFix_Click)
             };
            
            List<ComponentCheckData> pluginComponentList = new List<ComponentCheckData>() { pluginComponentData };

            if (version != null)
            {
                pluginComponentData.Result = ComponentCheckResult.Correct;
                pluginComponentData.Text = Properties.Resources.VersionCorrect;
            }
            else
            {
                pluginComponentData.Result = ComponentCheckResult.Problem;
                pluginComponentData.Text = Properties.Resources.VersionError;
            }

            return pluginComponentList;
        }

        /// <summary>
        /// Chooses the DLL by the bitness of the running process, not of the OS. A 32-bit process
        /// on 64-bit Windows still gets scvncctrl.dll.
        /// </summary>
        public static string GetControlDllname()
        {

            if (!Environment.Is64BitProcess)
                return "scvncctrl.dll";
            else
                return "scvncctrl64.dll";
        }


        private void buttonFix_Click(object sender, EventArgs e)
        {
           
            // Registration is tried only when the current Windows identity is in the built-in
            // Administrators role; otherwise an error message is posted and nothing runs.
            WindowsPrincipal windowsPrincipal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            if (windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                string strScvncctrlDll = GetControlDllname();
                // The DLL is looked up next to the application executable, using the same bitness
                // choice as GetControlDllname.
                string strFullname = Path.Combine(System.Windows.Forms.Application.StartupPath, strScvncctrlDll);

                if (File.Exists(strFullname))
                {
                    // The path is wrapped in quotes so a startup folder that contains spaces
                    // reaches regsvr32 as one argument. ErrorDialog is off, so a start failure
                    // raises an exception instead of showing a system dialog.
                    ProcessStartInfo ProcessInfo = new ProcessStartInfo("regsvr32.exe", "\"" + strFullname + "\"") { ErrorDialog = false };
                    Process process = new Process() { StartInfo = ProcessInfo };
                    try
                    {
                        process.Start();
                        // Waits at most 10 seconds. The exit code is not read, so success is not
                        // confirmed here; running the component check again shows whether the
                        // control now loads.
                        process.WaitForExit(10000);
                    }
                    catch (Exception)
                    {
                        // Only a failure to start the process lands here. A regsvr32 run that
                        // starts but fails is not reported by this method.
                        MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, Properties.Resources.MessageHeader_ErrorFixingProblem, Properties.Resources.Message_CouldNotStartRegsvr32);
                    }

                }
                else
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, Properties.Resources.MessageHeader_ErrorFixingProblem, String.Format(Properties.Resources.Message_ScvncctrlDoesNotExist, strScvncctrlDll));
                    return;
                }
            }
            else
            {

                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, Properties.Resources.MessageHeader_ErrorFixingProblem, Properties.Resources.Message_NoAdminRights);
                return;
            }
             
        }

        public string GetVersion()
        {

            // Kept outside the try block so the finally block can dispose the control whether
            // creation succeeded or threw.
            AxCSC_ViewerXControl viewerXAX = null;
            try
            {


                viewerXAX = new AxCSC_ViewerXControl();

                // Writes the license key into the private licenseKey field of AxHost through
                // reflection. If that field is not found, the null-conditional call skips the
                // write and creation goes ahead without it.
                typeof(System.Windows.Forms.AxHost).GetField("licenseKey", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(viewerXAX, VNCLICENSEKEY);
                
                ((System.ComponentModel.ISupportInitialize)(viewerXAX)).BeginInit();
                ((System.Windows.Forms.Control)(viewerXAX)).CreateControl();
                ((System.ComponentModel.ISupportInitialize)(viewerXAX)).EndInit();

                // Returning inside the try still runs the finally block, so the control is
                // disposed before the caller sees the result.
                return "";
            }
            catch (Exception)
            {

            }
            finally
            {
                // Disposal runs on both paths, so the check leaves no live ActiveX instance
                // behind.
                if (viewerXAX != null)
                    viewerXAX.Dispose();
            }
            return null;
        }

        #endregion
        #region | IPlugInConnectionControl implementation

        /// <summary>
        /// Fills the sessioncontrol dependent upon the selected protocol
        /// </summary>
        /// <param name="protocol"></param>
        /// <returns></returns>
        public IClientControl GetClientControl(ConnectionProtocols protocol)
        {

            // Only the VNC protocol gets a client control; any other protocol yields null.
            if (protocol == ConnectionProtocols.VNC)
                return new Controls.VNCClientControl();

            return null;
        }

        #endregion
        #region    | IPlugInConnectionPort Implementation

        /// <summary>
        /// Returns the current port for the given protocol within the properties
        /// </summary>
        /// <param name="protocol">Session protocol</param>
        /// <param name="properties">Properties of the session</param>
        /// <returns></returns>
        public string GetPort(ConnectionProtocols protocol, List<Object> properties)
        {
            // Returns an empty string both for a non-VNC protocol and when the list holds no VNC
            // connection properties, so callers cannot tell these cases apart.
            if (protocol == ConnectionProtocols.VNC)
            {
                // The lookup is by type, so only the VNC connection properties object in the list
                // is read.
                DataObjects.VNCConnectionProperties props = (DataObjects.VNCConnectionProperties)PropertiesHelper.GetPropertyObjectFromList(properties, typeof(DataObjects.VNCConnectionProperties));
                if (props == null)
                    return string.Empty;
                else
                    return props.Port;
            }

            return string.Empty;
        }

        /// <summary>
        /// Sets the port for the given protocol into the list of existing properties.
        /// </summary>
        /// <param name="protocol">Session protocol</param>
        /// <param name="port">Port for the session</param>
        /// <param name="propType">Return the type of the updated or created object</param>
        /// <param name="propertiesId">Return the propertiesId of the updated or created object</param>
        /// <param name="oldProps">Existing properties of the session</param>
        /// <returns></returns>
        public object SetPort(ConnectionProtocols protocol, int port, ref Type propType, ref Guid propertiesId, List<Object> oldProps)
        {
            // Reuses the existing VNC connection properties from oldProps if there are any,
            // otherwise starts from a new default object. Only the port is changed. For example,
            // port 5900 is stored as the string "5900".
            if (protocol == ConnectionProtocols.VNC)
            {
                DataObjects.VNCConnectionProperties props = (DataObjects.VNCConnectionProperties)PropertiesHelper.GetPropertyObjectFromList(oldProps, typeof(DataObjects.VNCConnectionProperties));
                if (props == null)
                    props = new DataObjects.VNCConnectionProperties();

                props.Port = port.ToString();
                // The ref outputs tell the caller which type and property id the returned object
                // belongs to; for other protocols they are left untouched and null is returned.
                propType = typeof(DataObjects.VNCConnectionProperties);
                propertiesId = NodeRolePropertyIds.VNC_Connection;

                return props;
            }

            return null;
        }

        #endregion
        #region   | IPlugInCheckReferenceIds Implementation

        /// <summary>
        /// Order to check all references to the given reference ids.
        /// </summary>
        /// <param name="props">Properties to check</param>
        /// <param name="idsChanged">List of reference ids that have been changed</param>
        public void CheckReferenceIds(IPropertiesItemData props, Dictionary<Guid, Guid> idsChanged)
        {
            // Only VNC connection property records are handled. Their XML is deserialized, and the
            // proxy credentials id is remapped if it is one of the changed ids.
            if (props.PropertiesId == NodeRolePropertyIds.VNC_Connection)
            {
                DataObjects.VNCConnectionProperties properties = (DataObjects.VNCConnectionProperties)SerializerFunctions.GetObjectFromXmlString(typeof(DataObjects.VNCConnectionProperties), props.XmlData);
                // For example, if idsChanged maps A to B and ProxyCredentialsId is A, it becomes B
                // and the XML is rewritten. If there is no match, XmlData is left exactly as it
                // was.
                if (idsChanged.ContainsKey(properties.ProxyCredentialsId))
                {
                    properties.ProxyCredentialsId = idsChanged[properties.ProxyCredentialsId];
                    props.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(DataObjects.VNCConnectionProperties), properties);
                }
            }
        }

        #endregion
    }
}
