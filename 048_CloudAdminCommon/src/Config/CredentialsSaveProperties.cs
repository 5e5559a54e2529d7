using System;

namespace CloudAdminCommon.Config
{
    /// <summary>
    /// Credentials as stored by the upgrade of a 2012 environment: the password as Base64 of
    /// the encrypted bytes (UseBase64Secure) or as the old encrypted text.
    /// </summary>
    [Serializable]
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
