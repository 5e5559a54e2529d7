/*
 * Converts records from the old data model (connections, folders, credentials, external
 * applications, security groups and assignments, log entries and icons) into the new API's data
 * objects. Old integer IDs of connections, folders, credentials, applications, security groups and
 * security users become Guids through per-kind dictionaries. Each dictionary allocates a Guid the
 * first time an ID is seen and reuses it afterwards, so every Transform call of one migration must
 * go through the same instance for cross-references to match. The constructor caches the three
 * tree roots, and folder IDs of zero or below resolve to them. Most property-set methods fill a
 * typed properties object, serialize it to XML and tag it with a NodeRolePropertyIds value and the
 * mapped item Guid.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CloudAdminAPI;
using CloudAdminCommon.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.BaseIds;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Security;
using UpgradeHelper2012.OldClasses;
using CloudAdminAPI.Security;
using CommonHelper.Helper;
using PlugInRDP.DataObjects;
using PlugInVNC.DataObjects;
using PlugInSSHTelnet.DataObjects;
using PlugInICA.DataObjects;
using PlugInSync.DataObjects;
using PlugInVMware.DataObjects;

namespace UpgradeHelper2012
{
    public partial class TransformProps
    {
        /// <summary>
        /// Read by TransformConnection, TransformFolder and TransformExtApp when they fill
        /// BaseItem.Private. It is a plain field with no setter logic, so it must be set before
        /// those calls, and changing it midway gives a migration with mixed flags.
        /// </summary>
        public bool SetObjectsPrivate;

        /// <summary>
        /// Old connection ID to new Guid, filled only through GetConnectionId. The logbook and
        /// security-assignment transforms also use it, so a logbook entry whose ServerId equals a
        /// connection's old Id links to that connection's Guid.
        /// </summary>
        public Dictionary<int, Guid> dictConnections = new Dictionary<int, Guid>();
        /// <summary>
        /// Old credential ID to new Guid. ID 0 never gets an entry, because GetCredentialsId
        /// returns Guid.Empty for it before touching the dictionary.
        /// </summary>
        public Dictionary<int, Guid> dictCredentials = new Dictionary<int, Guid>();
        /// <summary>
        /// Positive old folder IDs of every folder type share this one map. Zero, negative and -100
        /// IDs are answered before the lookup and never stored.
        /// </summary>
        public Dictionary<int, Guid> dictFolders = new Dictionary<int, Guid>();
        /// <summary>
        /// Old external-application ID to new Guid, filled through GetExtAppId. As with
        /// credentials, 0 is never stored.
        /// </summary>
        public Dictionary<int, Guid> dictApplications = new Dictionary<int, Guid>();
        /// <summary>
        /// Old security group ID to new Guid. The callers in this class catch -1 first and use
        /// AdminGroupId, so -1 does not end up here from them.
        /// </summary>
        public Dictionary<int, Guid> dictSecGroups = new Dictionary<int, Guid>();
        /// <summary>
        /// Old security user ID to new Guid, filled by TransformSecurityGroupUsers through
        /// GetSecurityUserId. Every old ID, including 0 and negatives, gets an entry.
        /// </summary>
        public Dictionary<int, Guid> dictSecUsers = new Dictionary<int, Guid>();
        /// <summary>
        /// Owners collected while credentials are transformed, keyed by the lower-cased owner name.
        /// GetUserId is the only method here that adds to it.
        /// </summary>
        public Dictionary<string, MigrationUser> dictUsers = new Dictionary<string, MigrationUser>();
        public Dictionary<string, MigrationUser> dictExistingUsers = new Dictionary<string, MigrationUser>();

        /// <summary>
        /// These three hold Guid.Empty until the constructor replaces them with the IDs of the
        /// existing root items. GetFolderId returns them for folder IDs of zero or below.
        /// </summary>
        private Guid RootIdConnections = Guid.Empty;
        private Guid RootIdCredentials = Guid.Empty;
        private Guid RootIdApplications = Guid.Empty;

        public TransformProps()
        {
            // The variable names are swapped relative to what they hold. The assignments are still
            // correct: RootIdApplications gets the applications root, and RootIdConnections gets
            // the connections root. GetRootItem runs three times here, once for each tree, so the
            // constructor needs a working DataAccessor.
            IBaseItem rootConnection = DataAccessor.GetRootItem(NodeTypeIds.FolderApplications);
            RootIdApplications = rootConnection.ItemId;
            IBaseItem rootCredentials = DataAccessor.GetRootItem(NodeTypeIds.FolderCredentials);
            RootIdCredentials = rootCredentials.ItemId;
            IBaseItem rootApp = DataAccessor.GetRootItem(NodeTypeIds.FolderConnections);
            RootIdConnections = rootApp.ItemId;
        }

        #region TransformUsageData
        /// <summary>
        /// This only copies the arguments into a new usage record; no ID mapping is done here.
        /// </summary>
        public IPropertiesItemUsage TransformUsageData(Guid itemId, Guid propertiesId, PropertiesUsageTypes usageType, Guid userId)
        {
            PropertiesItemUsage p = new PropertiesItemUsage();
            p.ItemId = itemId;
            p.PropertiesId = propertiesId;
            p.UsageType = usageType;
            p.UserId = userId;
            return p;
        }
        #endregion

        #region TransformPropertiesSets
        #region Credential Properties
        /// <summary>
        /// The returned property set has no ItemId. The caller must set it to the connection the
        /// credentials belong to.
        /// </summary>
        public IPropertiesItemData TransformAssignedConnectionCredentials(int credId)
        {
            // A credId of 0 gives CredentialsId Guid.Empty, and the property set is still built
            // and returned. The caller has to filter out such empty assignments if it does not
            // want them stored.
            PropertiesItemData p = new PropertiesItemData();
            // Assigned Credentials props
            AssignedCredentialsProperties props = new AssignedCredentialsProperties();
            props.CredentialsId = GetCredentialsId(credId);
            // property set
            p.XmlData = SerializerFunctions.GetXmlStringForObject(
                typeof(AssignedCredentialsProperties), props);
            // Connection and folder credential assignments use the same PropertiesId. They differ
            // only in whether this method or the caller fills ItemId.
            p.PropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.CredAssignment;
            return p;
        }
        /// <summary>
        /// Reads only folder.Id. The folder type is fixed to ConnectionFolder, whatever
        /// folder.FolderType says. A positive Id goes through the shared folder dictionary, and
        /// zero or below yields RootIdConnections.
        /// </summary>
        public IPropertiesItemData TransformAssignedFolderCredentials(FolderParams folder, int credId)
        {
            PropertiesItemData p = new PropertiesItemData();
            // Assigned Credentials props
            AssignedCredentialsProperties props = new AssignedCredentialsProperties();
            // As in TransformAssignedConnectionCredentials, credId 0 becomes Guid.Empty, and a new
            // credential ID gets a Guid before the credential itself is transformed.
            props.CredentialsId = GetCredentialsId(credId);
            // folder
            p.PropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.CredAssignment;
            // A folder Id of 0 or below attaches the credentials to the connections root.
            p.ItemId = GetFolderId(folder.Id, FolderTypes.ConnectionFolder);
            // property set
            p.XmlData = SerializerFunctions.GetXmlStringForObject(
                typeof(AssignedCredentialsProperties), props);
            return p;
        }
        #endregion
        #region RDP
        /// <summary>
        /// The per-protocol methods below share one pattern: fill a properties object from the old
        /// params, serialize it to XML, set PropertiesId, and set ItemId through
        /// GetConnectionId(conn.Id). Because that lookup allocates on first use, they can run
        /// before or after TransformConnection for the same conn and still attach to the same
        /// connection Guid.
        /// </summary>
        public IPropertiesItemData TransformRDPGateway(ConnectionParams conn)
        {
            #region RDP_Gateway
            PropertiesItemData p = new PropertiesItemData();
            RDPGatewayProperties props = new RDPGatewayProperties();
            // A TSG credential ID of 0 gives Guid.Empty. Any other ID is mapped through the shared
            // credential dictionary, so the gateway refers to the same Guid the credential later
            // gets.
            props.CredentialsId = GetCredentialsId(conn.RDPAdvancedParams.TSGCredentialsId);
            props.BypassRDG = conn.RDPAdvancedParams.TSGBypass;
            props.LogonType = conn.RDPAdvancedParams.TSGCredMode;
            props.Servername = conn.RDPAdvancedParams.TSGServerName;
            props.UsageType = conn.RDPAdvancedParams.TSGUsageMethod;

            // XmlData is a snapshot of props taken here. Any property assigned to props after this
            // call would not reach the stored set, so new fields must be set above it.
            p.XmlData = SerializerFunctions.GetXmlStringForObject(
                typeof(RDPGatewayProperties), props);
            p.PropertiesId = NodeRolePropertyIds.RDP_Gateway;
            p.ItemId = GetConnectionId(conn.Id);
            #endregion
            return p;
        }
        /// <summary>
        /// The UseStartProgram flag is stored apart from the path and folder, so a program path is
        /// migrated even when starting it was turned off in the old data.
        /// </summary>
        public IPropertiesItemData TransformRDPProgram(ConnectionParams conn)
        {
            #region Program props
            PropertiesItemData p = new PropertiesItemData();
            RDPStartProgramProperties props = new RDPStartProgramProperties();
            props.ExecutablePath = conn.RDPAdvancedParams.StartProgram;
            props.StartFolder = conn.RDPAdvancedParams.WorkDir;
            // Maps the old UseStartProgram flag to StartProgram, while the old StartProgram value,
            // which holds the path, goes to ExecutablePath. The two similar names carry different
            // data.
            props.StartProgram = conn.RDPAdvancedParams.UseStartProgram;

            p.XmlData = SerializerFunctions.GetXmlStringForObject(
                typeof(RDPStartProgramProperties), props);
            p.PropertiesId = NodeRolePropertyIds.RDP_Program;
            p.ItemId = GetConnectionId(conn.Id);
            #endregion
            return p;
        }
        /// <summary>
        /// Authentication is read from RDPAdvancedParams, while every other field here comes from
        /// RDPParams, so both parts of the old connection have to be present.
        /// </summary>
        public IPropertiesItemData TransformRDPConnection(ConnectionParams conn)
        {
            #region RDP Connection Props
            PropertiesItemData p = new PropertiesItemData();
            RDPConnectionProperties props = new RDPConnectionProperties();
            // The RDP settings are copied field for field with no mapping. The old and new members
            // must already have compatible types, because the compiler accepts nothing else.
            props.Authentication = conn.RDPAdvancedParams.AuthenticationLevel;
            props.Compression = conn.RDPParams.Compression;
            props.ConnectToConsole = conn.RDPParams.Console;
            props.DisableCredSSP = conn.RDPParams.DisableCredSspSupport;
            // If the old port is not convertible to an int, the exception is swallowed and Port
            // keeps its default from RDPConnectionProperties.
            try
            {
                props.Port = Convert.ToInt32(conn.RDPParams.Port);
            }
            catch (Exception) { ;}
            props.ReconnectIfConnectionDroped = conn.RDPParams.ReconnectIfDropped;
            props.UseMultiMonitor = conn.RDPParams.UseMultimon;
            // property set
            p.XmlData = SerializerFunctions.GetXmlStringForObject(
                typeof(RDPConnectionProperties), props);
            p.PropertiesId = NodeRolePropertyIds.RDP_Connection;
            p.ItemId = GetConnectionId(conn.Id);
            #endregion
            return p;
        }
        /// <summary>
        /// Several fields change name on the way: WindowDrag becomes ShowContentsWhileDraging,
        /// Themes becomes VisualStyles, and the Enable* flags drop their prefix. The values
        /// themselves are copied unchanged.
        /// </summary>
        public IPropertiesItemData TransformRDPExperience(ConnectionParams conn)
        {
            #region RDP_Experience
            PropertiesItemData p = new PropertiesItemData();
            RDPExperienceProperties props = new RDPExperienceProperties();
            props.BitmapCaching = conn.RDPParams.BitmapCaching;
            props.ColorDepth = conn.RDPParams.ColorDepth;
            props.DesktopBackground = conn.RDPParams.DesktopBackground;
            props.DesktopComposition = conn.RDPParams.EnableDesktopComposition;
            props.DirectX = conn.RDPParams.DirectX;
            props.FontSmoothing = conn.RDPParams.EnableFontSmoothing;
            props.ShowContentsWhileDraging = conn.RDPParams.WindowDrag;
            props.SmartSizing = conn.RDPParams.SmartSizing;
            props.VisualStyles = conn.RDPParams.Themes;
            // property set
            p.XmlData = SerializerFunctions.GetXmlStringForObject(
                typeof(RDPExperienceProperties), props);
            p.PropertiesId = NodeRolePropertyIds.RDP_Experience;
            p.ItemId = GetConnectionId(conn.Id);
            #endregion
            return p;
        }
        /// <summary>
        /// Each device and redirection setting is copied one to one into the new local-resources
        /// set. None of them is converted.
        /// </summary>
        public IPropertiesItemData TransformRDPLocalResources(ConnectionParams conn)
        {
            #region RDP_LocalResources
            PropertiesItemData p = new PropertiesItemData();
            RDPLocalResourcesProperties props = new RDPLocalResourcesProperties();
            props.ClipBoard = conn.RDPParams.ClipBoard;
            props.KeyboardMode = conn.RDPParams.KeyboardMode;
            props.LocalDrives = conn.RDPParams.LocalDrives;
            props.PlugAndPlayDevices = conn.RDPParams.PlugAndPlayDevices;
            props.Printer = conn.RDPParams.Printer;
            props.RemoteAudioPlayback = conn.RDPParams.RemoteAudioPlayback;
            props.RemoteAudioRecording = conn.RDPParams.RemoteAudioRecording;
            props.Serial = conn.RDPParams.Serial;
            props.SmartCard = conn.RDPParams.SmartCard;
            // property set
            p.XmlData = SerializerFunctions.GetXmlStringForObject(
                typeof(RDPLocalResourcesProperties), props);
            p.PropertiesId = NodeRolePropertyIds.RDP_Resources;
            p.ItemId = GetConnectionId(conn.Id);
            #endregion
            return p;
        }
        #endregion
        #region VNC
        /// <summary>
        /// Combines authentication, encoding, port and proxy settings into one connection set. Only
        /// the encoding is cast and only the proxy credential ID is mapped.
        /// </summary>
        public IPropertiesItemData TransformVNCConnection(ConnectionParams conn)
        {
            #region VNC Connection
            PropertiesItemData p = new PropertiesItemData();
            VNCConnectionProperties props = new VNCConnectionProperties();
            props.AuthenticationMode = conn.VNCParams.Authentication;
            props.CopyRect = conn.VNCParams.CopyRect;
            // The old encoding value is cast directly, so this relies on both enums having the
            // same numeric values.
            props.Encoding = (VNCEncoding)conn.VNCParams.Encoding;
            props.Port = conn.VNCParams.Port;
            // A proxy credential ID of 0 becomes Guid.Empty, meaning no stored proxy credential.
            // Other IDs share the credential dictionary with connection and gateway credentials.
            props.ProxyCredentialsId = GetCredentialsId(conn.VNCParams.ProxyCredentialsId);
            props.ProxyIP = conn.VNCParams.ProxyIP;
            props.ProxyPort = conn.VNCParams.ProxyPort;
            props.ProxyType = conn.VNCParams.ProxyType;
            props.SharedConnection = conn.VNCParams.SharedConnection;
            // property set
            p.XmlData = SerializerFunctions.GetXmlStringForObject(
                typeof(VNCConnectionProperties), props);
            p.PropertiesId = NodeRolePropertyIds.VNC_Connection;
            p.ItemId = GetConnectionId(conn.Id);
            #endregion
            return p;
        }
        /// <summary>
        /// Cursor and mouse settings change names: CursorShape becomes CursorShapeType, Cursor
        /// becomes CursorType, Emulate3Button becomes MouseButtonEmulation and SwapButtons becomes
        /// SwapMouseButtons.
        /// </summary>
        public IPropertiesItemData TransformVNCResources(ConnectionParams conn)
        {
            #region VNC Resources
            PropertiesItemData p = new PropertiesItemData();
            VNCResourcesProperties props = new VNCResourcesProperties();
            props.Clipboard = conn.VNCParams.Clipboard;
            props.CursorShapeType = conn.VNCParams.CursorShape;
            props.CursorType = conn.VNCParams.Cursor;
            props.MouseButtonEmulation = conn.VNCParams.Emulate3Button;
            props.SwapMouseButtons = conn.VNCParams.SwapButtons;
            // property set
            p.XmlData = SerializerFunctions.GetXmlStringForObject(
                typeof(VNCResourcesProperties), props);
            p.PropertiesId = NodeRolePropertyIds.VNC_Resources;
            p.ItemId = GetConnectionId(conn.Id);
            #endregion
            return p;
        }
        /// <summary>
        /// Besides the direct copies, the only derived value here is DSMPlugin, which comes from
        /// the old key-storage setting.
        /// </summary>
        public IPropertiesItemData TransformVNCExperience(ConnectionParams conn)
        {
            #region VNC Experience
            PropertiesItemData p = new PropertiesItemData();
            VNCExperienceProperties props = new VNCExperienceProperties();
            props.AutoSizeMode = conn.VNCParams.AutoSizeMode;
            props.ColorMode8Bit = conn.VNCParams.Enable8BitColor;
            props.CustomCompression = conn.VNCParams.CustomCompression;
            props.CustomCompressionValue = conn.VNCParams.CustomCompressionValue;
            props.CustomJpegQuality = conn.VNCParams.JPEGCompression;
            props.CustomJpegQualityValue = conn.VNCParams.JPEGCompressionValue;
            // The key path is copied whatever the key-storage mode is. When DSMPlugin ends up as
            // None, the path is kept but no plugin is selected.
            props.MSRC4KeyPath = conn.VNCParams.DSMKeyPath;
            // Only File storage maps to the MSRC4 plugin with its key file. Every other key-storage
            // value becomes None.
            props.DSMPlugin = (conn.VNCParams.DSMKeyStorage == VNCDSMKeyStorage.File ? VNCDSMPlugin.MSRC4 : VNCDSMPlugin.None);
            props.ViewOnly = conn.VNCParams.ViewOnly;
            // property set
            p.XmlData = SerializerFunctions.GetXmlStringForObject(
                typeof(VNCExperienceProperties), props);
            p.PropertiesId = NodeRolePropertyIds.VNC_Experience;
            p.ItemId = GetConnectionId(conn.Id);
            #endregion
            return p;
        }
        #endregion
        #region SSH
        /// <summary>
        /// The SSH set holds only compression, port and the saved PuTTY session name. All three are
        /// copied unchanged.
        /// </summary>
        public IPropertiesItemData TransformSSHConnection(ConnectionParams conn)
        {
            #region SSH Connection
            PropertiesItemData p = new PropertiesItemData();
            SSHConnectionProperties props = new SSHConnectionProperties();
            props.Compression = conn.SSHParams.Compression;
            props.Port = conn.SSHParams.Port;
            props.PuTTYSession = conn.SSHParams.PuTTYSession;
            // property set
            p.XmlData = SerializerFunctions.GetXmlStringForObject(
                typeof(SSHConnectionProperties), props);
            p.PropertiesId = NodeRolePropertyIds.SSH_Connection;
            p.ItemId = GetConnectionId(conn.Id);
            #endregion
            return p;
        }
        #endregion
        #region Telnet
        /// <summary>
        /// Telnet has no compression setting, so the set carries only the port and the PuTTY
        /// session name.
        /// </summary>
        public IPropertiesItemData TransformTelnetConnection(ConnectionParams conn)
        {
            #region Telnet Connection
            PropertiesItemData p = new PropertiesItemData();
            TelnetConnectionProperties props = new TelnetConnectionProperties();
            props.Port = conn.TelnetParams.Port;
            props.PuTTYSession = conn.TelnetParams.PuTTYSession;
            // property set
            p.XmlData = SerializerFunctions.GetXmlStringForObject(
                typeof(TelnetConnectionProperties), props);
            p.PropertiesId = NodeRolePropertyIds.Telnet_Connection;
            p.ItemId = GetConnectionId(conn.Id);
            #endregion
            return p;
        }
        #endregion
        #region ICA
        /// <summary>
        /// ICA colour depth, encryption, port and smart sizing are copied without conversion into
        /// one connection set.
        /// </summary>
        public IPropertiesItemData TransformICAConnection(ConnectionParams conn)
        {
            #region ICA Connection
            PropertiesItemData p = new PropertiesItemData();
            ICAConnectionProperties props = new ICAConnectionProperties();
            props.ColorDepth = conn.ICAParams.ColorDepth;
            props.Encryption = conn.ICAParams.Encryption;
            props.Port = conn.ICAParams.Port;
            props.SmartSizing = conn.ICAParams.SmartSizing;
            // property set
            p.XmlData = SerializerFunctions.GetXmlStringForObject(
                typeof(ICAConnectionProperties), props);
            p.PropertiesId = NodeRolePropertyIds.ICA_Connection;
            p.ItemId = GetConnectionId(conn.Id);
            #endregion
            return p;
        }
        /// <summary>
        /// RemoteAudio is renamed Audio. The port and drive settings keep their names.
        /// </summary>
        public IPropertiesItemData TransformICAResources(ConnectionParams conn)
        {
            #region ICA Resources
            PropertiesItemData p = new PropertiesItemData();
            ICAResourcesProperties props = new ICAResourcesProperties();
            props.Audio = conn.ICAParams.RemoteAudio;
            props.COMPort = conn.ICAParams.COMPort;
            props.LocalDrives = conn.ICAParams.LocalDrives;
            props.LPTPort = conn.ICAParams.LPTPort;
            props.Printer = conn.ICAParams.Printer;
            // property set
            p.XmlData = SerializerFunctions.GetXmlStringForObject(
                typeof(ICAResourcesProperties), props);
            p.PropertiesId = NodeRolePropertyIds.ICA_Resources;
            p.ItemId = GetConnectionId(conn.Id);
            #endregion
            return p;
        }
        #endregion
        #endregion
        #region TransformConnection
        /// <summary>
        /// Builds the complete new connection in one call: BaseItem, four required property
        /// objects, and a Properties list with the settings of every protocol, whatever the
        /// connection's DefaultProtocol is. The list repeats the mappings of the per-protocol
        /// Transform methods, but its entries are plain objects without XmlData, PropertiesId or
        /// ItemId.
        /// </summary>
        public ConnectionParameter TransformConnection(ConnectionParams oldParams)
        {
            ConnectionParameter p = new ConnectionParameter();
            p.BaseItem = new BaseItem();
            p.BaseItem.Description = oldParams.GeneralParams.Description;
            // 8602 is the old node type passed for connections. It is not one of the folder types,
            // so only a Guid string yields an image, and otherwise the default connection icon is
            // used.
            p.BaseItem.ImageId = GetImageId(oldParams.GeneralParams.IconId, 8602);
            if (Guid.Empty.Equals(p.BaseItem.ImageId))
            {
                p.BaseItem.ImageId = ImageIds.Connection;
            }
            // If a per-protocol Transform, a logbook entry or a security assignment already asked
            // for this old Id, the Guid allocated then is reused here.
            p.BaseItem.ItemId = GetConnectionId(oldParams.Id);
            p.BaseItem.NodeTypeId = NodeTypeIds.Connection;
            // A ParentId of 0 or below puts the connection under the connections root.
            p.BaseItem.ParentItemId = GetFolderId(oldParams.ParentId, FolderTypes.ConnectionFolder);
            p.BaseItem.Private = SetObjectsPrivate;
            // OrderNum and SortAlpha are copied unchanged, so the order of siblings depends only
            // on the old values.
            p.BaseItem.Sequence = oldParams.OrderNum;
            p.BaseItem.Sort = oldParams.SortAlpha;
            p.BaseItem.Text = oldParams.GeneralParams.ConnectionName;
            // Guid.Empty as UserId leaves the connection without an owner.
            p.BaseItem.UserId = Guid.Empty;
            // region required properties are here!! -----------------------------------------------------------------------////

            #region Add the conmnection with credentials, General and Display
            p.ConnectionCredentialsProperties = new AssignedCredentialsProperties();
            // Credential ID 0 gives Guid.Empty. UseMainCredentials is set to false in every case,
            // so no old setting can turn it on.
            p.ConnectionCredentialsProperties.CredentialsId = GetCredentialsId(oldParams.CredentialsParams.CredentialsId);
            p.ConnectionCredentialsProperties.UseMainCredentials = false;

            // required General --------------------------------
            p.ConnectionExtAppProperties = new ConnectionExtAppProperties();
            // An external application ID of 0 gives Guid.Empty, meaning no application is linked.
            // A non-zero ID shares its Guid with TransformExtApp for that ID.
            p.ConnectionExtAppProperties.ExtAppId = GetExtAppId(oldParams.ExtAppParams.ExternalAppId);
            p.ConnectionExtAppProperties.Port = oldParams.ExtAppParams.Port;
            // required properties --------------------------------
            p.ConnectionProperties = new ConnectionProperties();
            p.ConnectionProperties.Destination = oldParams.GeneralParams.ServerName;
            p.ConnectionProperties.MacAddress = oldParams.GeneralParams.MACAddress;
            // TransformProtocol is a numeric cast, so the protocol enum values must line up
            // between the old and new types.
            p.ConnectionProperties.Protocol = TransformProtocol(oldParams.GeneralParams.DefaultProtocol);
            p.ConnectionProperties.Url = oldParams.GeneralParams.MgmtBoardUrl;
            // required prepost app props --------------------------------
            p.ConnectionPrePostAppProperties = new ConnectionPrePostAppProperties();
            // Pre- and post-start applications map the same way as the main external application:
            // 0 gives Guid.Empty, and other IDs reuse or allocate a Guid in dictApplications.
            p.ConnectionPrePostAppProperties.PostStartAppId = GetExtAppId(oldParams.GeneralParams.PostExtAppId);
            p.ConnectionPrePostAppProperties.PreStartAppId = GetExtAppId(oldParams.GeneralParams.PreExtAppId);
            // required display props --------------------------------
            p.DisplayProperties = new DisplayProperties();
            p.DisplayProperties.AutoSize = oldParams.GeneralParams.AutoSize;
            // ConnectionPlace is cast by number from the old enum to the new one, while ShowInTab
            // compares against the old enum value before any cast.
            p.DisplayProperties.ConnectionPlace = (CloudAdminAPI.DataObjects.ConnectionPlace)oldParams.GeneralParams.ConnectionPlace;
            p.DisplayProperties.Monitor = oldParams.GeneralParams.Monitor;
            p.DisplayProperties.ResolutionX = oldParams.GeneralParams.ResolutionX;
            p.DisplayProperties.ResolutionY = oldParams.GeneralParams.ResolutionY;
            // ShowInTab is derived: it is true only when the old connection opened in tab view.
            p.DisplayProperties.ShowInTab = (oldParams.GeneralParams.ConnectionPlace == UpgradeHelper2012.OldClasses.ConnectionPlace.TabView);

            // Custom and Inherited keep an explicit colour. Random and any unknown style store an
            // empty string.
            if (oldParams.GeneralParams.TabColorStyle == UpgradeHelper2012.OldClasses.TabColorStyle.Custom)
            {
                // Custom stores TabColor even when an InheritedTabColor is present, and Inherited
                // does the reverse, so only one of the two old colours reaches the new item.
                p.DisplayProperties.TabColor = oldParams.GeneralParams.TabColor;
            }
            else if (oldParams.GeneralParams.TabColorStyle == UpgradeHelper2012.OldClasses.TabColorStyle.Random)
            {
                p.DisplayProperties.TabColor = string.Empty;
            }
            else if (oldParams.GeneralParams.TabColorStyle == UpgradeHelper2012.OldClasses.TabColorStyle.Inherited)
            {
                p.DisplayProperties.TabColor = oldParams.GeneralParams.InheritedTabColor;
            }
            else
            {
                p.DisplayProperties.TabColor = string.Empty;
            }
            #endregion
            // rest of props are here -----------------------------------------------------------------------//// 
            p.Properties = new List<Object>();

            // General
            ConnectionExtAppProperties extAppProps = new ConnectionExtAppProperties();
            // This is a second ConnectionExtAppProperties instance with the same values as
            // ConnectionExtAppProperties above. Editing one does not update the other.
            extAppProps.ExtAppId = GetExtAppId(oldParams.ExtAppParams.ExternalAppId);
            extAppProps.Port = oldParams.ExtAppParams.Port;
            p.Properties.Add(extAppProps);//--------------------------------------------

            // ICA ---------------------------------------------------------------
            ICAConnectionProperties icaConnectionProps = new ICAConnectionProperties();
            // The ICA blocks repeat TransformICAConnection and TransformICAResources field for
            // field. A change to one mapping has to be made in both places.
            icaConnectionProps.ColorDepth = oldParams.ICAParams.ColorDepth;
            icaConnectionProps.Encryption = oldParams.ICAParams.Encryption;
            icaConnectionProps.Port = oldParams.ICAParams.Port;
            icaConnectionProps.SmartSizing = oldParams.ICAParams.SmartSizing;
            p.Properties.Add(icaConnectionProps);//--------------------------------------------

            ICAResourcesProperties icaResourcesProps = new ICAResourcesProperties();
            icaResourcesProps.Audio = oldParams.ICAParams.RemoteAudio;
            icaResourcesProps.COMPort = oldParams.ICAParams.COMPort;
            icaResourcesProps.LocalDrives = oldParams.ICAParams.LocalDrives;
            icaResourcesProps.LPTPort = oldParams.ICAParams.LPTPort;
            icaResourcesProps.Printer = oldParams.ICAParams.Printer;
            p.Properties.Add(icaResourcesProps);//--------------------------------------------

            // RDP ---------------------------------------------------------------
            RDPConnectionProperties rdpConnectionProps = new RDPConnectionProperties();
            // Builds the same values as TransformRDPConnection, including Authentication from
            // RDPAdvancedParams and the guarded port conversion below.
            rdpConnectionProps.Authentication = oldParams.RDPAdvancedParams.AuthenticationLevel;
            rdpConnectionProps.Compression = oldParams.RDPParams.Compression;
            rdpConnectionProps.ConnectToConsole = oldParams.RDPParams.Console;
            rdpConnectionProps.DisableCredSSP = oldParams.RDPParams.DisableCredSspSupport;
            // Same as in TransformRDPConnection: an unparsable port leaves the default in place.
            try
            {
                rdpConnectionProps.Port = Convert.ToInt32(oldParams.RDPParams.Port);
            }
            catch (Exception) { ;}
            rdpConnectionProps.ReconnectIfConnectionDroped = oldParams.RDPParams.ReconnectIfDropped;
            rdpConnectionProps.UseMultiMonitor = oldParams.RDPParams.UseMultimon;
            p.Properties.Add(rdpConnectionProps);//--------------------------------------------

            RDPExperienceProperties rdpExperienceProps = new RDPExperienceProperties();
            rdpExperienceProps.BitmapCaching = oldParams.RDPParams.BitmapCaching;
            rdpExperienceProps.ColorDepth = oldParams.RDPParams.ColorDepth;
            rdpExperienceProps.DesktopBackground = oldParams.RDPParams.DesktopBackground;
            rdpExperienceProps.DesktopComposition = oldParams.RDPParams.EnableDesktopComposition;
            rdpExperienceProps.DirectX = oldParams.RDPParams.DirectX;
            rdpExperienceProps.FontSmoothing = oldParams.RDPParams.EnableFontSmoothing;
            rdpExperienceProps.ShowContentsWhileDraging = oldParams.RDPParams.WindowDrag;
            rdpExperienceProps.SmartSizing = oldParams.RDPParams.SmartSizing;
            rdpExperienceProps.VisualStyles = oldParams.RDPParams.Themes;
            p.Properties.Add(rdpExperienceProps);//--------------------------------------------

            RDPGatewayProperties rdpGatewayProps = new RDPGatewayProperties();
            rdpGatewayProps.BypassRDG = oldParams.RDPAdvancedParams.TSGBypass;
            // A TSG credential ID of 0 gives Guid.Empty. Any other ID goes through the shared
            // credential dictionary, as in TransformRDPGateway.
            rdpGatewayProps.CredentialsId = GetCredentialsId(oldParams.RDPAdvancedParams.TSGCredentialsId);
            rdpGatewayProps.LogonType = oldParams.RDPAdvancedParams.TSGCredMode;
            rdpGatewayProps.Servername = oldParams.RDPAdvancedParams.TSGServerName;
            rdpGatewayProps.UsageType = oldParams.RDPAdvancedParams.TSGUsageMethod;
            p.Properties.Add(rdpGatewayProps);//--------------------------------------------

            RDPLocalResourcesProperties rdpLocalResourcesProps = new RDPLocalResourcesProperties();
            rdpLocalResourcesProps.ClipBoard = oldParams.RDPParams.ClipBoard;
            rdpLocalResourcesProps.KeyboardMode = oldParams.RDPParams.KeyboardMode;
            rdpLocalResourcesProps.LocalDrives = oldParams.RDPParams.LocalDrives;
            rdpLocalResourcesProps.PlugAndPlayDevices = oldParams.RDPParams.PlugAndPlayDevices;
            rdpLocalResourcesProps.Printer = oldParams.RDPParams.Printer;
            rdpLocalResourcesProps.RemoteAudioPlayback = oldParams.RDPParams.RemoteAudioPlayback;
            rdpLocalResourcesProps.RemoteAudioRecording = oldParams.RDPParams.RemoteAudioRecording;
            rdpLocalResourcesProps.Serial = oldParams.RDPParams.Serial;
            rdpLocalResourcesProps.SmartCard = oldParams.RDPParams.SmartCard;
            p.Properties.Add(rdpLocalResourcesProps);//--------------------------------------------

            RDPStartProgramProperties rdpStartProgramProps = new RDPStartProgramProperties();
            // Matches TransformRDPProgram: the old StartProgram string goes to ExecutablePath, and
            // UseStartProgram goes to the StartProgram flag.
            rdpStartProgramProps.ExecutablePath = oldParams.RDPAdvancedParams.StartProgram;
            rdpStartProgramProps.StartFolder = oldParams.RDPAdvancedParams.WorkDir;
            rdpStartProgramProps.StartProgram = oldParams.RDPAdvancedParams.UseStartProgram;
            p.Properties.Add(rdpStartProgramProps);//--------------------------------------------

            // SSH
            SSHConnectionProperties sshConnectionProps = new SSHConnectionProperties();
            sshConnectionProps.Compression = oldParams.SSHParams.Compression;
            sshConnectionProps.Port = oldParams.SSHParams.Port;
            sshConnectionProps.PuTTYSession = oldParams.SSHParams.PuTTYSession;
            p.Properties.Add(sshConnectionProps);//--------------------------------------------

            // Telnet
            TelnetConnectionProperties telnetConnectionProps = new TelnetConnectionProperties();
            telnetConnectionProps.Port = oldParams.TelnetParams.Port;
            telnetConnectionProps.PuTTYSession = oldParams.TelnetParams.PuTTYSession;
            p.Properties.Add(telnetConnectionProps);//--------------------------------------------

            // VNC
            VNCConnectionProperties vncConnectionProps = new VNCConnectionProperties();
            vncConnectionProps.AuthenticationMode = oldParams.VNCParams.Authentication;
            vncConnectionProps.CopyRect = oldParams.VNCParams.CopyRect;
            // Numeric cast between the encoding enums, as in TransformVNCConnection. A value with
            // no counterpart in VNCEncoding passes through unchecked.
            vncConnectionProps.Encoding = (VNCEncoding)oldParams.VNCParams.Encoding;
            vncConnectionProps.Port = oldParams.VNCParams.Port;
            vncConnectionProps.ProxyCredentialsId = GetCredentialsId(oldParams.VNCParams.ProxyCredentialsId); ;
            vncConnectionProps.ProxyIP = oldParams.VNCParams.ProxyIP;
            vncConnectionProps.ProxyPort = oldParams.VNCParams.ProxyPort;
            vncConnectionProps.ProxyType = oldParams.VNCParams.ProxyType;
            vncConnectionProps.SharedConnection = oldParams.VNCParams.SharedConnection;
            p.Properties.Add(vncConnectionProps);//--------------------------------------------

            VNCExperienceProperties vncExperienceProps = new VNCExperienceProperties();
            vncExperienceProps.AutoSizeMode = oldParams.VNCParams.AutoSizeMode;
            vncExperienceProps.ColorMode8Bit = oldParams.VNCParams.Enable8BitColor;
            vncExperienceProps.CustomCompression = oldParams.VNCParams.CustomCompression;
            vncExperienceProps.CustomCompressionValue = oldParams.VNCParams.CustomCompressionValue;
            vncExperienceProps.CustomJpegQuality = oldParams.VNCParams.JPEGCompression;
            vncExperienceProps.CustomJpegQualityValue = oldParams.VNCParams.JPEGCompressionValue;
            vncExperienceProps.MSRC4KeyPath = oldParams.VNCParams.DSMKeyPath;
            // Same rule as the ternary in TransformVNCExperience: File key storage selects MSRC4,
            // and any other storage mode selects None.
            if (oldParams.VNCParams.DSMKeyStorage == VNCDSMKeyStorage.File)
            {
                vncExperienceProps.DSMPlugin = VNCDSMPlugin.MSRC4;
            }
            else
            {
                vncExperienceProps.DSMPlugin = VNCDSMPlugin.None;
            }
            vncExperienceProps.ViewOnly = oldParams.VNCParams.ViewOnly;
            p.Properties.Add(vncExperienceProps);//--------------------------------------------

            VNCResourcesProperties vncResourcesProps = new VNCResourcesProperties();
            vncResourcesProps.Clipboard = oldParams.VNCParams.Clipboard;
            vncResourcesProps.CursorShapeType = oldParams.VNCParams.CursorShape;
            vncResourcesProps.CursorType = oldParams.VNCParams.Cursor;
            vncResourcesProps.MouseButtonEmulation = oldParams.VNCParams.Emulate3Button;
            vncResourcesProps.SwapMouseButtons = oldParams.VNCParams.SwapButtons;
            p.Properties.Add(vncResourcesProps);//--------------------------------------------

            return p;
        }
        #endregion
        #region TransformFolder        
        /// <summary>
        /// Migrates a folder of any of the three trees. FolderType decides which root a
        /// non-positive ID or parent resolves to and which NodeTypeId is set. Example: Id 12,
        /// ParentId 0, ConnectionFolder gives ItemId dictFolders[12] and ParentItemId
        /// RootIdConnections. Id 0, ParentId 0, CredFolder gives ItemId RootIdCredentials, ParentId
        /// rewritten to -100, and ParentItemId Guid.Empty.
        /// </summary>
        public FolderParameter TransformFolder(FolderParams oldParams)
        {
            FolderParameter p = new FolderParameter();
            p.BaseItem = new BaseItem();

            p.BaseItem.Description = oldParams.Description;
            // 8603 is one of the node types for which GetImageId accepts the codes "1" to "3".
            // That lets ordinary folders keep a coloured-folder image. For roots the result is
            // replaced just below.
            p.BaseItem.ImageId = GetImageId(oldParams.ImageId, 8603);
            // Folders with Id 0 or below are roots and always get the root-connections image,
            // whatever the old image value was. Other folders fall back to the plain folder image
            // only if no image resolved.
            if (oldParams.Id > 0)
            {
                if (Guid.Empty.Equals(p.BaseItem.ImageId))
                {
                    p.BaseItem.ImageId = ImageIds.Folder;
                }
            }
            else
            {
                p.BaseItem.ImageId = ImageIds.RootConnections;
            }
            // For a root folder (Id 0 or below) this yields the existing root's Guid from the
            // constructor, so the returned parameter describes that existing root and not a new
            // item.
            p.BaseItem.ItemId = GetFolderId(oldParams.Id, oldParams.FolderType);
            // A root folder (Id 0 or below) with ParentId 0 gets ParentId -100, so that
            // GetFolderId below returns Guid.Empty as its parent. Without this, a root would
            // resolve to the root ID of its own type and end up as its own parent. Note that this
            // writes into the caller's FolderParams object.
            if (oldParams.Id <= 0 && oldParams.ParentId == 0)
            {
                oldParams.ParentId = -100;
            }
            // A non-root folder with ParentId 0 or below resolves to the root of its own
            // FolderType. A positive ParentId is looked up in the shared folder dictionary.
            p.BaseItem.ParentItemId = GetFolderId(oldParams.ParentId, oldParams.FolderType); ;
            p.BaseItem.Private = SetObjectsPrivate;
            p.BaseItem.Sequence = oldParams.OrderNum;
            p.BaseItem.Sort = oldParams.SortAlpha;
            p.BaseItem.Text = oldParams.Name;
            // Folders get no owner, so Guid.Empty is stored regardless of any old setting.
            p.BaseItem.UserId = Guid.Empty;
            // A FolderType outside these three leaves NodeTypeId at its default.
            if (oldParams.FolderType == FolderTypes.CredFolder)
            {
                p.BaseItem.NodeTypeId = NodeTypeIds.FolderCredentials;
            }
            else if (oldParams.FolderType == FolderTypes.ConnectionFolder)
            {
                p.BaseItem.NodeTypeId = NodeTypeIds.FolderConnections;
            }
            else if (oldParams.FolderType == FolderTypes.AppFolder)
            {
                p.BaseItem.NodeTypeId = NodeTypeIds.FolderApplications;
            }

            // These credential objects are built and then discarded. Folder credential assignment
            // is produced separately by TransformAssignedFolderCredentials.
            if (oldParams.DefaultCredId > 0)
            {
                AssignedCredentialsProperties credProps = new AssignedCredentialsProperties();
                credProps.CredentialsId = GetCredentialsId(oldParams.DefaultCredId);
            }
            if (oldParams.CredentialsId > 0)
            {
                AssignedCredentialsProperties credProps = new AssignedCredentialsProperties();
                credProps.CredentialsId = GetCredentialsId(oldParams.DefaultCredId);
            }
            return p;
        }


        /// <summary>
        /// The folder arrives as an already mapped Guid, not an old ID, so no folder dictionary is
        /// touched here. The other fields pass through the GetSync* helpers and GetCredentialsId,
        /// where a CredId of 0 gives Guid.Empty.
        /// </summary>
        public IPropertiesItemData TransformSyncAD(Guid folderId, FolderSyncParams syncParams)
        {
            // active directory sync props
            PropertiesItemData p = new PropertiesItemData();
            ActiveDirectoryProperties props = new ActiveDirectoryProperties();
            props.CompareField = GetSyncCompareField(syncParams.Field);
            props.CredentialsId = GetCredentialsId(syncParams.CredId);
            props.DeleteOption = GetSyncDeleteOption(syncParams.DeleteOption);
            // The excluded OUs, source OU and folder-structure flag are copied as given. They are
            // not checked or reformatted.
            props.ExcludeOU = syncParams.Excludes;
            props.NameMapping = GetSyncNameMapping(syncParams.NameMapping);
            props.OU = syncParams.Source;
            props.IncludeStructure = syncParams.FolderStructure;
            p.PropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.Sync_Folder_ActiveDirectory;
            p.ItemId = folderId;
            p.XmlData = SerializerFunctions.GetXmlStringForObject(
                typeof(ActiveDirectoryProperties), props);
            return p;
        }

        /// <summary>
        /// Only the delete option and the source file are taken from syncParams. CredId, Field,
        /// NameMapping and Excludes are not read for CSV.
        /// </summary>
        public IPropertiesItemData TransformSyncCSV(Guid folderId, FolderSyncParams syncParams)
        {
            // CSV sync props
            PropertiesItemData p = new PropertiesItemData();
            CsvProperties props = new CsvProperties();
            // The old CSV sync had no compare-field option, so ComputerName is fixed here.
            props.CompareField = CsvProperties.SyncField.ComputerName; // no option in old vision
            props.DeleteOption = GetSyncDeleteOption(syncParams.DeleteOption);
            props.SourceFile = syncParams.Source;
            p.PropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.Sync_Folder_Csv;
            p.ItemId = folderId;
            p.XmlData = SerializerFunctions.GetXmlStringForObject(
                typeof(CsvProperties), props);
            return p;
        }
        /// <summary>
        /// Source becomes the ESX host. The credential ID is mapped like any other, so 0 gives
        /// Guid.Empty.
        /// </summary>
        public IPropertiesItemData TransformSyncVMware(Guid folderId, FolderSyncParams syncParams)
        {
            // VMware sync props
            PropertiesItemData p = new PropertiesItemData();
            EsxSyncProperties props = new EsxSyncProperties();
            // VMware sync always compares by the machine's id, its only compare field, because no
            // field is read from the old settings.
            props.CompareField = PlugInVMware.DataObjects.SyncField.moID;
            props.CredId = GetCredentialsId(syncParams.CredId);
            props.DeleteOption = GetSyncDeleteOption(syncParams.DeleteOption);
            props.EsxHost = syncParams.Source;
            p.PropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.VMware_Folder_Sync;
            p.ItemId = folderId;
            p.XmlData = SerializerFunctions.GetXmlStringForObject(
                typeof(EsxSyncProperties), props);
            return p;
        }


        /// <summary>
        /// FQDNFQDN and NameFQDN keep their names. Every other value falls back to NameName.
        /// </summary>
        private ActiveDirectoryProperties.SyncNameMapping GetSyncNameMapping(FolderADSyncNameMapping oldMapping)
        {
            // Example: NameName or any value other than the two tested here gives NameName.
            if (oldMapping == FolderADSyncNameMapping.FQDNFQDN)
                return ActiveDirectoryProperties.SyncNameMapping.FQDNFQDN;
            else if (oldMapping == FolderADSyncNameMapping.NameFQDN)
                return ActiveDirectoryProperties.SyncNameMapping.NameFQDN;
            else
                return ActiveDirectoryProperties.SyncNameMapping.NameName;
        }

        /// <summary>
        /// The old field is stored as the name of a FolderADSyncField member. Anything other than
        /// "Name" compares by SID.
        /// </summary>
        private ActiveDirectoryProperties.SyncField GetSyncCompareField(string oldField)
        {
            // The comparison is an ordinal, case-sensitive string match against the enum member
            // names. So "Name" gives Name, while "name", null or "" gives SID.
            if (oldField == FolderADSyncField.objectSid.ToString())
                return ActiveDirectoryProperties.SyncField.SID;
            else if (oldField == FolderADSyncField.Name.ToString())
                return ActiveDirectoryProperties.SyncField.Name;
            else
                return ActiveDirectoryProperties.SyncField.SID;
        }
 
        /// <summary>
        /// Unknown delete options fall back to Ignore, so nothing is deleted by default.
        /// </summary>
        private SyncOptions.SyncDeleteOptions GetSyncDeleteOption(FolderSyncDeleteOptions oldOption)
        {
            // Delete becomes DeleteIfNotFound and ShowIcon becomes ShowInvalidItems. Ignore maps
            // to itself, and so does any unlisted value.
            if (oldOption == FolderSyncDeleteOptions.Delete)
                return SyncOptions.SyncDeleteOptions.DeleteIfNotFound;
            else if (oldOption == FolderSyncDeleteOptions.Ignore)
                return SyncOptions.SyncDeleteOptions.Ignore;
            else if (oldOption == FolderSyncDeleteOptions.ShowIcon)
                return SyncOptions.SyncDeleteOptions.ShowInvalidItems;
            else
                return SyncOptions.SyncDeleteOptions.Ignore;
        }
        #endregion
        #region TransformExtApp
        /// <summary>
        /// 8622 is not among the folder node types in GetImageId, so only a Guid string yields an
        /// image, and otherwise the Application image is used. Description is set to empty in every
        /// case, and UserId is not assigned here. A ParentId of 0 or below places the application
        /// under RootIdApplications.
        /// </summary>
        public ExtAppParameter TransformExtApp(ExternalAppParams oldParams)
        {
            ExtAppParameter p = new ExtAppParameter();
            p.BaseItem = new BaseItem();
            p.BaseItem.ImageId = GetImageId(oldParams.ImageId, 8622);
            if (Guid.Empty.Equals(p.BaseItem.ImageId))
            {
                p.BaseItem.ImageId = ImageIds.Application;
            }
            // This reuses the Guid that a connection's pre-start, post-start or main application
            // reference already got for this old Id.
            p.BaseItem.ItemId = GetExtAppId(oldParams.Id);
            p.BaseItem.NodeTypeId = NodeTypeIds.Application;
            p.BaseItem.ParentItemId = GetFolderId(oldParams.ParentId, FolderTypes.AppFolder);
            p.BaseItem.Private = SetObjectsPrivate;
            p.BaseItem.Sequence = oldParams.OrderNum;
            p.BaseItem.Sort = oldParams.SortAlpha;
            p.BaseItem.Text = oldParams.DisplayName;
            p.BaseItem.Description = string.Empty;

            p.ExtAppProperties = new ExtAppProperties();
            p.ExtAppProperties.Arguments = oldParams.Arguments;
            p.ExtAppProperties.Filename = oldParams.FileName;
            p.ExtAppProperties.MaxWaitTimeExit = oldParams.MaximumWaitExit;
            p.ExtAppProperties.MaxWaitTimeIntegrate = oldParams.MaximumWaitIntegrate;
            p.ExtAppProperties.MinWaitTimeIntegrate = oldParams.MinimumWaitIntegrate;
            p.ExtAppProperties.StartAsShellProcess = oldParams.UseShellExecute;
            p.ExtAppProperties.TryToIntegrate = oldParams.TryToIntegrate;
            p.ExtAppProperties.WaitForExit = oldParams.WaitForExit;
            p.ExtAppProperties.WorkingDir = oldParams.WorkDir;
            return p;
        }
        #endregion
        #region TransformCredential
        /// <summary>
        /// Builds a credential item, taking its owner from GetUserId and its privacy from the old
        /// record. The password is copied as the old object holds it, and no conversion happens in
        /// this method.
        /// </summary>
        public CredentialsParameter TransformCredential(CredentialsParams oldParams)
        {
            CredentialsParameter p = new CredentialsParameter();
            p.BaseItem = new BaseItem();
            p.BaseItem.Description = oldParams.Description;
            // ImageId of a new BaseItem is still empty at this point, so this always sets the
            // public image. The Private check further down then overrides it in either case.
            if (Guid.Empty.Equals(p.BaseItem.ImageId))
            {
                p.BaseItem.ImageId = ImageIds.Credential;
            }
            // Shares its Guid with every earlier reference to this credential from connections,
            // gateways, VNC proxies, sync settings, folder assignments or security assignments.
            p.BaseItem.ItemId = GetCredentialsId(oldParams.Id);
            p.BaseItem.NodeTypeId = NodeTypeIds.Credential;
            p.BaseItem.ParentItemId = GetFolderId(oldParams.ParentId, FolderTypes.CredFolder);
            // Unlike the other item types, credentials keep their own Private flag and owner
            // instead of using SetObjectsPrivate.
            p.BaseItem.Private = oldParams.Private;
            p.BaseItem.Sequence = oldParams.OrderNum;
            p.BaseItem.Sort = oldParams.SortAlpha;
            p.BaseItem.Text = oldParams.DisplayName;
            // An empty owner name gives Guid.Empty. Any other name gets a Guid that is shared by
            // all credentials whose owner names differ only in letter case.
            p.BaseItem.UserId = GetUserId(oldParams.OwnerName);
            // The image is chosen here from the final Private value, so it replaces whatever was
            // assigned above.
            if (p.BaseItem.Private)
            {
                p.BaseItem.ImageId = ImageIds.Credential_Private;
            }
            else
            {
                p.BaseItem.ImageId = ImageIds.Credential;
            }

            p.CredentialsProperties = new CredentialsProperties();
            p.CredentialsProperties.AlwaysPromptForPassword = oldParams.PasswordPrompt;
            p.CredentialsProperties.Domain = oldParams.Domain;
            p.CredentialsProperties.Password = oldParams.Password;
            p.CredentialsProperties.UseLocalComputer = oldParams.UseLocalComputer;
            p.CredentialsProperties.Username = oldParams.UserName;
            return p;
        }
        #endregion

        /// <summary>
        /// Owner names are matched case-insensitively by lowering the key. An unknown owner is
        /// registered with a new Guid, keeping the name as first seen. A null or empty owner gives
        /// Guid.Empty, meaning no owner.
        /// </summary>
        public Guid GetUserId(string ownerName)
        {
            // This early return keeps null and empty names out of dictUsers, so ToLower is never
            // called on null.
            if (string.IsNullOrEmpty(ownerName))
            {
                return Guid.Empty;
            }
            // ToLower uses the current culture. Example: "Ops" then "OPS" both use the key "ops",
            // return the same Guid, and keep "Ops" as the stored name.
            if (!dictUsers.ContainsKey(ownerName.ToLower()))
            {
                dictUsers.Add(ownerName.ToLower(),
                    new MigrationUser(
                    Guid.NewGuid(), ownerName, string.Empty, string.Empty));
            }
            return dictUsers[ownerName.ToLower()].Id;
        }

        #region functions to get the new Guids from existing ids
        /// <summary>
        /// Each Get*Id helper allocates a new Guid on first sight of an old ID and reuses it
        /// afterwards. Because of this, a reference may be resolved before or after the item it
        /// points to, and both ends still agree. For example, a connection asking for credential 7
        /// before credential 7 is transformed gets the same Guid that TransformCredential later
        /// uses for it.
        /// </summary>
        private Guid GetConnectionId(int oldId)
        {
            // No special case for 0 or negative IDs here. Each distinct integer, including 0, gets
            // its own Guid on first use.
            if (!dictConnections.ContainsKey(oldId))
            {
                dictConnections.Add(oldId, Guid.NewGuid());
            }
            return dictConnections[oldId];
        }
        /// <summary>
        /// Example traces: (-100, any type) gives Guid.Empty; (0, AppFolder) gives
        /// RootIdApplications; (-3, CredFolder) gives RootIdCredentials; (0, an unlisted type)
        /// gives Guid.Empty; (5, any type) gives dictFolders[5], allocating it on first use.
        /// </summary>
        private Guid GetFolderId(int oldId, FolderTypes folderType)
        {
            #region old Ids
            // -100 marks "no parent at all" and returns Guid.Empty. This check must stay ahead of
            // the "oldId <= 0" test, because -100 would otherwise map to a root folder.
            if (oldId == -100)
            {
                return Guid.Empty;
            }
            // Zero and negative IDs stand for the root of each tree and map to the root item IDs
            // read in the constructor. Folder types other than the three listed get Guid.Empty.
            if (oldId <= 0)
            {
                if (folderType == FolderTypes.AppFolder)
                {
                    return RootIdApplications;
                }
                else if (folderType == FolderTypes.CredFolder)
                {
                    return RootIdCredentials;
                }
                else if (folderType == FolderTypes.ConnectionFolder)
                {
                    return RootIdConnections;
                }
                else
                {
                    return Guid.Empty;
                }
            }
            #endregion
            // Folder IDs of all three folder types share one dictionary. The same old integer
            // gives the same Guid whatever the folderType, so this relies on old folder IDs being
            // unique across types.
            if (!dictFolders.ContainsKey(oldId))
            {
                dictFolders.Add(oldId, Guid.NewGuid());
            }
            return dictFolders[oldId];
        }
        /// <summary>
        /// 8603, 8606 and 8621 are old node types whose icon may be one of the coloured-folder
        /// codes "1" to "3". Any other value, including those codes for other node types, is parsed
        /// as a Guid string.
        /// </summary>
        private Guid GetImageId(string oldId, int oldNodeObjectType)
        {
            #region ImageIds
            // Example: ("2", 8603) gives FolderGreen. ("2", 8602) skips this block and fails to
            // parse as a Guid, so it gives Guid.Empty and the caller picks a default image.
            if (oldNodeObjectType == 8603 || oldNodeObjectType == 8606 || oldNodeObjectType == 8621)
            {
                if (oldId == "1")
                {
                    return ImageIds.FolderBlue;
                }
                else if (oldId == "2")
                {
                    return ImageIds.FolderGreen;
                }
                else if (oldId == "3")
                {
                    return ImageIds.FolderRed;
                }
            }
            #endregion
            // A null or unparsable value falls back to Guid.Empty, because the exception is
            // swallowed. Callers test for Guid.Empty and substitute a default image.
            Guid id = Guid.Empty;
            try
            {
                // The Guid string constructor accepts the usual formats, such as 32 hex digits
                // with or without hyphens and braces. Any other string raises an exception that is
                // caught below.
                id = new Guid(oldId);
            }
            catch (Exception) { ;}
            return id;
        }
        /// <summary>
        /// An old credential ID of 0 means "none" and maps to Guid.Empty without filling the
        /// dictionary. Negative IDs still get a fresh Guid.
        /// </summary>
        private Guid GetCredentialsId(int oldId)
        {
            // Callers pass 0 when the old record had no credential. Returning Guid.Empty here
            // keeps "no credential" from being stored as a real reference.
            if (oldId == 0) return Guid.Empty;
            if (!dictCredentials.ContainsKey(oldId))
            {
                dictCredentials.Add(oldId, Guid.NewGuid());
            }
            return dictCredentials[oldId];
        }
        /// <summary>
        /// As with credentials, 0 means "no application" and gives Guid.Empty.
        /// </summary>
        private Guid GetExtAppId(int oldId)
        {
            // Because 0 is screened out, a connection without pre-start, post-start or main
            // application leaves dictApplications unchanged.
            if (oldId == 0) return Guid.Empty;
            if (!dictApplications.ContainsKey(oldId))
            {
                dictApplications.Add(oldId, Guid.NewGuid());
            }
            return dictApplications[oldId];
        }
        /// <summary>
        /// Unlike credentials and applications, 0 here is treated as a real ID and gets a Guid. The
        /// caller handles -1 (the admin group) before calling.
        /// </summary>
        private Guid GetSecurityGroupId(int oldId)
        {
            // The first call for an ID fixes the Guid. Later calls from group, group-user and
            // assignment transforms for the same ID return it, so their order does not matter.
            if (!dictSecGroups.ContainsKey(oldId))
            {
                dictSecGroups.Add(oldId, Guid.NewGuid());
            }
            return dictSecGroups[oldId];
        }
        private Guid GetSecurityUserId(int oldId)
        {
            // Every old user ID is allocated here, with no special value. Two group-user rows with
            // the same old Id share one Guid.
            if (!dictSecUsers.ContainsKey(oldId))
            {
                dictSecUsers.Add(oldId, Guid.NewGuid());
            }
            return dictSecUsers[oldId];
        }
        #endregion
        #region Transform Enumeration functions
        /// <summary>
        /// This is a plain numeric cast. It relies on ConnectionProtocol and ConnectionProtocols
        /// sharing their values, and unknown values pass through unchecked.
        /// </summary>
        private ConnectionProtocols TransformProtocol(ConnectionProtocol p)
        {
            // Example: an old value of 2 becomes new value 2, whatever member that is in
            // ConnectionProtocols.
            return (ConnectionProtocols)p;
        }
        #endregion
        #region Security Storage methods
        /// <summary>
        /// BuiltInGroup is set to false in every case, including the administrators group mapped
        /// through -1. The users are converted with the same group-ID rule, so their GroupId equals
        /// the group's new GroupId when the old IDs agree.
        /// </summary>
        public CloudAdminAPI.Security.SecurityGroup TransformSecurityGroup(UpgradeHelper2012.OldClasses.SecurityGroup group)
        {
            CloudAdminAPI.Security.SecurityGroup newGroup = new CloudAdminAPI.Security.SecurityGroup();
            newGroup.BuiltInGroup = false;
            newGroup.Description = group.Description;
            // Old group ID -1 is the administrators group and maps to the fixed AdminGroupId
            // instead of a generated Guid. The same rule is applied to group users and
            // assignments.
            if (group.GroupId == -1)
            {
                newGroup.GroupId = CloudAdminAPI.Security.SecurityGroup.AdminGroupId;
            }
            else
            {
                newGroup.GroupId = GetSecurityGroupId(group.GroupId);
            }
            newGroup.Groupname = group.Groupname;
            newGroup.GroupUsers = TransformSecurityGroupUsers(group.GroupUsers);
            return newGroup;
        }
        /// <summary>
        /// Each old user row becomes one new row, in the same order. An empty list gives an empty
        /// result, and a null list throws at the foreach.
        /// </summary>
        public List<SecurityGroupUsers> TransformSecurityGroupUsers(List<SecurityGroupUser> users)
        {
            List<SecurityGroupUsers> list = new List<SecurityGroupUsers>();
            foreach (SecurityGroupUser user in users)
            {
                SecurityGroupUsers newUser = new SecurityGroupUsers();
                newUser.Domain = user.Domain;
                if (user.GroupId == -1)
                {
                    newUser.GroupId = CloudAdminAPI.Security.SecurityGroup.AdminGroupId;
                }
                else
                {
                    newUser.GroupId = GetSecurityGroupId(user.GroupId);
                }
                // Old user IDs get fresh Guids through GetSecurityUserId. The same old ID always
                // gives the same new one.
                newUser.Id = GetSecurityUserId(user.Id); // user ids get lost (but should be ok)
                newUser.SID = user.SID;
                newUser.Username = user.Username;
                newUser.UserType = user.UserType;
                list.Add(newUser);
            }
            return list;
        }
        /// <summary>
        /// Maps the group ID with the -1 admin rule, resolves DataId according to ObjectType, and
        /// rewrites the list of permission strings. The ObjectType checks are separate ifs, not an
        /// else-if chain, so a type none of them matches leaves ItemId as the new object's
        /// constructor set it.
        /// </summary>
        public CloudAdminAPI.Security.SecurityGroupAssignments TransformSecurityGroupAssignments(UpgradeHelper2012.OldClasses.SecurityGroupAssignments assignments)
        {
            CloudAdminAPI.Security.SecurityGroupAssignments newAssignments = new CloudAdminAPI.Security.SecurityGroupAssignments();

            if (assignments.GroupId == -1)
            {
                newAssignments.GroupId = CloudAdminAPI.Security.SecurityGroup.AdminGroupId;
            }
            else
            {
                newAssignments.GroupId = GetSecurityGroupId(assignments.GroupId);
            }
            // assigned item id
            if (assignments.ObjectType == UpgradeHelper2012.OldClasses.ObjectTypes.vRD_Connection)
            {
                newAssignments.ItemId = GetConnectionId(assignments.DataId);
            }
            if (assignments.ObjectType == UpgradeHelper2012.OldClasses.ObjectTypes.vRD_Folder)
            {
                // A DataId of 0 or below resolves to the root of the given folder type through
                // GetFolderId, the same as a root-type ObjectType would.
                newAssignments.ItemId = GetFolderId(assignments.DataId, FolderTypes.ConnectionFolder); ;
            }
            if (assignments.ObjectType == UpgradeHelper2012.OldClasses.ObjectTypes.vRD_CredentialsFolder)
            {
                newAssignments.ItemId = GetFolderId(assignments.DataId, FolderTypes.CredFolder); ;
            }
            if (assignments.ObjectType == UpgradeHelper2012.OldClasses.ObjectTypes.vRD_ExternalApplicationsFolder)
            {
                newAssignments.ItemId = GetFolderId(assignments.DataId, FolderTypes.AppFolder); ;
            }
            if (assignments.ObjectType == UpgradeHelper2012.OldClasses.ObjectTypes.vRD_Connections_Root)
            {
                // Root items are looked up again here instead of reusing the Guids cached in the
                // constructor. Both come from the same GetRootItem call.
                newAssignments.ItemId = DataAccessor.GetRootItem(NodeTypeIds.FolderConnections).ItemId;
            }
            if (assignments.ObjectType == UpgradeHelper2012.OldClasses.ObjectTypes.vRD_Credentials_Root)
            {
                newAssignments.ItemId = DataAccessor.GetRootItem(NodeTypeIds.FolderCredentials).ItemId;
            }
            if (assignments.ObjectType == UpgradeHelper2012.OldClasses.ObjectTypes.vRD_ExternalApplications_Root)
            {
                newAssignments.ItemId = DataAccessor.GetRootItem(NodeTypeIds.FolderApplications).ItemId;
            }
            if (assignments.ObjectType == UpgradeHelper2012.OldClasses.ObjectTypes.vRD_Connection)
            {
                newAssignments.ItemId = GetConnectionId(assignments.DataId);
            }
            if (assignments.ObjectType == UpgradeHelper2012.OldClasses.ObjectTypes.vRD_CredentialsPublic)
            {
                // Credential DataId 0 gives Guid.Empty, as in every other credential lookup.
                newAssignments.ItemId = GetCredentialsId(assignments.DataId);
            }
            if (assignments.ObjectType == UpgradeHelper2012.OldClasses.ObjectTypes.vRD_ExternalApplications)
            {
                newAssignments.ItemId = GetExtAppId(assignments.DataId);
            }
            if (assignments.ObjectType == UpgradeHelper2012.OldClasses.ObjectTypes.Undefined)
            {
                newAssignments.ItemId = Guid.Empty;
            }
            // The idents are rebuilt into a new list in input order. A null
            // assignments.SecurityIdents would throw at the foreach below.
            newAssignments.SecurityIdents = new List<string>();

            foreach (var item in assignments.SecurityIdents)
            {
                // Old menu-handler identifiers map to named security idents. Any other string
                // containing the TabPages prefix is dropped, and this catch-all must stay after
                // the specific matches.
                if (item == "vRDControls.dllprileno.vRDControls.TabPages.MenuHandlerQuickConnect")
                {
                    // Exact matches come first. These four old menu-handler strings and the three
                    // plain names below each add one named ident.
                    newAssignments.SecurityIdents.Add(SecurityIdents.QuickConnect);
                }
                else if (item == "vRDControls.dllprileno.vRDControls.TabPages.MenuHandlerShowHistory")
                {
                    newAssignments.SecurityIdents.Add(SecurityIdents.ConnectionHistoryRead);
                }
                else if (item == "vRDControls.dllprileno.vRDControls.TabPages.MenuHandlerServerLog")
                {
                    newAssignments.SecurityIdents.Add(SecurityIdents.LogbookRead);
                }
                else if (item == "vRDControls.dllprileno.vRDControls.TabPages.MenuHandlerSetDefaultConnectionParams")
                {
                    newAssignments.SecurityIdents.Add(SecurityIdents.EditDefaultConnection);
                }
                else if (item == "HistoryDelete")
                {
                    newAssignments.SecurityIdents.Add(SecurityIdents.ConnectionHistoryDelete);
                }
                else if (item == "FolderSynchEdit")
                {
                    newAssignments.SecurityIdents.Add(SecurityIdents.SyncEdit);
                }
                else if (item == "FolderSynchRun")
                {
                    newAssignments.SecurityIdents.Add(SecurityIdents.SyncRun);
                }
                else if (item.Contains("vRDControls.dllprileno.vRDControls.TabPages"))
                {
                    // invalid entry - ignore
                }
                else
                {
                    // The ":8605" suffix is stripped and the ident kept. For ":8606", only idents
                    // starting with "_EDIT" (ignoring case) are kept, and they become "_Private_".
                    // All other idents are kept as they are, with "_Private_" added as well when
                    // they start with "_EDIT". Example: "_editFoo" adds "_Private_" and then
                    // "_editFoo".
                    if (item.EndsWith(":8605"))
                    {
                        // Replace removes every occurrence of ":8605", not only the trailing one.
                        // Example: "Foo:8605" becomes "Foo".
                        newAssignments.SecurityIdents.Add(item.Replace(":8605", string.Empty));
                    }
                    else if (item.EndsWith(":8606"))
                    {
                        // Example: "_Edit:8606" adds only "_Private_", and "_View:8606" adds
                        // nothing. ToUpper uses the current culture.
                        if (item.ToUpper().StartsWith("_EDIT"))
                        {
                            newAssignments.SecurityIdents.Add("_Private_");
                        }
                    }
                    else
                    {
                        if (item.ToUpper().StartsWith("_EDIT"))
                        {
                            newAssignments.SecurityIdents.Add("_Private_");
                        }
                        // A plain ident with no suffix is always kept as it is. A "_Private_"
                        // entry added just before it can appear more than once in the list.
                        newAssignments.SecurityIdents.Add(item);
                    }
                }

            }
            return newAssignments;
        }
        #endregion
        #region Logging Transformer methods
        /// <summary>
        /// Each old connection-history row becomes a Connect log entry. No ItemId is set, so the
        /// entry names the connection and server but is not linked to a migrated item.
        /// </summary>
        public LogItem TransformHistoryItem(HistoryParams p)
        {
            LogItem logItem = new LogItem();
            logItem.Computername = p.ClientName;
            logItem.ItemName = p.ConnectionName;
            logItem.LogType = LogTypes.Connect;
            logItem.Timestamp = p.ConnectionDate;
            logItem.Username = p.UserName;
            // Old timestamps are kept as given, rather than being set at insert time.
            logItem.SetTimestampByCode = true;

            // details
            ConnectionLogDetails details = new ConnectionLogDetails();
            details.Disconnect = p.Disconnect;
            // The protocol is stored as the result of ToString, which for an enum is the member
            // name, or the number if no member matches.
            details.ConnectionProtocol = p.Protocol.ToString();
            details.ConnectToComputer = p.ServerName;
            details.ConnectWithUser = p.ConsoleUser;
            // convert and assign
            logItem.Details = SerializerFunctions.GetXmlStringForObject(
                typeof(ConnectionLogDetails), details);
            return logItem;
        }
        public LogItem TransformLogbookItem(ServerLogData p)
        {
            LogItem logItem = new LogItem();
            logItem.Computername = p.Servername;
            // The logbook's ServerId goes through the connection dictionary. A ServerId never seen
            // before gets a fresh Guid added to dictConnections.
            logItem.ItemId = GetConnectionId(p.ServerId); ;
            // Servername fills both Computername and ItemName, so the item name is the server's
            // name and not the connection's display name.
            logItem.ItemName = p.Servername;
            logItem.LogType = LogTypes.Logbook;
            logItem.Timestamp = p.ServerLogDate;
            logItem.Username = p.Username;
            logItem.SetTimestampByCode = true;

            LogbookDetails details = new LogbookDetails();
            details.Details = p.Details;
            logItem.Details = SerializerFunctions.GetXmlStringForObject(
                typeof(LogbookDetails), details);
            return logItem;
        }
        public LogItem TransformErrorLogItem(ErrorLogItem p)
        {
            // Error entries carry no item name or ID. Only computer, user, time, error type,
            // message and stack trace are migrated.
            LogItem logItem = new LogItem();
            logItem.Computername = p.Computer;
            logItem.ItemName = string.Empty;
            logItem.LogType = LogTypes.Error;
            logItem.Timestamp = p.InsertDate;
            logItem.Username = p.UserName;
            logItem.SetTimestampByCode = true;

            ErrorLogDetails details = new ErrorLogDetails();
            // Only error type IDs 1, 2 and 4 are mapped. Any other value leaves ErrorLogType at
            // its default.
            if (p.ErrorTypeId == 1)
            {
                // Example: ErrorTypeId 3 matches none of these branches, so the serialized details
                // carry whatever ErrorLogType the constructor gave.
                details.ErrorLogType = ErrorLogTypes.Error;
            }
            else if (p.ErrorTypeId == 2)
            {
                details.ErrorLogType = ErrorLogTypes.Failure;
            }
            else if (p.ErrorTypeId == 4)
            {
                details.ErrorLogType = ErrorLogTypes.Warning;
            }
            details.Message = p.ExceptionMessage;
            details.StackTrace = p.ExceptionStack;

            logItem.Details = SerializerFunctions.GetXmlStringForObject(
                typeof(ErrorLogDetails), details);
            return logItem;
        }
        public LogItem TransformChangeLogItem(ChangeLogItem p)
        {
            // Change entries keep the item name, workstation, user and insert date. The old
            // record's other fields are not read.
            LogItem logItem = new LogItem();
            logItem.Computername = p.Workstation;
            logItem.ItemName = p.DataItemName;
            logItem.LogType = LogTypes.Change;
            logItem.Timestamp = p.InsertDate;
            logItem.Username = p.Username;
            logItem.SetTimestampByCode = true;

            // The details object is serialized empty; the only fields taken from the old change
            // record are the name, workstation, user and date.
            ChangeLogDetails details = new ChangeLogDetails();

            logItem.Details = SerializerFunctions.GetXmlStringForObject(
                typeof(ChangeLogDetails), details);
            return logItem;
        }

        public LogItem TransformSecurityLogItem(SecurityLogItem p)
        {
            // Each old security-log row becomes a Login log entry with no item name. Success and
            // login-versus-other are kept in the serialized details.
            LogItem logItem = new LogItem();
            logItem.Computername = p.Computername;
            logItem.ItemName = string.Empty;
            logItem.LogType = LogTypes.Login;
            logItem.Timestamp = p.InsertDate;
            logItem.Username = p.Username;
            logItem.SetTimestampByCode = true;

            SecurityLogDetails details = new SecurityLogDetails();
            // An ActionType of 1 means a login; every other value is recorded as not a login.
            details.Login = (p.ActionType == 1);
            // The success flag is copied unchanged from the old Successfull field.
            details.Successful = p.Successfull;


            logItem.Details = SerializerFunctions.GetXmlStringForObject(
                typeof(SecurityLogDetails), details);
            return logItem;
        }
        #endregion
        #region icon stuff
        /// <summary>
        /// Copies the old icon field by field into the new IconParams. It does no lookups and uses
        /// no dictionary, so it can run at any point in the migration.
        /// </summary>
        public CloudAdminCommon.DataObjects.IconParams TransformIcon(UpgradeHelper2012.OldClasses.IconParams ico)
        {
            CloudAdminCommon.DataObjects.IconParams icon = new CloudAdminCommon.DataObjects.IconParams();
            icon.BgColor1 = ico.BgColor1;
            icon.BgColor2 = ico.BgColor2;
            // The image bytes are assigned directly, with no conversion or copy made in this
            // method.
            icon.BinaryData = ico.BinaryData;
            icon.CreateFromPath = ico.CreateFromPath;
            icon.CustomIcon = ico.CustomIcon;
            icon.Filename = ico.Filename;
            icon.FontBold16 = ico.FontBold16;
            icon.FontBold24 = ico.FontBold24;
            icon.FontBold32 = ico.FontBold32;
            icon.FontColor = ico.FontColor;
            icon.FontFullName16 = ico.FontFullName16;
            icon.FontFullName24 = ico.FontFullName24;
            icon.FontFullName32 = ico.FontFullName32;
            icon.FontItalic16 = ico.FontItalic16;
            icon.FontItalic24 = ico.FontItalic24;
            icon.FontItalic32 = ico.FontItalic32;
            icon.FontName16 = ico.FontName16;
            icon.FontName24 = ico.FontName24;
            icon.FontName32 = ico.FontName32;
            icon.FontSize16 = ico.FontSize16;
            icon.FontSize24 = ico.FontSize24;
            icon.FontSize32 = ico.FontSize32;
            icon.FontStrikeout16 = ico.FontStrikeout16;
            icon.FontStrikeout24 = ico.FontStrikeout24;
            icon.FontStrikeout32 = ico.FontStrikeout32;
            // The underline fields are filled from the old strikeout values, so the new underline
            // equals the old strikeout at each size.
            icon.FontUnderline16 = ico.FontStrikeout16;
            icon.FontUnderline24 = ico.FontStrikeout24;
            icon.FontUnderline32 = ico.FontStrikeout32;
            icon.Name = ico.Name;
            icon.Text = ico.Text;
            // The icon keeps its old Id instead of getting a mapped Guid, so references to it stay
            // valid without a lookup.
            icon.Id = ico.Id;
            return icon;
        }
        #endregion
    }
}
