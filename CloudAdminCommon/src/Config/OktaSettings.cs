using System;

namespace CloudAdminCommon.Config
{
    /// <summary>
    /// The Okta organisation used as second log-in factor (EnvironmentSettings_Okta).
    /// </summary>
    [Serializable]
    public class OktaSettings
    {
        /// <summary>Address of the Okta organisation, e.g. "https://example.okta.com".</summary>
        public string Domain { get; set; } = string.Empty;
        /// <summary>Client id of the application registered in Okta.</summary>
        public string ClientId { get; set; } = string.Empty;

        /// <summary>True when the organisation address is an absolute http(s) address and a client id is set.</summary>
        public bool CheckOktaSettingsValid()
        {
            Uri uri;
            return !string.IsNullOrWhiteSpace(ClientId)
                && Uri.TryCreate(Domain, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeHttp);
        }
    }
}
