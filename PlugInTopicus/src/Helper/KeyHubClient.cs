/*
 * Wraps authenticated GET calls to the vault server's REST endpoints and turns each JSON reply
 * into a response object. Every method builds a fresh RestClient and request for the full endpoint
 * URL the caller passes. It sets the vendor JSON Accept header and a bearer Authorization header
 * taken from the shared OAuth2Connector's AccessToken, then executes the request. The connector
 * must therefore have finished its token exchange before any call. Only the vault record request
 * also sends the connector's VaultSession. On a failed status, the vault, group and record calls
 * return null, while the account and token password calls return a new, empty object instead.
 */
using PlugInTopicus.DataObjects.ResponseJson;
using RestSharp;
using RestSharp.Authenticators;
using System.Net;

namespace PlugInTopicus.Helper
{
    public class KeyHubClient
    {
        #region Properties

        /// <summary>
        /// Only a reference is kept, so token values that the connector changes later are used by
        /// every request built after that change.
        /// </summary>
        public OAuth2Connector OAuth2Connection { get; set; }

        #endregion Properties

        #region Constructor

        public KeyHubClient(OAuth2Connector connection)
        {
            OAuth2Connection = connection;
        }

        #endregion Constructor

        #region Methods
        /// <summary>
        /// Returns the deserialized account only on 200; any other status returns the empty Account
        /// created first, so callers get a non-null object and must check its contents, as
        /// GetAccountId does with Links.
        /// </summary>
        public DataObjects.ResponseJson.Account GetMyAccount(string AccountEndPoint)
        {
            Account account = new Account();
            var client = new RestClient();
            var request = new RestRequest(AccountEndPoint, Method.Get);
            request.AddHeader("Accept", "application/vnd.topicus.keyhub+json");
            request.AddParameter("Authorization", string.Format("Bearer {0}", OAuth2Connection.AccessToken), ParameterType.HttpHeader);
            // Execute<T> deserializes the response body into response.Data, which the status check
            // below decides whether to use.
            var response = client.Execute<Account>(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                account = response.Data;
            }

            return account;
        }

        /// <summary>
        /// Returns the vault listing only on 200 and null for any other status.
        /// </summary>
        public Vault GetMyVaults(string VaultEndPoint)
        {
            var options = new RestClientOptions();
            var client = new RestClient();
            var request = new RestRequest(VaultEndPoint, Method.Get);
            request.AddHeader("Accept", "application/vnd.topicus.keyhub+json");
            request.AddParameter("Authorization", string.Format("Bearer {0}", OAuth2Connection.AccessToken), ParameterType.HttpHeader);
            var response = client.Execute<Vault>(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                return response.Data;
            }

            return null;
        }

        /// <summary>
        /// Accepts 206 Partial Content as well as 200, so a partial group listing is still
        /// returned; any other status gives null.
        /// </summary>
        public Groups GetMyGroups(string GroupsEndPoint)
        {
            var client = new RestClient();
            var request = new RestRequest(GroupsEndPoint, Method.Get);
            request.AddHeader("Accept", "application/vnd.topicus.keyhub+json");
            request.AddParameter("Authorization", string.Format("Bearer {0}", OAuth2Connection.AccessToken), ParameterType.HttpHeader);
            var response = client.Execute<Groups>(request);
            if (response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.PartialContent)
            {
                return response.Data;
            }

            return null;
        }

        /// <summary>
        /// Unlike the other calls, this also sends the connector's VaultSession, which SetTokens
        /// filled from the token response; returns null unless the status is 200.
        /// </summary>
        public VaultRecord GetMyVaultPassword(string RecordEndPoint)
        {
            var client = new RestClient();
            var request = new RestRequest(RecordEndPoint, Method.Get);
            request.AddHeader("Accept", "application/vnd.topicus.keyhub+json");
            // The vault session header is set from the connector at call time, so a record request
            // made before SetTokens succeeds sends no session value.
            request.AddHeader("topicus-Vault-session", OAuth2Connection.VaultSession);
            request.AddParameter("Authorization", string.Format("Bearer {0}", OAuth2Connection.AccessToken), ParameterType.HttpHeader);
            var response = client.Execute<VaultRecord>(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                return response.Data;
            }

            return null;
        }

        /// <summary>
        /// Returns null when no connector is set, the deserialized token password on 200 or 206,
        /// and otherwise a new, empty TokenPassword rather than null.
        /// </summary>
        public TokenPassword GetMyRotatingPwd(string TokenPasswordEndPoint)
        {
            if (OAuth2Connection == null) return null;
            TokenPassword tokenPwdResult = new TokenPassword();
            var client = new RestClient();
            var request = new RestRequest(TokenPasswordEndPoint, Method.Get);
            request.AddHeader("Accept", "application/vnd.topicus.keyhub+json");
            request.AddParameter("Authorization", string.Format("Bearer {0}", OAuth2Connection.AccessToken), ParameterType.HttpHeader);
            var response = client.Execute<TokenPassword>(request);
            if (response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.PartialContent)
            {
                tokenPwdResult = response.Data;
            }

            return tokenPwdResult;
        }
        #endregion Methods
    }
}
