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

        /// <summary>
        /// Multi-edit: takes over from the edited values the fields named in the tags
        /// ("CredentialsId", "SSO", "UseMainCredentials") for the connection being changed.
        /// </summary>
        public void CustomizeWithMultiEditTags(object customizedProperties, List<string> multiEditTags, ConnectionParameter connectionParameter)
        {
            AssignedCredentialsProperties customized = customizedProperties as AssignedCredentialsProperties;
            if (customized == null || multiEditTags == null)
                return;
            if (multiEditTags.Contains(nameof(CredentialsId)))
                CredentialsId = customized.CredentialsId;
            if (multiEditTags.Contains(nameof(SSO)))
                SSO = customized.SSO;
            if (multiEditTags.Contains(nameof(UseMainCredentials)))
                UseMainCredentials = customized.UseMainCredentials;
        }
    }
}
