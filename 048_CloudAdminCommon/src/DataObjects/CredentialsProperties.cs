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
    }
}
