// Stands in for the enumerations and settings objects of the VNC viewer ActiveX's type library
// (namespace ViewerX): the members the VNC plug-in sets.
namespace ViewerX
{
    public enum VNCEncoding { encRAW, encRRE, encCoRRE, encHextile, encZlib, encTight, encZlibHex, encUltra, encZRLE, encZYWRLE }

    public enum ColorDepth { cs16M, cs64K, cs256, cs8K }

    public enum ConnectionProxyType { ptNone, ptSocks5, ptHTTP, ptUltraVNCRepeater }

    public enum CursorTrackingMode { ctNoCursor, ctDotCursor, ctNormalCursor, ctSmallCursor }

    public enum CursorMode { cmTracking, cmRemote, cmNoCursor }

    public enum EncryptionPluginType { EPLUGIN_NONE, EPLUGIN_MSRC4, EPLUGIN_SECURE_VNC }

    public enum ScreenStretchMode { smNoAutoSize, smAspectAutoSize, smFreeAutoSize }

    public enum ViewerLoginType { ltViewer, ltWindows }

    public enum DsmKeyStorage { ksFile }

    /// <summary>What the server offers beyond the screen; the stand-in speaks no VNC extension.</summary>
    public class ServerCapabilities
    {
        public bool Chat { get; internal set; }
        public bool FileTransfer { get; internal set; }
        public bool SwitchMultiMonitor { get; internal set; }
    }

    /// <summary>Key file of the MSRC4 encryption plug-in.</summary>
    public class MSRC4Security
    {
        public DsmKeyStorage KeyStorage { get; set; }
        public string KeyFilePath { get; set; }
    }

    /// <summary>Private key of the SecureVNC encryption plug-in.</summary>
    public class SecureVNCSecurity
    {
        public DsmKeyStorage KeyStorage { get; set; }
        public string PrivateKeyFilePath { get; set; }
    }
}
