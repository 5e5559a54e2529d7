using System;
using System.Collections.Generic;
using System.Security.Principal;

namespace CloudAdminCommon.User
{
    /// <summary>
    /// The logged-on user with the SIDs (or Entra ID object ids) of the user and its groups;
    /// IsInRole answers from them.
    /// </summary>
    public class vCCPrincipal : IPrincipal
    {
        private readonly IIdentity m_Identity;
        private readonly List<string> m_Roles = new List<string>();

        /// <summary>The Windows account running the program: its own user and group SIDs.</summary>
        public vCCPrincipal(IIdentity identity)
        {
            m_Identity = identity;
            try
            {
                WindowsIdentity windowsIdentity = WindowsIdentity.GetCurrent();
                if (windowsIdentity.User != null)
                    m_Roles.Add(windowsIdentity.User.Value);
                if (windowsIdentity.Groups != null)
                {
                    foreach (IdentityReference group in windowsIdentity.Groups)
                        m_Roles.Add(group.Value);
                }
            }
            catch (NotImplementedException)
            {
                // Mono outside Windows knows no SIDs: the user has no roles
            }
        }

        public vCCPrincipal(IIdentity identity, string sid, IdentityReferenceCollection groups)
        {
            m_Identity = identity;
            m_Roles.Add(sid);
            if (groups != null)
            {
                foreach (IdentityReference group in groups)
                    m_Roles.Add(group.Value);
            }
        }

        public vCCPrincipal(IIdentity identity, string sid, List<string> groups)
        {
            m_Identity = identity;
            m_Roles.Add(sid);
            if (groups != null)
                m_Roles.AddRange(groups);
        }

        public IIdentity Identity { get { return m_Identity; } }

        public bool IsInRole(string role)
        {
            return m_Roles.Exists(cp => string.Equals(cp, role, StringComparison.OrdinalIgnoreCase));
        }
    }
}
