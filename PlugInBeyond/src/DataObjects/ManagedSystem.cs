/*
 * Data record for a managed system, covering addresses and names, linked ids, password-change
 * settings and release durations, held in public fields with no behavior.
 */
using System;

namespace PlugInBeyond.DataObjects
{
    public class ManagedSystem
    {
        public int WorkgroupID;
        public string HostName;
        public string IPAddress;
        public string DNSName;
        public string InstanceName;
        public bool IsDefaultInstance;
        public string Template;
        public string ForestName;
        public bool UseSSL;
        public int ManagedSystemID;
        public int EntityTypeID;
        public int AssetID;
        public int DatabaseID;
        public int DirectoryID;
        public int CloudID;
        public string SystemName;
        /// <summary>
        /// Timeout is a short, unlike the other numeric fields, which are int.
        /// </summary>
        public short Timeout;
        public int PlatformID;
        public string NetBiosName;
        public string ContactEmail;
        public string Description;
        /// <summary>
        /// Port defaults to 0 when not assigned.
        /// </summary>
        public int Port;
        public int SshKeyEnforcementMode;
        public int PasswordRuleID;
        public int DSSKeyRuleID;
        public int LoginAccountID;
        public int AccountNameFormat;
        /// <summary>
        /// Defaults to Guid.Empty when not assigned.
        /// </summary>
        public Guid OracleInternetDirectoryID;
        public string OracleInternetDirectoryServiceName;
        public int ReleaseDuration;
        public int MaxReleaseDuration;
        public int ISAReleaseDuration;
        public bool AutoManagementFlag;
        public int FunctionalAccountID;
        public string ElevationCommand;
        public bool CheckPasswordFlag;
        public bool ChangePasswordAfterAnyReleaseFlag;
        public bool ResetPasswordOnMismatchFlag;
        /// <summary>
        /// Change-schedule values are kept as strings; this class does not convert them.
        /// </summary>
        public string ChangeFrequencyType;
        public int ChangeFrequencyDays;
        public string ChangeTime;
        public string RemoteClientType;
        public int ApplicationHostID;
        public bool IsApplicationHost;
        /// <summary>
        /// AccessURL is a plain string and is not checked here.
        /// </summary>
        public string AccessURL;
    }
}
