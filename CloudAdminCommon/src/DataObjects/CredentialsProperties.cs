using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Data of a credentials item (NodeRolePropertyIds.CredentialProperties); the password is encrypted with vSecureIT2.
    /// </summary>
    [Serializable]
    public class CredentialsProperties
    {
        public string Username { get; set; } = string.Empty;
        public string Domain { get; set; } = string.Empty;
        public byte[] Password { get; set; }
        public bool UseLocalComputer { get; set; }
        public bool AlwaysPromptForPassword { get; set; }
        /// <summary>Time (UTC) the password was last changed.</summary>
        public DateTime PwLastModified { get; set; } = DateTime.UtcNow;
        public string Custom1 { get; set; } = string.Empty;
        public string Custom2 { get; set; } = string.Empty;
        public string Custom3 { get; set; } = string.Empty;
        /// <summary>The sync source (e.g. "KeePass") whose plug-in resolves the credentials when used; empty for stored credentials.</summary>
        public string ExternalSystem { get; set; } = string.Empty;
    }
}
