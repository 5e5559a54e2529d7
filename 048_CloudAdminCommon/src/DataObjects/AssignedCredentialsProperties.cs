using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Credentials a connection uses (NodeRolePropertyIds.CredAssignment).
    /// </summary>
    [Serializable]
    public class AssignedCredentialsProperties
    {
        public Guid CredentialsId { get; set; }
        /// <summary>Log on with the credentials of the Windows user (single sign-on).</summary>
        public bool SSO { get; set; }
        /// <summary>Use the credentials of the main connection (for a connection opened from another).</summary>
        public bool UseMainCredentials { get; set; }
    }
}
