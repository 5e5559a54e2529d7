/*
 * Plain data record for a managed account with its system, platform, application and
 * release-duration values, held in public fields with no logic.
 */
using System;

namespace PlugInBeyond.DataObjects
{
    public class ManagedAccount
    {
        public int PlatformID;
        public int SystemId;
        public string SystemName;
        public string DomainName;
        public int AccountId;
        public string AccountName;
        public string InstanceName;
        public string UserPrincipalName;
        public int ApplicationID;
        public string ApplicationDisplayName;
        public int DefaultReleaseDuration;
        public int MaximumReleaseDuration;
        /// <summary>
        /// DateTime fields default to DateTime.MinValue when not assigned.
        /// </summary>
        public DateTime LastChangeDate;
        public DateTime NextChangeDate;
        public bool IsChanging;
        public bool IsISAAccess;
        public string PreferredNodeID;
    }
}
