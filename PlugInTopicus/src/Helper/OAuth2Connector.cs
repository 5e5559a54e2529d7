/*
 * Runs a browser-based OAuth2 authorization-code login and keeps the resulting tokens on its
 * properties for other classes to read. Authenticate opens the authorization URL in the system
 * browser and waits on a local listener at AppCallbackUrl for the redirect. It then checks the
 * returned state against State and calls SetTokens, which trades the code for access, refresh and
 * vault session values at TokenEndpoint. GetRefreshToken later posts the refresh token to the same
 * endpoint to replace the access token. The endpoints, client credentials, callback URL and State
 * must be set on the properties before Authenticate runs, since nothing here fills them in.
 */
using System;
using Newtonsoft.Json;
using RestSharp;

namespace PlugInTopicus.Helper
{
    public class OAuth2Connector
    {
        #region Properties

        /// <summary>
        /// The name of the query parameter that carries the authorization code in the redirect; it
        /// is also used as a form field name in both token requests.
        /// </summary>
        private const string AuthenticationCodeKey = "code";
        /// <summary>
        /// The name of the query parameter that must echo State back for the login to count.
        /// </summary>
        private const string StateKey = "state";

        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string AuthorizationEndpoint { get; set; }
        public string TokenEndpoint { get; set; }
        public string AppCallbackUrl { get; set; }
        public string AuthorizationCode { get; set; }
        /// <summary>
        /// Filled by SetTokens and replaced by GetRefreshToken; other classes send it as the bearer
        /// token.
        /// </summary>
        public string AccessToken { get; set; }
        /// <summary>
        /// Kept across refreshes unless the server returns a new one.
        /// </summary>
        public string RefreshToken { get; set; }
        /// <summary>
        /// Read from the token response's vaultSession field and sent with vault record requests; a
        /// refresh does not change it.
        /// </summary>
        public string VaultSession { get; set; }
        /// <summary>
        /// The caller sets this before Authenticate; a redirect is accepted only if it returns
        /// exactly this string, compared ordinally.
        /// </summary>
        public string State { get; set; }

        #endregion Properties

        #region Constructor

        public OAuth2Connector()
        {
        }
        #endregion Constructor

        #region Methods

        /// <summary>
        /// Authenticate user with Topicus and get authentication code
        /// </summary>
        /// <returns></returns>
        public bool Authenticate()
        {
            // Stays false on every path that does not reach a successful SetTokens, including a
            // timeout, a missing code or a state mismatch.
            bool result = false;

            // Created outside the try so that the finally block can close it even when launching
            // the browser or listening throws.
            CustomHttpListener listener = new CustomHttpListener();

            try
            {
                // Create RestClient
                using (var restClient = new RestClient())
                {
                    // Create authentication request
                    var authRequest = new RestRequest(AuthorizationEndpoint, Method.Get);

                    // Passes the endpoint through UriBuilder before handing it to the browser; a
                    // malformed endpoint throws here and still reaches the finally block.
                    UriBuilder myUri = new UriBuilder(AuthorizationEndpoint);
                    string uriString = myUri.Uri.ToString();

                    // Create HttpListener
                    listener.IsTimeOutEnabled = true;
                    // Enables a 60-second timeout on the listener.
                    listener.TimeOutSeconds = 60;
                    // The callback URL is registered as the listener's only prefix before the
                    // browser is opened.
                    listener.CreateHttpListener(new string[] { AppCallbackUrl });

                    // Call vendor authentication page (off Windows the desktop's opener starts the browser)
                    if (Environment.OSVersion.Platform == PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", "\"" + uriString + "\""); else
                    System.Diagnostics.Process.Start(uriString);

                    // Wait for authentication request
                    listener.StartHttpListener();

                    // The captured request is read after stopping, through ResponseResult and
                    // ListenerRequest.
                    listener.StopHttpListener();

                    // Check if authentication result is valid (--> read authorization code)
                    if (listener.ResponseResult)
                    {
                        // Iterate through query parameters and get code
                        foreach (Object key in listener.ListenerRequest.QueryString.Keys)
                        {
                            //Get name of the key
                            if (key.ToString() == AuthenticationCodeKey)
                            {
                                // Get all values of the key
                                string[] values = listener.ListenerRequest.QueryString.GetValues(key.ToString());
                                // Takes the first value when the code parameter repeats; a key
                                // with no values sets AuthorizationCode to null.
                                AuthorizationCode = (values.Length > 0) ? values[0] : null; ;
                            }
                        }

                        // A missing state parameter yields null, which fails the ordinal
                        // comparison with a set State, so no code is exchanged.
                        string returnedState = listener.ListenerRequest.QueryString[StateKey];

                        // Both a non-empty code and a matching state are required; otherwise
                        // result stays false, while AuthorizationCode keeps whatever was read.
                        if (!string.IsNullOrEmpty(AuthorizationCode) && string.Equals(returnedState, State, StringComparison.Ordinal))
                        {
                            // Set tokens
                            result = SetTokens(AuthorizationCode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success, failure and exception alike, so the listener is always
                // released.
                listener.Close();
            }

            return result;
        }

        /// <summary>
        /// Set access and refresh tokens
        /// </summary>
        /// <param name="AuthorizationCode"></param>
        /// <returns></returns>
        public bool SetTokens(string AuthorizationCode)
        {
            // Posts the authorization-code grant with the client id and secret as request
            // parameters, which RestSharp sends as form fields on a POST.
            bool result = false;

            using (var client = new RestClient())
            {
                var request = new RestRequest(TokenEndpoint, Method.Post);
                request.AddParameter("grant_type", "authorization_code");
                request.AddParameter(AuthenticationCodeKey, AuthorizationCode);
                request.AddParameter("client_id", ClientId);
                request.AddParameter("client_secret", ClientSecret);

                var response = client.Execute<OAuthToken>(request);
                // Tokens are stored only when the status is 200 and the body was deserialized;
                // otherwise the previous token values stay untouched and false is returned.
                if (response.StatusCode == System.Net.HttpStatusCode.OK && response.Content != null && response.Data != null)
                {
                    AccessToken = response.Data.access_token;
                    RefreshToken = response.Data.refresh_token;
                    VaultSession = response.Data.vaultSession;
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Get refresh token
        /// </summary>
        /// <returns></returns>
        public bool GetRefreshToken()
        {
            // Posts a refresh_token grant carrying the stored RefreshToken and the client
            // credentials; the current AccessToken is also sent under the code field name.
            bool result = false;

            using (var client = new RestClient())
            {
                var request = new RestRequest(TokenEndpoint, Method.Post);
                request.AddParameter("grant_type", "refresh_token");
                request.AddParameter(AuthenticationCodeKey, AccessToken);
                request.AddParameter("client_id", ClientId);
                request.AddParameter("client_secret", ClientSecret);
                request.AddParameter("refresh_token", RefreshToken);

                var response = client.Execute<OAuthToken>(request);
                if (response.StatusCode == System.Net.HttpStatusCode.OK && response.Data != null)
                {
                    // A reply counts as a success if it carries at least one of the two tokens.
                    // AccessToken is then overwritten even when this reply's access token is
                    // empty. For example, a reply with only a refresh token of "r2" leaves
                    // AccessToken empty, sets RefreshToken to "r2" and returns true.
                    if (!string.IsNullOrEmpty(response.Data.access_token) || !string.IsNullOrEmpty(response.Data.refresh_token))
                    {
                        AccessToken = response.Data.access_token;
                        // Keeps the old refresh token when the server omits a new one, so a later
                        // refresh can still send it.
                        RefreshToken = string.IsNullOrEmpty(response.Data.refresh_token) ? RefreshToken : response.Data.refresh_token;
                        result = true;
                    }
                }
            }

            return result;
        }

        #endregion Methods
    }
}
