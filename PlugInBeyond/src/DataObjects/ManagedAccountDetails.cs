/*
 * Fuller data record for one managed account, covering identity, password and change-schedule
 * flags and release limits, held as public fields with no logic or validation.
 */
using System;

namespace PlugInBeyond.DataObjects
{
    public class ManagedAccountDetails
    {
        /// <summary>
        /// Named ManagedAccountID and ManagedSystemID here, while ManagedAccount names its ids
        /// AccountId and SystemId.
        /// </summary>
        public int ManagedAccountID;
        public int ManagedSystemID;
        public string DomainName;
        public string AccountName;
        public string DistinguishedName;
        public bool PasswordFallbackFlag;
        public string UserPrincipalName;
        public string SAMAccountName;
        public bool LoginAccountFlag;
        public string Description;
        public int PasswordRuleID;
        public bool ApiEnabled;
        public string ReleaseNotificationEmail;
        public bool ChangeServicesFlag;
        public bool RestartServicesFlag;
        public bool ChangeTasksFlag;
        public int ReleaseDuration;
        public int MaxReleaseDuration;
        public int ISAReleaseDuration;
        public int MaxConcurrentRequests;
        public bool AutoManagementFlag;
        public bool DSSAutoManagementFlag;
        public bool CheckPasswordFlag;
        public bool ResetPasswordOnMismatchFlag;
        public bool ChangePasswordAfterAnyReleaseFlag;
        /// <summary>
        /// ChangeFrequencyType and ChangeTime are kept as raw strings; this class does not parse or
        /// check them.
        /// </summary>
        public string ChangeFrequencyType;
        public int ChangeFrequencyDays;
        public string ChangeTime;
        /// <summary>
        /// Int fields default to 0 when not set.
        /// </summary>
        public int ParentAccountID;
        public bool IsSubscribedAccount;
        public DateTime LastChangeDate;
        public DateTime NextChangeDate;
        public bool IsChanging;
    }
}
