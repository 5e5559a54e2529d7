/*
 * Gives a 2012 connection record its shape. ConnectionParams is a plain holder of public fields:
 * identity and tree position, a general section, a credentials section, one section per protocol
 * and one for an external application. Every section object and every string field starts filled,
 * with a new object or an empty string, so a fresh record never holds null unless a caller stores
 * null. The global aliases make the old setting-type names resolve to the plug-in enums across the
 * whole project.
 */
global using SecurityGroupUserTypes = CloudAdminAPI.Security.SecurityGroupUserTypes;
// The 2012 connection settings kept the plug-ins' setting types under their old names.
global using RDPColorDepth = PlugInRDP.DataObjects.RDPExperienceProperties.RDPColorDepthTypes;
global using RDPRemoteAudioPlayback = PlugInRDP.DataObjects.RDPLocalResourcesProperties.RDPRemoteAudioPlayback;
global using RDPRemoteAudioRecording = PlugInRDP.DataObjects.RDPLocalResourcesProperties.RDPRemoteAudioRecording;
global using RDPKeyboardMode = PlugInRDP.DataObjects.RDPLocalResourcesProperties.RDPKeyboardMode;
global using TSGUsageMethod = PlugInRDP.DataObjects.RDPGatewayProperties.RDGatewayUsageTypes;
global using TSGCredMode = PlugInRDP.DataObjects.RDGatewayLogonTypes;
global using AuthenticationLevel = PlugInRDP.DataObjects.RDPConnectionProperties.AuthenticationLevel;
global using ICAEncryption = PlugInICA.DataObjects.ICAEncryptionTypes;
global using ICAColorDepth = PlugInICA.DataObjects.ICAColorDepthTypes;
global using ICARemoteAudio = PlugInICA.DataObjects.ICARemoteAudioTypes;
global using VNCAuthentication = PlugInVNC.DataObjects.VNCAuthenticationTypes;
global using VNCEncoding = PlugInVNC.DataObjects.VNCEncodingTypes;
global using VNCCursor = PlugInVNC.DataObjects.VNCCursorTypes;
global using VNCCursorShape = PlugInVNC.DataObjects.VNCCursorShapeTypes;
global using VNCAutoSizeMode = PlugInVNC.DataObjects.VNCAutoSizeTypes;
global using VNCProxyType = PlugInVNC.DataObjects.VNCProxyTypes;
using System;

namespace UpgradeHelper2012.OldClasses
{
    /// <summary>
    /// One 2012 connection with the settings of every protocol, as the stores read it.
    /// </summary>
    public class ConnectionParams
    {
        /// <summary>
        /// ParentId is the id under which the record sits. IStoreProvider.GetSubConnections takes
        /// such a parent id and returns the records beneath it.
        /// </summary>
        public int Id;
        public int ParentId;
        public int OrderNum;
        public bool SortAlpha;
        public DateTime LastUpdate;
        /// <summary>
        /// Starts as an empty string, not null, so it can be read before any store has filled it.
        /// </summary>
        public string LastUpdateBy = string.Empty;

        /// <summary>
        /// Every section is created with the record. Code may therefore read, for example,
        /// record.VNCParams.Port without a null check. Replacing a section with null would make
        /// such reads throw.
        /// </summary>
        public ConnectionGeneralParams GeneralParams = new ConnectionGeneralParams();
        public ConnectionCredentialsParams CredentialsParams = new ConnectionCredentialsParams();
        public RDPParams RDPParams = new RDPParams();
        public RDPAdvancedParams RDPAdvancedParams = new RDPAdvancedParams();
        public ICAParams ICAParams = new ICAParams();
        public VNCParams VNCParams = new VNCParams();
        public SSHParams SSHParams = new SSHParams();
        public TelnetParams TelnetParams = new TelnetParams();
        public ConnectionExtAppParams ExtAppParams = new ConnectionExtAppParams();
    }

    public class ConnectionGeneralParams
    {
        public string ConnectionName = string.Empty;
        public string ServerName = string.Empty;
        public string ExternalIdent = string.Empty;
        public string MACAddress = string.Empty;
        public string MgmtBoardUrl = string.Empty;
        public string Description = string.Empty;
        public string IconId = string.Empty;
        public int PreExtAppId;
        public int PostExtAppId;
        /// <summary>
        /// Starts at -1 rather than 0, so a record whose monitor was never set can be told apart
        /// from one set to 0.
        /// </summary>
        public int Monitor = -1;
        /// <summary>
        /// An enum field with no initializer starts at its 0 member. Here that is
        /// TabColorStyle.Inherit; ConnectionPlace starts at FullScreen and DefaultProtocol at RDP.
        /// </summary>
        public TabColorStyle TabColorStyle;
        public string TabColor = string.Empty;
        public string InheritedTabColor = string.Empty;
        public ConnectionPlace ConnectionPlace;
        public bool AutoSize;
        /// <summary>
        /// Both stay 0 until a store sets them.
        /// </summary>
        public int ResolutionX;
        public int ResolutionY;
        /// <summary>
        /// Its number is cast straight to the newer protocol enum, so the order of
        /// ConnectionProtocol decides the result. For example, VNC is 2.
        /// </summary>
        public ConnectionProtocol DefaultProtocol;
        public bool Private;
    }

    public class ConnectionCredentialsParams
    {
        public int CredentialsId;
        /// <summary>
        /// Starts at CredentialsUsage.None, the enum's 0 member. CredentialsId and DefaultCredId
        /// start at 0.
        /// </summary>
        public CredentialsUsage CredentialsUsage;
        public int DefaultCredId;
    }

    public class RDPParams
    {
        /// <summary>
        /// The port is kept as text and is empty when unset, unlike ConnectionExtAppParams.Port,
        /// which is an int.
        /// </summary>
        public string Port = string.Empty;
        public bool ClipBoard;
        public bool Printer;
        public bool Serial;
        public bool LocalDrives;
        public bool PlugAndPlayDevices;
        public bool Console;
        public bool Compression;
        public bool UseMultimon;
        public bool DisableCredSspSupport;
        public bool SmartCard;
        /// <summary>
        /// The only RDP flag that starts true; every other bool in this section starts false.
        /// </summary>
        public bool DisplayConnectionBar = true;
        public bool DesktopBackground;
        public bool WindowDrag;
        public bool Themes;
        public bool BitmapCaching;
        public bool ReconnectIfDropped;
        public bool DirectX;
        public bool EnableDesktopComposition;
        public bool SmartSizing;
        public bool EnableFontSmoothing;
        /// <summary>
        /// These four start at whichever member of their plug-in enum has the value 0.
        /// </summary>
        public RDPRemoteAudioPlayback RemoteAudioPlayback;
        public RDPRemoteAudioRecording RemoteAudioRecording;
        public RDPKeyboardMode KeyboardMode;
        public RDPColorDepth ColorDepth;
    }

    public class RDPAdvancedParams
    {
        /// <summary>
        /// TSG values default to the 0 member of their enums, an empty server name and credentials
        /// id 0.
        /// </summary>
        public TSGUsageMethod TSGUsageMethod;
        public string TSGServerName = string.Empty;
        public bool TSGBypass;
        public int TSGCredentialsId;
        public TSGCredMode TSGCredMode;
        public AuthenticationLevel AuthenticationLevel;
        /// <summary>
        /// UseStartProgram is kept apart from StartProgram and WorkDir, so the flag and the two
        /// texts are each stored as they were read.
        /// </summary>
        public bool UseStartProgram;
        public string StartProgram = string.Empty;
        public string WorkDir = string.Empty;
    }

    public class ICAParams
    {
        public string Port = string.Empty;
        public ICAEncryption Encryption;
        public bool LocalDrives;
        public bool Printer;
        public bool LPTPort;
        public bool COMPort;
        public bool SmartSizing;
        public bool Compression;
        public bool BitmapCaching;
        public bool Queue;
        public bool SessionReliability;
        public ICARemoteAudio RemoteAudio;
        public ICAColorDepth ColorDepth;
    }

    public class VNCParams
    {
        public string Port = string.Empty;
        public VNCAuthentication Authentication;
        public VNCEncoding Encoding;
        public bool CopyRect;
        public bool SharedConnection;
        public bool ViewOnly;
        public VNCCursor Cursor;
        public VNCCursorShape CursorShape;
        public VNCAutoSizeMode AutoSizeMode;
        public bool CustomCompression;
        /// <summary>
        /// Each compression level is stored next to its own on/off flag, CustomCompression and
        /// JPEGCompression. The levels start at 0.
        /// </summary>
        public int CustomCompressionValue;
        public bool JPEGCompression;
        public int JPEGCompressionValue;
        public bool Enable8BitColor;
        public bool Emulate3Button;
        public bool SwapButtons;
        public bool Clipboard;
        /// <summary>
        /// ProxyType starts at the 0 member of the plug-in enum. ProxyPort and ProxyCredentialsId
        /// start at 0, and ProxyIP starts empty.
        /// </summary>
        public VNCProxyType ProxyType;
        public int ProxyPort;
        public string ProxyIP = string.Empty;
        public int ProxyCredentialsId;
        /// <summary>
        /// Starts at Registry, the 0 member of VNCDSMKeyStorage. DSMKeyPath and DSMKeyHex are
        /// separate texts and both start empty.
        /// </summary>
        public VNCDSMKeyStorage DSMKeyStorage;
        public string DSMKeyPath = string.Empty;
        public string DSMKeyHex = string.Empty;
    }

    public class SSHParams
    {
        /// <summary>
        /// SSH and Telnet each keep a PuTTY session name and a text port.
        /// </summary>
        public string PuTTYSession = string.Empty;
        public string Port = string.Empty;
        public bool Compression;
    }

    public class TelnetParams
    {
        public string PuTTYSession = string.Empty;
        public string Port = string.Empty;
    }

    public class ConnectionExtAppParams
    {
        /// <summary>
        /// Both start at 0. Port here is numeric, unlike the text ports of the protocol sections.
        /// </summary>
        public int ExternalAppId;
        public int Port;
    }
}
