// Stands in for Microsoft Entra ID (login.microsoftonline.com) and Azure Resource Manager
// (management.azure.com), reached through a proxy that hands each request on with the host it
// was meant for in X-Forwarded-Host. Entra ID: instance discovery, the authorisation-code sign-in
// with PKCE (the sign-in page hands the caller's redirect_uri a code at once, by redirect or by a
// posted form, or the error the service gives when the tenant does not know the application) and
// the token endpoint (access token, id_token and client_info of the tenant's user); an unknown
// tenant is answered with AADSTS90002. ARM: the resources of the
// data file by id and the collections below an id (its direct children), for a bearer token of the
// subscription's tenant and with an api-version. The data file is read again on every request.
// Usage: AzureServer.exe <port> <data file>
// Data file: { "Tenants": { "<tenant id>": { "Clients": [ "<client id>" ], "User": { "oid", "name", "upn" } } },
//   "Resources": [ { "id": "/subscriptions/<id>", "subscriptionId", "tenantId", "displayName" },
//                  { "id": "/subscriptions/<id>/resourceGroups/<name>", "name", "type", "location", "properties" }, ... ] }
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AzureServer
{
    public static class Program
    {
        private const string Login = "login.microsoftonline.com";

        /// <summary>The codes handed out by the sign-in page: tenant, client, redirect URI, PKCE challenge.</summary>
        private static readonly Dictionary<string, string[]> Codes = new Dictionary<string, string[]>();

        /// <summary>The access tokens handed out and the tenant each was given for.</summary>
        private static readonly Dictionary<string, string> Tokens = new Dictionary<string, string>();

        public static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("listening");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                int status = 200;
                JToken answer;
                try
                {
                    answer = Answer(context.Request, context.Response, JObject.Parse(File.ReadAllText(args[1])), ref status);
                }
                catch (Exception ex)
                {
                    status = 500;
                    answer = new JObject { ["error"] = ex.Message };
                }
                if (status == 404)
                    Console.Error.WriteLine("404 " + context.Request.Headers["X-Forwarded-Host"] + context.Request.Url.PathAndQuery);
                // a page is answered as HTML, everything else as JSON
                byte[] body = Encoding.UTF8.GetBytes(answer.Type == JTokenType.String ? (string)answer : answer.ToString(Formatting.None));
                context.Response.StatusCode = status;
                context.Response.ContentType = answer.Type == JTokenType.String ? "text/html; charset=utf-8" : "application/json; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static Dictionary<string, string> Fields(string text)
        {
            return text.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries).Select(cp => cp.Split(new[] { '=' }, 2))
                .GroupBy(cp => cp[0]).ToDictionary(cp => cp.Key, cp => Uri.UnescapeDataString(cp.First().Length > 1 ? cp.First()[1].Replace('+', ' ') : string.Empty));
        }

        private static string Base64Url(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private static string Base64Url(JObject json)
        {
            return Base64Url(Encoding.UTF8.GetBytes(json.ToString(Formatting.None)));
        }

        private static JObject Error(ref int status, int code, string error, string description)
        {
            status = code;
            return new JObject { ["error"] = error, ["error_description"] = description, ["error_codes"] = new JArray(int.Parse(description.Substring(5, description.IndexOf(':') - 5))) };
        }

        private static JToken Answer(HttpListenerRequest request, HttpListenerResponse response, JObject data, ref int status)
        {
            string host = request.Headers["X-Forwarded-Host"];
            Dictionary<string, string> query = Fields(request.Url.Query);
            if (host == Login)
                return SignIn(request, response, data, query, ref status);
            if (host != "management.azure.com")
            {
                status = 404;
                return new JObject { ["error"] = "unknown host " + host };
            }

            string authorization = request.Headers["Authorization"] ?? string.Empty;
            string token = authorization.StartsWith("Bearer ") ? authorization.Substring(7) : string.Empty;
            if (!Tokens.ContainsKey(token))
            {
                status = 401;
                response.AddHeader("WWW-Authenticate", "Bearer authorization_uri=\"https://" + Login + "/common\", error=\"invalid_token\"");
                return new JObject { ["error"] = new JObject { ["code"] = "InvalidAuthenticationToken", ["message"] = "The access token is invalid." } };
            }
            if (!query.ContainsKey("api-version"))
            {
                status = 400;
                return new JObject { ["error"] = new JObject { ["code"] = "MissingApiVersionParameter", ["message"] = "The api-version query parameter (?api-version=) is required for all requests." } };
            }
            string path = request.Url.AbsolutePath.TrimEnd('/');
            string[] segments = path.Trim('/').Split('/');
            JObject subscription = data["Resources"].OfType<JObject>().FirstOrDefault(cp => string.Equals((string)cp["id"], "/" + segments[0] + "/" + (segments.Length > 1 ? segments[1] : string.Empty), StringComparison.OrdinalIgnoreCase));
            if (segments[0] != "subscriptions" || subscription == null || (string)subscription["tenantId"] != Tokens[token])
            {
                status = 404;
                return new JObject { ["error"] = new JObject { ["code"] = "SubscriptionNotFound", ["message"] = "The subscription could not be found." } };
            }
            JObject resource = data["Resources"].OfType<JObject>().FirstOrDefault(cp => string.Equals((string)cp["id"], path, StringComparison.OrdinalIgnoreCase));
            if (resource != null && request.HttpMethod == "GET")
                return resource;
            // a collection's path has an odd number of segments: its items are the resources right below it
            if (segments.Length % 2 == 1 && request.HttpMethod == "GET")
                return new JObject
                {
                    ["value"] = new JArray(data["Resources"].OfType<JObject>().Where(cp => ((string)cp["id"]).StartsWith(path + "/", StringComparison.OrdinalIgnoreCase)
                        && !((string)cp["id"]).Substring(path.Length + 1).Contains("/")))
                };
            status = 404;
            return new JObject { ["error"] = new JObject { ["code"] = "ResourceNotFound", ["message"] = "The Resource '" + path + "' was not found." } };
        }

        private static JToken SignIn(HttpListenerRequest request, HttpListenerResponse response, JObject data, Dictionary<string, string> query, ref int status)
        {
            string[] segments = request.Url.AbsolutePath.Trim('/').Split('/');
            string route = string.Join("/", segments.Skip(1));
            if (segments[0] == "common" && route == "discovery/instance")
            {
                string tenant = new Uri(query["authorization_endpoint"]).AbsolutePath.Trim('/').Split('/')[0];
                return new JObject
                {
                    ["tenant_discovery_endpoint"] = "https://" + Login + "/" + tenant + "/v2.0/.well-known/openid-configuration",
                    ["api-version"] = "1.1",
                    ["metadata"] = new JArray(new JObject { ["preferred_network"] = Login, ["preferred_cache"] = "login.windows.net", ["aliases"] = new JArray(Login, "login.windows.net", "login.microsoft.com", "sts.windows.net") })
                };
            }

            JObject tenantData = data["Tenants"][segments[0]] as JObject;
            string notFound = "AADSTS90002: Tenant '" + segments[0] + "' not found. Check to make sure you have the correct tenant ID and are signing into the correct cloud.";
            if (route == "oauth2/v2.0/authorize" && request.HttpMethod == "GET")
            {
                if (tenantData == null)
                    return Error(ref status, 400, "invalid_request", notFound);
                string client = query.ContainsKey("client_id") ? query["client_id"] : string.Empty;
                string code = Guid.NewGuid().ToString("N");
                Dictionary<string, string> fields = new Dictionary<string, string>();
                if (!tenantData["Clients"].Any(cp => (string)cp == client))
                {
                    fields["error"] = "unauthorized_client";
                    fields["error_description"] = "AADSTS700016: Application with identifier '" + client + "' was not found in the directory '" + segments[0] + "'.";
                }
                else
                {
                    Codes[code] = new[] { segments[0], client, query["redirect_uri"], query.ContainsKey("code_challenge") ? query["code_challenge"] : null };
                    fields["code"] = code;
                    fields["client_info"] = ClientInfo(segments[0], tenantData);
                }
                fields["state"] = query.ContainsKey("state") ? query["state"] : string.Empty;
                fields["session_state"] = Guid.NewGuid().ToString();
                if (query.ContainsKey("response_mode") && query["response_mode"] == "form_post")
                {
                    // the page posts the answer to the redirect URI (its script clicks the button)
                    return "<html><body onload=\"document.forms[0].submit()\"><form method=\"POST\" action=\"" + WebUtility.HtmlEncode(query["redirect_uri"]) + "\">"
                        + string.Concat(fields.Select(cp => "<input type=\"hidden\" name=\"" + cp.Key + "\" value=\"" + WebUtility.HtmlEncode(cp.Value) + "\"/>"))
                        + "<noscript><input type=\"submit\" value=\"Submit\"/></noscript></form></body></html>";
                }
                status = 302;
                response.RedirectLocation = query["redirect_uri"] + (query["redirect_uri"].Contains("?") ? "&" : "?") + string.Join("&", fields.Select(cp => cp.Key + "=" + Uri.EscapeDataString(cp.Value)));
                return new JObject();
            }
            if (route == "oauth2/v2.0/token" && request.HttpMethod == "POST")
            {
                if (tenantData == null)
                    return Error(ref status, 400, "invalid_request", notFound);
                Dictionary<string, string> form = Fields(new StreamReader(request.InputStream).ReadToEnd());
                string client = form.ContainsKey("client_id") ? form["client_id"] : string.Empty;
                if (!tenantData["Clients"].Any(cp => (string)cp == client))
                    return Error(ref status, 400, "unauthorized_client", "AADSTS700016: Application with identifier '" + client + "' was not found in the directory '" + segments[0] + "'.");
                string grant = form.ContainsKey("grant_type") ? form["grant_type"] : string.Empty;
                bool granted = false;
                if (grant == "authorization_code" && form.ContainsKey("code") && Codes.TryGetValue(form["code"], out string[] issued))
                {
                    Codes.Remove(form["code"]);
                    string verifier = form.ContainsKey("code_verifier") ? form["code_verifier"] : string.Empty;
                    granted = issued[0] == segments[0] && issued[1] == client && issued[2] == (form.ContainsKey("redirect_uri") ? form["redirect_uri"] : null)
                        && (issued[3] == null || issued[3] == Base64Url(SHA256.Create().ComputeHash(Encoding.ASCII.GetBytes(verifier))));
                }
                if (!granted)
                    return Error(ref status, 400, "invalid_grant", "AADSTS70000: The provided value for the 'code' parameter is not valid.");

                string accessToken = Guid.NewGuid().ToString("N");
                Tokens[accessToken] = segments[0];
                long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                JObject user = (JObject)tenantData["User"];
                JObject claims = new JObject
                {
                    ["aud"] = client, ["iss"] = "https://" + Login + "/" + segments[0] + "/v2.0", ["iat"] = now, ["nbf"] = now, ["exp"] = now + 3600,
                    ["name"] = user["name"], ["oid"] = user["oid"], ["preferred_username"] = user["upn"], ["sub"] = user["oid"], ["tid"] = segments[0], ["ver"] = "2.0"
                };
                string scopes = string.Join(" ", (form.ContainsKey("scope") ? form["scope"] : string.Empty).Split(' ').Where(cp => cp != "openid" && cp != "profile" && cp != "offline_access"));
                return new JObject
                {
                    ["token_type"] = "Bearer", ["scope"] = scopes, ["expires_in"] = 3599, ["ext_expires_in"] = 3599,
                    ["access_token"] = accessToken,
                    ["id_token"] = Base64Url(new JObject { ["typ"] = "JWT", ["alg"] = "none" }) + "." + Base64Url(claims) + ".",
                    ["client_info"] = ClientInfo(segments[0], tenantData)
                };
            }
            status = 404;
            return new JObject { ["error"] = "not_found" };
        }

        private static string ClientInfo(string tenant, JObject tenantData)
        {
            return Base64Url(new JObject { ["uid"] = tenantData["User"]["oid"], ["utid"] = tenant });
        }
    }
}
