/*
 * Groups serializable data shapes used with Newtonsoft.Json: RDP connection settings, a platform's
 * policy details and its wrapper, account connection-component settings, a remote-machine request
 * value, an SSH key response, and HTML5 gateway request and response data. None of the classes has
 * behaviour; each is only a set of settable properties. Where a JSON key contains spaces or needs
 * an exact spelling, a JsonProperty attribute fixes the key; otherwise the property name itself is
 * used when serializing and deserializing.
 */
using Newtonsoft.Json;

namespace PlugInCyberArk.DataObjects
{
    /// <summary>
    /// Every setting is a string, including numeric ones such as desktopwidth and flag-like ones
    /// such as redirectdrives, so values pass through as text with no parsing or range checks. A
    /// key absent from the JSON leaves its property null, and with default serializer settings a
    /// null property is still written out as a key with a null value.
    /// </summary>
    public class RdpFileRoot
    {
        /// <summary>
        /// The attribute maps this property to a key containing a space, which a C# identifier
        /// cannot hold. The other spaced keys below work the same way; removing an attribute would
        /// make the key the joined property name, which no longer matches.
        /// </summary>
        [JsonProperty("full address")]

        public string fulladdress
        {
            get; set;
        }

        [JsonProperty("server port")]

        public string serverport
        {
            get; set;
        }

        /// <summary>
        /// No attribute, so this and the other unattributed settings bind by their own property
        /// names.
        /// </summary>
        public string username
        {
            get; set;
        }

        [JsonProperty("alternate shell")]

        public string alternateshell
        {
            get; set;
        }

        public string desktopwidth
        {
            get; set;
        }

        public string desktopheight
        {
            get; set;
        }

        [JsonProperty("screen mode id")]

        public string screenmodeid
        {
            get; set;
        }

        public string redirectdrives
        {
            get; set;
        }

        public string drivestoredirect
        {
            get; set;
        }

        public string redirectsmartcards
        {
            get; set;
        }

        /// <summary>
        /// The only setting here in mixed case. On reading, Newtonsoft.Json falls back to a
        /// case-insensitive name match, but on writing it emits the key exactly as the property is
        /// declared.
        /// </summary>
        public string EnableCredSspSupport
        {
            get; set;
        }

        public string redirectcomports
        {
            get; set;
        }

        public string remoteapplicationmode
        {
            get; set;
        }

        public string remoteapplicationprogram
        {
            get; set;
        }

        public string remoteapplicationname
        {
            get; set;
        }

        public string disableconnectionsharing
        {
            get; set;
        }

        [JsonProperty("use multimon")]

        public string usemultimon
        {
            get; set;
        }

        [JsonProperty("span monitors")]

        public string spanmonitors
        {
            get; set;
        }

        public string displayconnectionbar
        {
            get; set;
        }
    }

    /// <summary>
    /// Every property has a JsonProperty attribute equal to its own name, so the serialized key
    /// stays fixed even if a property is renamed. All values are strings, so hours, intervals,
    /// counts and yes/no settings must be parsed by the caller before use.
    /// </summary>
    public class PlatformDetails
    {
        [JsonProperty("PolicyID")]

        public string PolicyID
        {
            get; set;
        }

        [JsonProperty("PolicyName")]

        public string PolicyName
        {
            get; set;
        }

        [JsonProperty("SearchForUsages")]

        public string SearchForUsages
        {
            get; set;
        }

        [JsonProperty("PolicyType")]

        public string PolicyType
        {
            get; set;
        }

        [JsonProperty("ImmediateInterval")]

        public string ImmediateInterval
        {
            get; set;
        }

        [JsonProperty("Interval")]

        public string Interval
        {
            get; set;
        }

        [JsonProperty("MaxConcurrentConnections")]

        public string MaxConcurrentConnections
        {
            get; set;
        }

        [JsonProperty("AllowedSafes")]

        public string AllowedSafes
        {
            get; set;
        }

        [JsonProperty("MinValidityPeriod")]

        public string MinValidityPeriod
        {
            get; set;
        }

        /// <summary>
        /// The key is matched literally as spelled in the attribute; editing that spelling changes
        /// which incoming key binds here. The same applies to ResetOveridesTimeFrame.
        /// </summary>
        [JsonProperty("ResetOveridesMinValidity")]

        public string ResetOveridesMinValidity
        {
            get; set;
        }

        [JsonProperty("ResetOveridesTimeFrame")]

        public string ResetOveridesTimeFrame
        {
            get; set;
        }

        [JsonProperty("Timeout")]

        public string Timeout
        {
            get; set;
        }

        [JsonProperty("UnlockIfFail")]

        public string UnlockIfFail
        {
            get; set;
        }

        [JsonProperty("UnrecoverableErrors")]

        public string UnrecoverableErrors
        {
            get; set;
        }

        [JsonProperty("MaximumRetries")]

        public string MaximumRetries
        {
            get; set;
        }

        [JsonProperty("MinDelayBetweenRetries")]

        public string MinDelayBetweenRetries
        {
            get; set;
        }

        [JsonProperty("DllName")]

        public string DllName
        {
            get; set;
        }

        [JsonProperty("XMLFile")]

        public string XMLFile
        {
            get; set;
        }

        [JsonProperty("AllowManualChange")]

        public string AllowManualChange
        {
            get; set;
        }

        [JsonProperty("PerformPeriodicChange")]

        public string PerformPeriodicChange
        {
            get; set;
        }

        [JsonProperty("HeadStartInterval")]

        public string HeadStartInterval
        {
            get; set;
        }

        [JsonProperty("FromHour")]

        public string FromHour
        {
            get; set;
        }

        [JsonProperty("ToHour")]

        public string ToHour
        {
            get; set;
        }

        [JsonProperty("ChangeNotificationPeriod")]

        public string ChangeNotificationPeriod
        {
            get; set;
        }

        [JsonProperty("DaysNotifyPriorExpiration")]

        public string DaysNotifyPriorExpiration
        {
            get; set;
        }

        [JsonProperty("VFAllowManualVerification")]

        public string VFAllowManualVerification
        {
            get; set;
        }

        [JsonProperty("VFPerformPeriodicVerification")]

        public string VFPerformPeriodicVerification
        {
            get; set;
        }

        [JsonProperty("VFFromHour")]

        public string VFFromHour
        {
            get; set;
        }

        [JsonProperty("VFToHour")]

        public string VFToHour
        {
            get; set;
        }

        [JsonProperty("RCAllowManualReconciliation")]

        public string RCAllowManualReconciliation
        {
            get; set;
        }

        [JsonProperty("RCAutomaticReconcileWhenUnsynched")]

        public string RCAutomaticReconcileWhenUnsynched
        {
            get; set;
        }

        [JsonProperty("RCReconcileReasons")]

        public string RCReconcileReasons
        {
            get; set;
        }

        [JsonProperty("RCFromHour")]

        public string RCFromHour
        {
            get; set;
        }

        [JsonProperty("RCToHour")]

        public string RCToHour
        {
            get; set;
        }

        [JsonProperty("ReconcileAccountSafe")]

        public string ReconcileAccountSafe
        {
            get; set;
        }

        [JsonProperty("ReconcileAccountName")]

        public string ReconcileAccountName
        {
            get; set;
        }

        [JsonProperty("NFNotifyPriorExpiration")]

        public string NFNotifyPriorExpiration
        {
            get; set;
        }

        [JsonProperty("NFPriorExpirationRecipients")]

        public string NFPriorExpirationRecipients
        {
            get; set;
        }

        [JsonProperty("NFNotifyOnPasswordDisable")]

        public string NFNotifyOnPasswordDisable
        {
            get; set;
        }

        [JsonProperty("NFOnPasswordDisableRecipients")]

        public string NFOnPasswordDisableRecipients
        {
            get; set;
        }

        [JsonProperty("NFNotifyOnVerificationErrors")]

        public string NFNotifyOnVerificationErrors
        {
            get; set;
        }

        [JsonProperty("NFOnVerificationErrorsRecipients")]

        public string NFOnVerificationErrorsRecipients
        {
            get; set;
        }

        [JsonProperty("NFNotifyOnPasswordUsed")]

        public string NFNotifyOnPasswordUsed
        {
            get; set;
        }

        [JsonProperty("NFOnPasswordUsedRecipients")]

        public string NFOnPasswordUsedRecipients
        {
            get; set;
        }

        [JsonProperty("PasswordLength")]

        public string PasswordLength
        {
            get; set;
        }

        [JsonProperty("MinUpperCase")]

        public string MinUpperCase
        {
            get; set;
        }

        [JsonProperty("MinLowerCase")]

        public string MinLowerCase
        {
            get; set;
        }

        [JsonProperty("MinDigit")]

        public string MinDigit
        {
            get; set;
        }

        [JsonProperty("MinSpecial")]

        public string MinSpecial
        {
            get; set;
        }

        [JsonProperty("PasswordEffectiveLength")]

        public string PasswordEffectiveLength
        {
            get; set;
        }

        [JsonProperty("PreventRepeatingCharacters")]

        public string PreventRepeatingCharacters
        {
            get; set;
        }

        [JsonProperty("OneTimePassword")]

        public string OneTimePassword
        {
            get; set;
        }

        [JsonProperty("ExpirationPeriod")]

        public string ExpirationPeriod
        {
            get; set;
        }

        [JsonProperty("VFVerificationPeriod")]

        public string VFVerificationPeriod
        {
            get; set;
        }

        [JsonProperty("PasswordLevelRequestTimeframe")]

        public string PasswordLevelRequestTimeframe
        {
            get; set;
        }

    }

    /// <summary>
    /// Wraps one platform: its id, an Active flag and the nested Details object. Active is a
    /// non-nullable bool, so it reads false when the key is missing. Details stays null when
    /// absent, so check it before reading any policy value.
    /// </summary>
    public class PlatformDetailsRoot
    {
        [JsonProperty("PlatformID")]

        public string PlatformID
        {
            get; set;
        }

        [JsonProperty("Details")]

        public PlatformDetails Details
        {
            get; set;
        }

        [JsonProperty("Active")]

        public bool Active
        {
            get; set;
        }
    }

    /// <summary>
    /// Has no attributes, so keys bind by property name. ConnectionComponents is null, not an empty
    /// list, unless it is assigned or present in the data, so check for null before iterating.
    /// </summary>
    public class ExtendedAccountProps
    {
        public string DefaultConnectionComponent
        {
            get; set;
        }

        public System.Collections.Generic.List<PSMConnector> ConnectionComponents
        {
            get; set;
        }
    }

    /// <summary>
    /// Pairs a string value with a ShouldSave flag; the flag is false on a new instance and
    /// whenever the key is missing.
    /// </summary>
    public class RdpRequestRemoteMachine
    {
        public string value
        {
            get; set;
        }

        public bool ShouldSave
        {
            get; set;
        }
    }

    /// <summary>
    /// creationTime, expirationTime and count are int, so they hold whole numbers only, and a value
    /// outside Int32 range cannot be stored in them.
    /// </summary>
    public class SSHKeyRoot
    {
        /// <summary>
        /// A list, so one response can carry several keys, each with its own fields. count is a
        /// separate property and is not derived from this list's length.
        /// </summary>
        [JsonProperty("value")]

        public System.Collections.Generic.List<SSHKeyValue> value
        {
            get; set;
        }

        [JsonProperty("creationTime")]

        public int creationTime
        {
            get; set;
        }

        [JsonProperty("expirationTime")]

        public int expirationTime
        {
            get; set;
        }

        [JsonProperty("publicKey")]

        public string publicKey
        {
            get; set;
        }

        [JsonProperty("count")]

        public int count
        {
            get; set;
        }
    }

    /// <summary>
    /// All three are strings bound to the camel-case keys named in the attributes. Nothing here
    /// validates privateKey or checks it against format or keyAlg.
    /// </summary>
    public class SSHKeyValue
    {
        [JsonProperty("format")]

        public string format
        {
            get; set;
        }

        [JsonProperty("privateKey")]

        public string privateKey
        {
            get; set;
        }

        [JsonProperty("keyAlg")]

        public string keyAlg
        {
            get; set;
        }
    }

    /// <summary>
    /// Two uppercase property names with no attributes. Newtonsoft.Json matches incoming keys to
    /// them case-insensitively, but writes them out exactly as PSMGWURL and PSMGWRequest.
    /// </summary>
    public class Html5GatewayData
    {
        public string PSMGWURL
        {
            get; set;
        }

        public string PSMGWRequest
        {
            get; set;
        }
    }

    /// <summary>
    /// Every field is a string, including port, so a numeric port must be parsed by the caller. jwt
    /// and authorization are separate properties, and nothing here links or checks them against
    /// each other.
    /// </summary>
    public class GatewayResponse
    {
        public string username
        {
            get; set;
        }

        public string hostname
        {
            get; set;
        }

        public string port
        {
            get; set;
        }

        public string title
        {
            get; set;
        }

        public string jwt
        {
            get; set;
        }

        public string serverKeyboardLayout
        {
            get; set;
        }

        public string authorization
        {
            get; set;
        }
    }
}
