/*
 * Newtonsoft.Json shapes for CyberArk REST replies about safes, platforms and accounts.
 * CyberarkSafes, PlatformsList and AccountsRoot are the list roots: each wraps a list plus a count
 * or total. Their items nest smaller objects such as Creator, General, CredentialsManagement or
 * SecretManagement. Most scalar members are nullable, so a value absent from the JSON stays null
 * instead of becoming 0 or false. Two read-only helpers format data for display: CustomAccountName
 * joins user name and address, and RemoteMachineList splits a semicolon-separated machine string.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PlugInCyberArk.DataObjects
{
    /// <summary>
    /// Holds the id and name of a safe's creator, both as strings.
    /// </summary>
    public class Creator
    {
        [JsonProperty("id")]
        public string id { get; set; }

        [JsonProperty("name")]
        public string name { get; set; }
    }

    /// <summary>
    /// List root for safes: the JSON key "value" binds to Safes, and count is nullable, so a reply
    /// without it leaves null.
    /// </summary>
    public class CyberarkSafes
    {
        [JsonProperty("value")]
        public List<CyberarkSafe> Safes { get; set; }

        [JsonProperty("count")]
        public int? count { get; set; }
    }

    /// <summary>
    /// Members use the JSON names verbatim through JsonProperty. numberOfVersionsRetention and
    /// lastModificationTime are typed object, so null, a number or any other JSON value binds to
    /// them.
    /// </summary>
    public class CyberarkSafe
    {

        [JsonProperty("safeNumber")]
        public int? safeNumber { get; set; }

        [JsonProperty("location")]
        public string location { get; set; }

        [JsonProperty("creator")]
        public Creator creator { get; set; }

        [JsonProperty("olacEnabled")]
        public bool? olacEnabled { get; set; }

        [JsonProperty("numberOfVersionsRetention")]
        public object numberOfVersionsRetention { get; set; }

        [JsonProperty("numberOfDaysRetention")]
        public int? numberOfDaysRetention { get; set; }

        [JsonProperty("autoPurgeEnabled")]
        public bool? autoPurgeEnabled { get; set; }

        /// <summary>
        /// creationTime is an int?, so its value must fit in a 32-bit signed integer.
        /// </summary>
        [JsonProperty("creationTime")]
        public int? creationTime { get; set; }

        [JsonProperty("lastModificationTime")]
        public object lastModificationTime { get; set; }

        [JsonProperty("safeUrlId")]
        public string safeUrlId { get; set; }

        [JsonProperty("safeName")]
        public string safeName { get; set; }

        [JsonProperty("description")]
        public string description { get; set; }

        [JsonProperty("managingCPM")]
        public string managingCPM { get; set; }

        [JsonProperty("isExpiredMember")]
        public bool? isExpiredMember { get; set; }
    }

    /// <summary>
    /// A platform's password-management policy. allowedSafes is one string rather than a list, and
    /// every switch and interval is nullable.
    /// </summary>
    public class CredentialsManagement
    {
        [JsonProperty("allowedSafes")]
        public string allowedSafes { get; set; }

        [JsonProperty("allowManualChange")]
        public bool? allowManualChange { get; set; }

        [JsonProperty("performPeriodicChange")]
        public bool? performPeriodicChange { get; set; }

        /// <summary>
        /// Both interval members are int? and stay null when the reply omits them.
        /// </summary>
        [JsonProperty("requirePasswordChangeEveryXDays")]
        public int? requirePasswordChangeEveryXDays { get; set; }

        [JsonProperty("allowManualVerification")]
        public bool? allowManualVerification { get; set; }

        [JsonProperty("performPeriodicVerification")]
        public bool? performPeriodicVerification { get; set; }

        [JsonProperty("requirePasswordVerificationEveryXDays")]
        public int? requirePasswordVerificationEveryXDays { get; set; }

        [JsonProperty("allowManualReconciliation")]
        public bool? allowManualReconciliation { get; set; }

        [JsonProperty("automaticReconcileWhenUnsynched")]
        public bool? automaticReconcileWhenUnsynched { get; set; }
    }

    /// <summary>
    /// Identifies a platform: id, name, system type, active flag, description and base id and type.
    /// All are strings except active.
    /// </summary>
    public class General
    {

        [JsonProperty("id")]
        public string id { get; set; }

        [JsonProperty("name")]
        public string name { get; set; }

        [JsonProperty("systemType")]
        public string systemType { get; set; }

        [JsonProperty("active")]
        public bool? active { get; set; }

        [JsonProperty("description")]
        public string description { get; set; }

        [JsonProperty("platformBaseID")]
        public string platformBaseID { get; set; }

        [JsonProperty("platformType")]
        public string platformType { get; set; }
    }

    /// <summary>
    /// LinkedAccount, Optional and Required each hold the same two strings, a name and a display
    /// name. They are separate types bound to different JSON lists.
    /// </summary>
    public class LinkedAccount
    {

        [JsonProperty("name")]
        public string name { get; set; }

        [JsonProperty("displayName")]
        public string displayName { get; set; }
    }

    public class Optional
    {

        [JsonProperty("name")]
        public string name { get; set; }

        [JsonProperty("displayName")]
        public string displayName { get; set; }
    }

    /// <summary>
    /// One platform. Each section is a nested object that stays null when the reply omits it, so a
    /// caller must check a section before reading from it.
    /// </summary>
    public class Platform
    {
        [JsonProperty("general")]
        public General general { get; set; }

        [JsonProperty("privilegedAccessWorkflows")]
        public PrivilegedAccessWorkflows privilegedAccessWorkflows { get; set; }

        [JsonProperty("properties")]
        public PlatformProperties properties { get; set; }
        [JsonProperty("linkedAccounts")]
        public List<LinkedAccount> linkedAccounts { get; set; }

        [JsonProperty("credentialsManagement")]
        public CredentialsManagement credentialsManagement { get; set; }

        [JsonProperty("sessionManagement")]
        public SessionManagement sessionManagement { get; set; }
    }

    /// <summary>
    /// A platform's workflow switches, each nullable so that an absent switch is distinct from
    /// false.
    /// </summary>
    public class PrivilegedAccessWorkflows
    {

        [JsonProperty("requireDualControlPasswordAccessApproval")]
        public bool? requireDualControlPasswordAccessApproval { get; set; }

        [JsonProperty("enforceCheckinCheckoutExclusiveAccess")]
        public bool? enforceCheckinCheckoutExclusiveAccess { get; set; }

        [JsonProperty("enforceOnetimePasswordAccess")]
        public bool? enforceOnetimePasswordAccess { get; set; }
    }

    /// <summary>
    /// Keeps the platform's required and optional properties as two separate lists of name and
    /// display-name pairs.
    /// </summary>
    public class PlatformProperties
    {

        [JsonProperty("required")]
        public List<Required> required { get; set; }

        [JsonProperty("optional")]
        public List<Optional> optional { get; set; }
    }

    public class Required
    {

        [JsonProperty("name")]
        public string name { get; set; }

        [JsonProperty("displayName")]
        public string displayName { get; set; }
    }

    /// <summary>
    /// List root for platforms. Unlike the safe and account roots, it binds the capitalised keys
    /// Platforms and Total.
    /// </summary>
    public class PlatformsList
    {
        [JsonProperty("Platforms")]
        public List<Platform> Platforms { get; set; }

        [JsonProperty("Total")]
        public int? Total { get; set; }
    }

    /// <summary>
    /// PSMServerID is a string kept next to two nullable session switches.
    /// </summary>
    public class SessionManagement
    {

        [JsonProperty("requirePrivilegedSessionMonitoringAndIsolation")]
        public bool? requirePrivilegedSessionMonitoringAndIsolation { get; set; }

        [JsonProperty("recordAndSaveSessionActivity")]
        public bool? recordAndSaveSessionActivity { get; set; }

        [JsonProperty("PSMServerID")]
        public string PSMServerID { get; set; }
    }
    /// <summary>
    /// Only LogonDomain and Note are mapped, so other keys in this object are dropped when
    /// deserializing.
    /// </summary>
    public class PlatformAccountProperties
    {
        [JsonProperty("LogonDomain")]
        public string LogonDomain { get; set; }

        [JsonProperty("Note")]
        public string Note { get; set; }
    }

    /// <summary>
    /// List root for accounts, with the same value and count shape as CyberarkSafes.
    /// </summary>
    public class AccountsRoot
    {
        [JsonProperty("value")]
        public List<AccountValue> value { get; set; }

        [JsonProperty("count")]
        public int? count { get; set; }
    }


    /// <summary>
    /// An account's secret-management state. lastModifiedTime is an int?, like the other time
    /// members here.
    /// </summary>
    public class SecretManagement
    {
        [JsonProperty("automaticManagementEnabled")]
        public bool? automaticManagementEnabled { get; set; }

        [JsonProperty("manualManagementReason")]
        public string manualManagementReason { get; set; }

        [JsonProperty("lastModifiedTime")]
        public int? lastModifiedTime { get; set; }
    }

    /// <summary>
    /// One account entry. Besides the mapped members, it adds CustomAccountName for display.
    /// </summary>
    public class AccountValue
    {
        [JsonProperty("categoryModificationTime")]
        public int? categoryModificationTime { get; set; }

        [JsonProperty("platformId")]
        public string platformId { get; set; }

        [JsonProperty("safeName")]
        public string safeName { get; set; }

        [JsonProperty("id")]
        public string id { get; set; }

        [JsonProperty("name")]
        public string name { get; set; }

        [JsonProperty("address")]
        public string address { get; set; }

        [JsonProperty("userName")]
        public string userName { get; set; }

        [JsonProperty("secretType")]
        public string secretType { get; set; }

        [JsonProperty("platformAccountProperties")]
        public PlatformAccountProperties platformAccountProperties { get; set; }

        [JsonProperty("secretManagement")]
        public SecretManagement secretManagement { get; set; }

        [JsonProperty("createdTime")]
        public int? createdTime { get; set; }

        /// <summary>
        /// Display text built from userName and address. For example, userName "admin" with address
        /// "host1" gives "admin (host1)", while an empty or null address returns userName alone.
        /// </summary>
        public string CustomAccountName
        {
            get
            {
                if (string.IsNullOrEmpty(address))
                    return userName;
                return userName + " (" + address + ")"; ;
            }
        }
    }

    /// <summary>
    /// An account's remote-machine restriction, where the machines arrive as one
    /// semicolon-separated string.
    /// </summary>
    public class RemoteMachinesAccess
    {
        [JsonProperty("remoteMachines")]
        public string remoteMachines { get; set; }

        [JsonProperty("accessRestrictedToRemoteMachines")]
        public bool accessRestrictedToRemoteMachines { get; set; }
        /// <summary>
        /// Splits remoteMachines on ';' without trimming, so "a;b;" gives three entries, the last
        /// of them empty.
        /// </summary>
        public string[] RemoteMachineList
        {
            get
            {
                return remoteMachines.Split(';');
            }
        }
    }
}
