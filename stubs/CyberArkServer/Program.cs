// Stands in for a CyberArk PVWA (PasswordVault/API): the password log-on of a user with its session
// cookie "sessdata", log-off, the accounts (paged by offset and limit) and the PSM connection
// components, the RDP file of a PSM connection to an account, and the user's SSH key, kept in a JSON data file that is read again on every request so a test may change it.
// A request with an unknown or expired session answers 401. The quick connect lists the accounts of one safe and
// an account's connection components (an account's optional "Components": the IDs of its Connectors).
// Usage: CyberArkServer.exe <port> <data file>
// Data file: { "Users": { "<name>": "<password>" }, "Expired": [ "<session>" ],
//   "Accounts": [ { "id", "name", "userName", "address", "safeName", "platformId" } ],
//   "Connectors": [ { "ID", "DisplayName" } ], "Psm": { "address", "port", "user" },
//   "SshKey": { "privateKey", "lifetime" } }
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

            // every other route needs a session: "Authorization: [Bearer ]sessdata=<session>" or the session itself
            string authorization = (request.Headers["Authorization"] ?? string.Empty).Replace("Bearer ", string.Empty).Replace("sessdata=", string.Empty);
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
                int limit = int.TryParse(request.QueryString["limit"], out int l) ? l : accounts.Count;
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
    }
}
