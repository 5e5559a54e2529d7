// Stands in for a BeyondTrust Password Safe server (its public API below
// "BeyondTrust/api/public/v3"): sign-in with the API key and a user (PS-Auth header), the managed
// accounts (paged), platforms, password and session requests (an RDP session's connection file, an
// SSH session's ticket and command) with
// their credentials and check-in, kept in a
// JSON data file. The file is read again on every request, so a test may change it, and written
// back when a request is made or checked in.
// Usage: BeyondTrustServer.exe <port> <data file>
// Data file: { "ApiKey": "...", "Users": { "<name>": "<password>" }, "Platforms": [ { "PlatformID", "Name" } ],
//   "Accounts": [ { "AccountId", "SystemId", "SystemName", "AccountName", "DomainName", "PlatformID",
//   "UserPrincipalName", "SAMAccountName", "Description", "Password" } ],
//   "Requests": [ { "RequestID", "AccountId", "SystemId", "CheckedIn", "SessionType", "Ticket" } ],
//   "SessionHost": "<host>:<port> the sessions go to" }
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BeyondTrustServer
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
                    JObject data = JObject.Parse(File.ReadAllText(args[1]));
                    answer = Answer(context.Request, data, ref status);
                    if (status == 200 && context.Request.HttpMethod != "GET")
                        File.WriteAllText(args[1], data.ToString());
                }
                catch (Exception ex)
                {
                    status = 500;
                    answer = ex.Message;
                }
                // a session's connection file goes out as the file's text
                bool file = context.Request.Url.AbsolutePath.EndsWith("/Sessions") && answer.Type == JTokenType.String;
                byte[] body = Encoding.UTF8.GetBytes(file ? (string)answer : answer.ToString(Formatting.None));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        /// <summary>The user of a PS-Auth header with the right key and password; null otherwise.</summary>
        private static string User(HttpListenerRequest request, JObject data)
        {
            Match auth = Regex.Match(request.Headers["Authorization"] ?? string.Empty, @"^PS-Auth key=([^;]*); runas=([^;]*); pwd=\[(.*)\];");
            if (!auth.Success || auth.Groups[1].Value != (string)data["ApiKey"] || (string)data["Users"][auth.Groups[2].Value] != auth.Groups[3].Value)
                return null;
            return auth.Groups[2].Value;
        }

        private static JObject Account(JToken account)
        {
            JObject result = (JObject)account.DeepClone();
            result.Remove("Password");
            return result;
        }

        private static JToken Answer(HttpListenerRequest request, JObject data, ref int status)
        {
            string path = Regex.Replace(request.Url.AbsolutePath.Trim('/'), "^BeyondTrust/api/public/v3/", string.Empty, RegexOptions.IgnoreCase);
            string user = User(request, data);
            if (user == null)
            {
                status = 401;
                return "User not authenticated";
            }
            string query = request.Url.Query.TrimStart('?');
            Func<string, string, string> field = (text, name) => text.Split('&').Select(Uri.UnescapeDataString).Where(cp => cp.StartsWith(name + "=", StringComparison.OrdinalIgnoreCase)).Select(cp => cp.Substring(name.Length + 1)).FirstOrDefault();
            string[] parts = path.Split('/');
            JArray accounts = (JArray)data["Accounts"];
            JArray requests = (JArray)(data["Requests"] ?? (data["Requests"] = new JArray()));
            if (path == "Auth/SignAppin" && request.HttpMethod == "POST")
                return new JObject { ["UserName"] = user };
            if ((path == "Auth/Signout" || path == "Signout") && request.HttpMethod == "POST")
                return new JObject();
            if (path == "Platforms" && request.HttpMethod == "GET")
                return data["Platforms"] ?? new JArray();
            if (path == "ManagedAccounts" && request.HttpMethod == "GET")
            {
                int offset = int.Parse(field(query, "offset") ?? "0"), limit = int.Parse(field(query, "limit") ?? "1000");
                return new JArray(accounts.Skip(offset).Take(limit).Select(Account));
            }
            if (parts[0] == "ManagedAccounts" && parts.Length == 2 && request.HttpMethod == "GET")
            {
                JToken account = accounts.FirstOrDefault(cp => (string)cp["AccountId"] == parts[1]);
                if (account != null)
                {
                    JObject details = Account(account);
                    details["ManagedAccountID"] = account["AccountId"];
                    details["ManagedSystemID"] = account["SystemId"];
                    return details;
                }
            }
            if (path == "Requests" && request.HttpMethod == "POST")
            {
                string form = new StreamReader(request.InputStream).ReadToEnd();
                JToken account = accounts.FirstOrDefault(cp => (string)cp["AccountId"] == field(form, "accountid") && (string)cp["SystemId"] == field(form, "systemid"));
                if (account != null)
                {
                    int id = requests.Count + 1;
                    requests.Add(new JObject { ["RequestID"] = id, ["AccountId"] = account["AccountId"], ["SystemId"] = account["SystemId"], ["AccessType"] = field(form, "accesstype"), ["CheckedIn"] = false });
                    return id;
                }
            }
            JToken open = parts.Length >= 2 ? requests.FirstOrDefault(cp => (string)cp["RequestID"] == parts[1] && !(bool)cp["CheckedIn"]) : null;
            if (parts[0] == "Credentials" && parts.Length == 2 && request.HttpMethod == "GET" && open != null)
                return accounts.First(cp => (string)cp["AccountId"] == (string)open["AccountId"])["Password"];
            if (parts[0] == "Requests" && parts.Length == 3 && parts[2] == "Sessions" && request.HttpMethod == "POST" && open != null)
            {
                // the session's connection file: the session host of the data file and the account it signs in with
                JToken account = accounts.First(cp => (string)cp["AccountId"] == (string)open["AccountId"]);
                string type = field(new StreamReader(request.InputStream).ReadToEnd(), "SessionType");
                open["SessionType"] = type;
                if (type == "ssh")
                {
                    // an SSH session: the session host takes the request's ticket as the user name
                    string[] host = ((string)data["SessionHost"]).Split(':');
                    string ticket = Guid.NewGuid().ToString("N");
                    open["Ticket"] = ticket;
                    return new JObject { ["Ticket"] = ticket, ["Host"] = host[0], ["Port"] = host[1], ["Command"] = "ssh " + ticket + "@" + host[0] + " -p " + host[1] };
                }
                return string.Join("\n", "full address:s:" + (string)data["SessionHost"], "username:s:" + (string)account["AccountName"] + "@" + (string)account["SystemName"]);
            }
            if (parts[0] == "Requests" && parts.Length == 3 && parts[2] == "CheckIn" && request.HttpMethod == "PUT" && open != null)
            {
                open["CheckedIn"] = true;
                return new JObject();
            }
            status = 404;
            return "Not found: " + path;
        }
    }
}
