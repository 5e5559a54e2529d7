namespace CloudAdminDataAccess
{
    /// <summary>
    /// The envelope written to a settings file: the scheme version and the XmlDataStruct as XML
    /// or, when Encrypted, as an encrypted string.
    /// </summary>
    public class SettingsData
    {
        public int SchemeVersion;
        public bool Encrypted;
        public string Data;
    }
}
