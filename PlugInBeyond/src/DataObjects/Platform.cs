/*
 * Data record for one platform type, with its id, names, default port and session type, and flags
 * for what it supports or requires.
 */
namespace PlugInBeyond.DataObjects
{
    public class Platform
    {
        /// <summary>
        /// BeyondCacheAccessor holds a list of these in AllPlatforms and a list of int ids in
        /// SSHPlatformIds.
        /// </summary>
        public int PlatformID;
        public string Name;
        public string ShortName;
        public bool PortFlag;
        /// <summary>
        /// DefaultPort is 0 until set.
        /// </summary>
        public int DefaultPort;
        public bool SupportsElevationFlag;
        public bool DomainNameFlag;
        public bool AutoManagementFlag;
        public bool DSSAutoManagementFlag;
        public bool ManageableFlag;
        public bool DSSFlag;
        public bool LoginAccountFlag;
        public string DefaultSessionType;
        public bool ApplicationHostFlag;
        public bool RequiresApplicationHost;
        public bool RequiresTenantID;
        public bool RequiresObjectID;
        public bool RequiresSecret;
        public bool RequiresAPIKey;
        public bool ManagedAccountCredentialTestFlag;
    }
}
