using System.Xml;

namespace CommonHelper.Helper
{
    /// <summary>
    /// How a directory provider binds to its servers.
    /// </summary>
    public enum DirAuthType
    {
        None,
        Integrated,
        NamePwd,
        NamePwdSSL
    }

    /// <summary>
    /// Kind of a node in the directory tree (DirectoryView).
    /// </summary>
    public enum TreeNodeType
    {
        ROOT,
        DOMAIN,
        OU,
        GROUP,
        USER,
        COMPUTER
    }

    /// <summary>
    /// Optional start data of a directory provider; when initialized is set, its configuration
    /// node replaces the one passed to the provider.
    /// </summary>
    public struct DirProvInit_Struct
    {
        public bool initialized;
        public XmlNode _14_dirConfiguration;
    }
}
