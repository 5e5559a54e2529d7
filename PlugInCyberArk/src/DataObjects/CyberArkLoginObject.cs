/*
 * Response shapes for an identity-service login exchange, mapped with Newtonsoft.Json.
 * IdentityLoginResult carries a Result with a session id, tenant, optional redirect URL and a list
 * of challenges, and each challenge lists mechanisms. AdvancedLoginRoot carries a step's summary.
 * AdvancedLoginPollRoot carries a PollResult holding a token and user details. All three roots
 * share a success flag, a soft-error flag and error members typed as object, so any JSON value in
 * those members binds.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PlugInCyberArk.DataObjects
{
    /// <summary>
    /// Holds only its Mechanisms list. Result.Challenges can hold several challenges, each with
    /// several mechanisms.
    /// </summary>
    public class Challenge
    {
        public List<Mechanism> Mechanisms { get; set; }
    }

    public class ClientHints
    {
        public bool PersistDefault { get; set; }
        public bool AllowPersist { get; set; }
        public bool AllowForgotPassword { get; set; }
        public bool EndpointAuthenticationEnabled { get; set; }
    }

    /// <summary>
    /// Every member is a string except Enrolled, and none of the classes here check the values.
    /// </summary>
    public class Mechanism
    {
        public string AnswerType { get; set; }
        public string Name { get; set; }
        public string PromptMechChosen { get; set; }
        public string PromptSelectMech { get; set; }
        public string MechanismId { get; set; }
        public bool Enrolled { get; set; }
        public string PartialDeviceAddress { get; set; }
    }

    /// <summary>
    /// EventDescription and SecurityImageName are typed object, so null or any JSON type binds
    /// there. RetryWaitingTime is an int and AllowLoginMfaCache a bool.
    /// </summary>
    public class Result
    {
        public ClientHints ClientHints { get; set; }
        public string Version { get; set; }
        public string SessionId { get; set; }
        public object EventDescription { get; set; }
        public int RetryWaitingTime { get; set; }
        public object SecurityImageName { get; set; }
        public bool AllowLoginMfaCache { get; set; }
        public List<Challenge> Challenges { get; set; }
        public string Summary { get; set; }
        public string TenantId { get; set; }
        public string IdpRedirectUrl { get; set; }
    }

    /// <summary>
    /// Has no JsonProperty attributes, so members bind by property name. The lower-case success
    /// still matches because Newtonsoft compares names case-insensitively when deserializing.
    /// </summary>
    public class IdentityLoginResult
    {
        public bool success { get; set; }
        public Result Result { get; set; }
        public object Message { get; set; }
        public object MessageID { get; set; }
        public object Exception { get; set; }
        public object ErrorID { get; set; }
        public object ErrorCode { get; set; }
        public bool IsSoftError { get; set; }
        public object InnerExceptions { get; set; }
    }
    /// <summary>
    /// Only Summary is mapped, so any other members of the incoming Result object are dropped when
    /// deserializing.
    /// </summary>
    public class AdvancedLogin
    {
        [JsonProperty("Summary")]
        public string Summary { get; set; }
    }

    /// <summary>
    /// Same envelope as IdentityLoginResult, but with explicit JsonProperty names and Result
    /// narrowed to AdvancedLogin.
    /// </summary>
    public class AdvancedLoginRoot
    {
        [JsonProperty("success")]
        public bool success { get; set; }
        [JsonProperty("Result")]
        public AdvancedLogin Result { get; set; }
        [JsonProperty("Message")]
        public object Message { get; set; }
        [JsonProperty("MessageID")]
        public object MessageID { get; set; }
        [JsonProperty("Exception")]
        public object Exception { get; set; }
        [JsonProperty("ErrorID")]
        public object ErrorID { get; set; }
        [JsonProperty("ErrorCode")]
        public object ErrorCode { get; set; }
        [JsonProperty("IsSoftError")]
        public bool IsSoftError { get; set; }
        [JsonProperty("InnerExceptions")]
        public object InnerExceptions { get; set; }
    }
    /// <summary>
    /// Matches AdvancedLoginRoot member for member except for the type of Result, which is a
    /// PollResult here.
    /// </summary>
    public class AdvancedLoginPollRoot
    {
        [JsonProperty("success")]
        public bool success { get; set; }
        [JsonProperty("Result")]
        public PollResult Result { get; set; }
        [JsonProperty("Message")]
        public object Message { get; set; }
        [JsonProperty("MessageID")]
        public object MessageID { get; set; }
        [JsonProperty("Exception")]
        public object Exception { get; set; }
        [JsonProperty("ErrorID")]
        public object ErrorID { get; set; }
        [JsonProperty("ErrorCode")]
        public object ErrorCode { get; set; }
        [JsonProperty("IsSoftError")]
        public bool IsSoftError { get; set; }
        [JsonProperty("InnerExceptions")]
        public object InnerExceptions { get; set; }
    }

    /// <summary>
    /// Every member is a string, and each carries an explicit JsonProperty name equal to its
    /// property name.
    /// </summary>
    public class PollResult
    {
        [JsonProperty("AuthLevel")]
        public string AuthLevel { get; set; }
        [JsonProperty("DisplayName")]
        public string DisplayName { get; set; }
        [JsonProperty("Token")]
        public string Token { get; set; }

        [JsonProperty("Auth")]
        public string Auth { get; set; }
        [JsonProperty("UserId")]
        public string UserId { get; set; }

        [JsonProperty("EmailAddress")]
        public string EmailAddress { get; set; }

        [JsonProperty("UserDirectory")]
        public string UserDirectory { get; set; }

        [JsonProperty("PodFqdn")]
        public string PodFqdn { get; set; }

        [JsonProperty("User")]
        public string User { get; set; }

        [JsonProperty("CustomerID")]
        public string CustomerID { get; set; }

        [JsonProperty("SystemID")]
        public string SystemID { get; set; }

        [JsonProperty("SourceDsType")]
        public string SourceDsType { get; set; }

        [JsonProperty("Summary")]
        public string Summary { get; set; }


    }
}
