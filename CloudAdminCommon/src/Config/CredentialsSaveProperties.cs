using System;

namespace CloudAdminCommon.Config
{
    /// <summary>
    /// Credentials as stored by the upgrade of a 2012 environment: the password as Base64 of
    /// the encrypted bytes (UseBase64Secure) or as the old encrypted text. Stored under the name of
    /// CredentialsProperties, which reads the Base64 text back as its password bytes.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot("CredentialsProperties")]
    public class CredentialsSaveProperties
    {
        public string Username { get; set; } = string.Empty;
        public string Domain { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public bool UseBase64Secure { get; set; }
        public bool UseLocalComputer { get; set; }
        public bool AlwaysPromptForPassword { get; set; }
    }
}
