// Stands in for a Topicus KeyHub server: the OAuth2 authorisation-code log-in (the sign-in page
// redirects to the caller's redirect_uri with a code at once; the code is exchanged for a token
// with the client's secret) and the REST routes below "keyhub/rest/v1" for the account, its
// personal vault, its groups' vaults and its rotating password, kept in a JSON data file that is
// read again on every request so a test may change it.
// Usage: KeyHubServer.exe <port> <data file>
// Data file: { "Clients": { "<client id>": "<secret>" }, "AccountId": 7, "TokenPassword": "...",
//   "Personal": [ { "id", "name", "username", "password" } ],
//   "Groups": [ { "id", "name", "admin", "Records": [ { "id", "name", "username", "password" } ] } ] }
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace KeyHubServer
{
    public static class Program
    {
        private const string Token = "keyhub-access-token";
        private const string VaultSession = "keyhub-vault-session";

        /// <summary>The codes handed out by the sign-in page and the client each was given to.</summary>
        private static readonly Dictionary<string, string> Codes = new Dictionary<string, string>();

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
                byte[] body = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/vnd.topicus.keyhub+json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static Dictionary<string, string> Fields(string text)
        {
            return text.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries).Select(cp => cp.Split(new[] { '=' }, 2))
                .GroupBy(cp => cp[0]).ToDictionary(cp => cp.Key, cp => Uri.UnescapeDataString(cp.First().Length > 1 ? cp.First()[1].Replace('+', ' ') : string.Empty));
        }

        private static JObject Record(JToken record)
        {
            return new JObject { ["links"] = new JArray(new JObject { ["id"] = record["id"] }), ["name"] = record["name"], ["username"] = record["username"] };
        }

        private static JObject Secret(JToken record)
        {
            return new JObject { ["links"] = new JArray(new JObject { ["id"] = record["id"] }), ["additionalObjects"] = new JObject { ["secret"] = new JObject { ["password"] = record["password"] } } };
        }

        private static JToken Answer(HttpListenerRequest request, HttpListenerResponse response, JObject data, ref int status)
        {
            string path = request.Url.AbsolutePath.Trim('/');
            Dictionary<string, string> query = Fields(request.Url.Query);
            if (path == "login/oauth2/authorize" && request.HttpMethod == "GET")
            {
                if (!query.ContainsKey("client_id") || data["Clients"][query["client_id"]] == null || !query.ContainsKey("redirect_uri"))
                {
                    status = 400;
                    return new JObject { ["error"] = "unauthorized_client" };
                }
                string code = Guid.NewGuid().ToString("N");
                Codes[code] = query["client_id"];
                status = 302;
                response.RedirectLocation = query["redirect_uri"].TrimEnd('/') + "/?code=" + code + "&state=" + Uri.EscapeDataString(query.ContainsKey("state") ? query["state"] : string.Empty);
                return new JObject();
            }
            if (path == "login/oauth2/token" && request.HttpMethod == "POST")
            {
                Dictionary<string, string> form = Fields(new StreamReader(request.InputStream).ReadToEnd());
                string client = form.ContainsKey("client_id") ? form["client_id"] : string.Empty;
                if (data["Clients"][client] == null || (string)data["Clients"][client] != (form.ContainsKey("client_secret") ? form["client_secret"] : null))
                {
                    status = 401;
                    return new JObject { ["error"] = "invalid_client" };
                }
                bool byCode = form.ContainsKey("code") && Codes.ContainsKey(form["code"]) && Codes[form["code"]] == client;
                if (!(form["grant_type"] == "authorization_code" && byCode) && form["grant_type"] != "refresh_token")
                {
                    status = 400;
                    return new JObject { ["error"] = "invalid_grant" };
                }
                return new JObject { ["access_token"] = Token, ["refresh_token"] = "keyhub-refresh-token", ["token_type"] = "bearer", ["expires_in"] = 3600, ["vaultSession"] = VaultSession };
            }
            if (request.Headers["Authorization"] != "Bearer " + Token || request.HttpMethod != "GET")
            {
                status = 401;
                return new JObject { ["error"] = "not authenticated" };
            }
            string account = (string)data["AccountId"];
            string[] parts = path.Split('/');
            if (parts.Length < 4 || string.Join("/", parts.Take(3)) != "keyhub/rest/v1")
            {
                status = 404;
                return new JObject { ["error"] = "not found" };
            }
            string[] rest = parts.Skip(3).ToArray();
            IEnumerable<JToken> records = null;
            if (rest[0] == "account" && rest.Length == 2 && rest[1] == "me")
                return new JObject { ["links"] = new JArray(new JObject { ["id"] = data["AccountId"] }) };
            if (rest[0] == "account" && rest.Length == 3 && rest[1] == "provisioning" && rest[2] == "tokenpwd")
                return new JObject { ["password"] = data["TokenPassword"] };
            if (rest[0] == "group" && rest.Length == 1)
                return new JObject { ["items"] = new JArray(data["Groups"].Select(cp => new JObject { ["links"] = new JArray(new JObject { ["id"] = cp["id"] }), ["name"] = cp["name"], ["admin"] = cp["admin"] })) };
            if (rest[0] == "account" && rest.Length >= 3 && rest[1] == account && rest[2] == "vault")
                records = data["Personal"];
            else if (rest[0] == "group" && rest.Length >= 3 && rest[2] == "vault")
                records = data["Groups"].FirstOrDefault(cp => (string)cp["id"] == rest[1])?["Records"];
            if (records != null && rest.Length == 3)
                return new JObject { ["records"] = new JArray(records.Select(Record)) };
            JToken found = records != null && rest.Length >= 4 ? records.FirstOrDefault(cp => (string)cp["id"] == rest[rest.Length - 1]) : null;
            if (found != null && rest.Length == 4)
                return new JObject { ["records"] = new JArray(Record(found)) };
            if (found != null && rest.Length == 5 && rest[3] == "record" && request.Headers["topicus-Vault-session"] == VaultSession)
                return Secret(found);
            status = 404;
            return new JObject { ["error"] = "not found: " + path };
        }
    }
}
