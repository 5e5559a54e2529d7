// Stands in for a CyberArk PVWA (PasswordVault/API): the password log-on of a user with its session
// cookie "sessdata", log-off, the accounts (paged by offset and limit, 50 by default) and the PSM connection
// components, the RDP file of a PSM connection to an account, and the user's SSH key, kept in a JSON data file that is read again on every request so a test may change it.
// A request with an unknown or expired session answers 401. The quick connect lists the accounts of one safe and
// an account's connection components (an account's optional "Components": the IDs of its Connectors).
// Usage: CyberArkServer.exe <port> <data file>
// Data file: { "Users": { "<name>": "<password>" }, "Expired": [ "<session>" ],
//   "Accounts": [ { "id", "name", "userName", "address", "safeName", "platformId" } ],
//   "Connectors": [ { "ID", "DisplayName" } ], "Psm": { "address", "port", "user" },
//   "SshKey": { "privateKey", "lifetime" }, "Identity": { "Tenant": "<tenant id>", "Otp": "<the code the SMS brings>", "Approved": <approved in the mobile app> } }
// It stands in too for the CyberArk Identity log-on of a tenant (https://<tenant>.my.idaptive.app or
// <tenant>.id.cyberark.cloud, reached through a proxy that names the host in X-Forwarded-Host): the
// password of "Users", then an SMS code (or the mobile app's approval), ending with the user's session as the token; and for the SIA
// SSO token of a target (https://<subdomain>-jit.cyberark.cloud) for that session. Another tenant is not found.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CyberArkServer
{
    public static class Program
    {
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
                    answer = Answer(context, JObject.Parse(File.ReadAllText(args[1])), ref status);
                }
                catch (Exception ex)
                {
                    status = 500;
                    answer = new JObject { ["ErrorMessage"] = ex.Message };
                }
                byte[] body = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        /// <summary>The session of a user: the same user gets the same session until it is listed as expired.</summary>
        private static string Session(string user)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes("session:" + user));
        }

        private static JToken Answer(HttpListenerContext context, JObject data, ref int status)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath.Trim('/').ToLowerInvariant();
            JToken identity = Identity(context, data, path, ref status);
            if (identity != null)
                return identity;
            if (request.HttpMethod == "POST" && path.StartsWith("passwordvault/api/auth/") && path.EndsWith("/logon"))
            {
                string form = new StreamReader(request.InputStream).ReadToEnd();
                Dictionary<string, string> fields = form.Split('&').Select(cp => cp.Split('=')).ToDictionary(cp => cp[0], cp => Uri.UnescapeDataString(cp.Length > 1 ? cp[1].Replace('+', ' ') : string.Empty));
                string user = fields.ContainsKey("username") ? fields["username"] : string.Empty;
                if (data["Users"]?[user] == null || data["Users"][user].ToString() != (fields.ContainsKey("password") ? fields["password"] : null))
                {
                    status = 403;
                    return new JObject { ["ErrorCode"] = "ITATS004E", ["ErrorMessage"] = "Authentication failure for User [" + user + "]." };
                }
                context.Response.SetCookie(new Cookie("sessdata", Session(user), "/"));
                return new JValue(Session(user));
            }
            if (request.HttpMethod == "POST" && path == "passwordvault/api/auth/logoff")
                return new JObject();

            // every other route needs a session: "Authorization: [Bearer ]<session>"
            string authorization = (request.Headers["Authorization"] ?? string.Empty).Replace("Bearer ", string.Empty);
            bool known = ((JObject)data["Users"]).Properties().Any(cp => Session(cp.Name) == authorization);
            if (!known || (data["Expired"] as JArray ?? new JArray()).Any(cp => cp.ToString() == authorization))
            {
                status = 401;
                return new JObject { ["ErrorCode"] = "PASWS013E", ["ErrorMessage"] = "Session token is missing or expired." };
            }
            // quick connect: the accounts of one safe ("filter=safeName eq <safe>"), an account's connection components
            // (the Connectors its "Components" names, all without), the first of them its default
            if (request.QueryString["filter"] != null)
            {
                System.Text.RegularExpressions.Match safe = System.Text.RegularExpressions.Regex.Match(request.QueryString["filter"], "^safeName eq (.+)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (!safe.Success) { status = 400; return new JObject { ["ErrorMessage"] = "Invalid filter " + request.QueryString["filter"] }; }
                data["Accounts"] = new JArray((data["Accounts"] ?? new JArray()).Where(cp => cp.Value<string>("safeName") == safe.Groups[1].Value));
            }
            string[] extended = path.Split('/');
            if (request.HttpMethod == "GET" && extended.Length == 4 && extended[2] == "extendedaccounts")
            {
                JToken owner = (data["Accounts"] ?? new JArray()).FirstOrDefault(cp => cp.Value<string>("id") == extended[3]);
                if (owner == null) { status = 404; return new JObject { ["ErrorMessage"] = "Account " + extended[3] + " was not found." }; }
                JObject components = new JObject();
                foreach (JToken connector in data["Connectors"] ?? new JArray())
                    if (owner["Components"] == null || owner["Components"].Any(cp => cp.ToString() == connector.Value<string>("ID")))
                        components[connector.Value<string>("ID")] = connector.Value<string>("DisplayName");
                return new JObject { ["DefaultConnectionComponent"] = components.Properties().FirstOrDefault()?.Name, ["ConnectionComponents"] = components };
            }

            if (request.HttpMethod == "GET" && path == "passwordvault/api/accounts")
            {
                JArray accounts = data["Accounts"] as JArray ?? new JArray();
                int offset = int.TryParse(request.QueryString["offset"], out int o) ? o : 0;
                int limit = int.TryParse(request.QueryString["limit"], out int l) ? l : 50;
                return new JObject { ["value"] = new JArray(accounts.Skip(offset).Take(limit)), ["count"] = accounts.Count };
            }
            string[] parts = path.Split('/');
            JToken account = parts.Length > 3 && parts[2] == "accounts" ? (data["Accounts"] as JArray ?? new JArray()).FirstOrDefault(cp => cp.Value<string>("id") == parts[3]) : null;
            if (parts.Length == 5 && parts[2] == "accounts" && request.HttpMethod == "GET" && parts[4] == "prerequisites")
            {
                if (account == null) { status = 404; return new JObject { ["ErrorMessage"] = "Account " + parts[3] + " was not found." }; }
                return new JObject { ["ConnectionComponent"] = request.QueryString["connectionComponent"] };
            }
            if (parts.Length == 5 && parts[2] == "accounts" && request.HttpMethod == "POST" && parts[4] == "psmconnect")
            {
                // the RDP file of a PSM session: the PSM server, its shadow user and the start of the session for the account and remote machine
                if (account == null) { status = 404; return new JObject { ["ErrorMessage"] = "Account " + parts[3] + " was not found." }; }
                JObject body = JObject.Parse(new StreamReader(request.InputStream).ReadToEnd());
                string machine = body["ConnectionParams"]?["PSMRemoteMachine"]?.Value<string>("value");
                return new JObject
                {
                    ["full address"] = data["Psm"]?.Value<string>("address"),
                    ["server port"] = data["Psm"]?.Value<string>("port"),
                    ["username"] = data["Psm"]?.Value<string>("user"),
                    ["alternate shell"] = "psm /u " + account.Value<string>("userName") + " /a " + (string.IsNullOrEmpty(machine) ? account.Value<string>("address") : machine) + " /c " + body.Value<string>("ConnectionComponent"),
                    ["remoteapplicationmode"] = "0",
                    ["enablecredsspsupport"] = "0",
                    ["redirectdrives"] = "1"
                };
            }
            if (request.HttpMethod == "POST" && path.StartsWith("passwordvault/api/userpreferences/accounts/") && path.EndsWith("/remotemachines"))
            {
                status = 201;
                return new JObject();
            }
            // SSH keys: the MFA cache key of the user (the private key the data file holds), valid for its lifetime in seconds
            if (request.HttpMethod == "POST" && path == "passwordvault/api/users/secret/sshkeys/cache")
            {
                if (data["SshKey"] == null) { status = 404; return new JObject { ["ErrorMessage"] = "No SSH key for the user." }; }
                long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                return new JObject
                {
                    ["value"] = new JArray(new JObject { ["format"] = "PPK", ["privateKey"] = data["SshKey"].Value<string>("privateKey"), ["keyAlg"] = "RSA" }),
                    ["creationTime"] = now,
                    ["expirationTime"] = now + data["SshKey"].Value<long>("lifetime"),
                    ["count"] = 1
                };
            }
            if (request.HttpMethod == "GET" && path == "passwordvault/api/psm/connectors")
                return new JObject { ["PSMConnectors"] = data["Connectors"] ?? new JArray() };
            status = 404;
            return new JObject { ["ErrorMessage"] = "No route " + request.HttpMethod + " " + path };
        }

        /// <summary>The users of the identity log-ons, by log-on session, and the sessions whose password was right.</summary>
        private static readonly Dictionary<string, string> IdentityUsers = new Dictionary<string, string>();
        private static readonly HashSet<string> IdentityPasswordRight = new HashSet<string>();

        /// <summary>Answers the identity and SIA hosts (null for the vault's own routes).</summary>
        private static JToken Identity(HttpListenerContext context, JObject data, string path, ref int status)
        {
            string host = (context.Request.Headers["X-Forwarded-Host"] ?? string.Empty).ToLowerInvariant();
            bool sia = host.EndsWith("-jit.cyberark.cloud");
            if (!sia && !host.EndsWith(".my.idaptive.app") && !host.EndsWith(".id.cyberark.cloud"))
                return null;
            JObject body = JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd());
            if (sia && path == "api/adb/sso/acquire")
            {
                // an SSO token for the user of the session and the target
                string token = (context.Request.Headers["Authorization"] ?? string.Empty).Replace("Bearer ", string.Empty);
                string user = ((JObject)data["Users"]).Properties().Select(cp => cp.Name).FirstOrDefault(cp => Session(cp) == token);
                if (user == null || (data["Expired"] as JArray ?? new JArray()).Any(cp => cp.ToString() == token))
                {
                    status = 401;
                    return new JObject { ["message"] = "Unauthorized" };
                }
                string sso = Convert.ToBase64String(Encoding.UTF8.GetBytes("sso:" + user + ":" + body["accountInfo"].Value<string>("targetUser") + "@" + body["accountInfo"].Value<string>("targetAddress")));
                return new JObject { ["token"] = new JObject { ["text"] = body.Value<string>("connectionType"), ["token"] = sso }, ["metadata"] = new JObject { ["username"] = user } };
            }
            if (sia || host.Split('.')[0] != data["Identity"]?.Value<string>("Tenant")?.ToLowerInvariant())
            {
                status = 404;
                return new JObject { ["Message"] = "Tenant not found" };
            }
            string session = body.Value<string>("SessionId") ?? string.Empty;
            if (path == "security/startauthentication")
            {
                // first the password, then an SMS (or the mobile app)
                session = Guid.NewGuid().ToString("N");
                IdentityUsers[session] = body.Value<string>("User");
                Func<string, string, string, JObject> mechanism = (name, answerType, prompt) => new JObject { ["Name"] = name, ["AnswerType"] = answerType, ["PromptSelectMech"] = prompt, ["PromptMechChosen"] = prompt, ["MechanismId"] = name.ToLowerInvariant() + "-" + session };
                return new JObject { ["success"] = true, ["Result"] = new JObject { ["SessionId"] = session, ["Challenges"] = new JArray(
                    new JObject { ["Mechanisms"] = new JArray(mechanism("UP", "Text", "Password")) },
                    new JObject { ["Mechanisms"] = new JArray(mechanism("SMS", "StartTextOob", "Text message (SMS)"), mechanism("OTP", "StartTextOob", "Mobile app")) }) } };
            }
            if (path != "security/advanceauthentication" || !IdentityUsers.ContainsKey(session))
            {
                status = 404;
                return new JObject { ["Message"] = "No route " + path };
            }
            string summary = "OobPending";
            string mechanismId = body.Value<string>("MechanismId") ?? string.Empty;
            if (body.Value<string>("Action") == "Answer" && mechanismId.StartsWith("up-"))
            {
                bool right = data["Users"]?[IdentityUsers[session]]?.ToString() == body.Value<string>("Answer");
                if (right)
                    IdentityPasswordRight.Add(session);
                summary = right ? "StartNextChallenge" : "LoginFailure";
            }
            else if (body.Value<string>("Action") == "Poll" && mechanismId.StartsWith("otp-") && data["Identity"].Value<bool>("Approved"))
            {
                // the log-on was approved in the mobile app
                summary = IdentityPasswordRight.Contains(session) ? "LoginSuccess" : "LoginFailure";
            }
            else if (body.Value<string>("Action") == "Answer")
            {
                summary = IdentityPasswordRight.Contains(session) && body.Value<string>("Answer") == data["Identity"].Value<string>("Otp") ? "LoginSuccess" : "LoginFailure";
            }
            JObject result = new JObject { ["Summary"] = summary };
            if (summary == "LoginSuccess")
            {
                result["Token"] = Session(IdentityUsers[session]);
                result["User"] = IdentityUsers[session];
            }
            return new JObject { ["success"] = summary != "LoginFailure", ["Result"] = result };
        }
    }
}
