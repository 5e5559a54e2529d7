// Stands in for a Password Depot server (its REST API below "v1.0"): log-in with an optional second
// factor, the databases and their folders and entries, kept in a JSON data file that is read again
// on every request so a test may change it.
// Usage: PasswordDepotServer.exe <port> <data file>
// Data file: { "Users": { "<name>": { "pass": "...", "tfcode": "<second factor, optional>" } },
//   "Databases": [ { "name", "fingerprint", "Entries": [ { "fingerprint", "parent" (folder
//   fingerprint, "" at the top), "name", "itemclass" ("-1" folder, "0" password), "login", "pass", "comment" } ] } ] }
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PasswordDepotServer
{
    public static class Program
    {
        /// <summary>The sessions of the signed-in users: client id and access token.</summary>
        private static readonly Dictionary<string, string> Sessions = new Dictionary<string, string>();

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
                    answer = Answer(context.Request, JObject.Parse(File.ReadAllText(args[1])), ref status);
                }
                catch (Exception ex)
                {
                    status = 500;
                    answer = new JObject { ["value"] = ex.Message };
                }
                byte[] body = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static JToken Answer(HttpListenerRequest request, JObject data, ref int status)
        {
            string path = request.Url.AbsolutePath.Trim('/');
            string query = request.Url.Query.TrimStart('?');
            Func<string, string> parameter = name => query.Split('&').Select(Uri.UnescapeDataString).Where(cp => cp.StartsWith(name + "=")).Select(cp => cp.Substring(name.Length + 1)).FirstOrDefault();
            if (path == "v1.0/login" && request.HttpMethod == "POST")
            {
                JToken user = data["Users"][request.Headers["user"] ?? string.Empty];
                if (user == null || (string)user["pass"] != request.Headers["pass"])
                {
                    status = 401;
                    return new JObject { ["value"] = "Invalid user name or password" };
                }
                if (user["tfcode"] != null && request.Headers["tfcode"] != (string)user["tfcode"])
                {
                    // the second factor is asked for (or was wrong)
                    status = request.Headers["tfcode"] == null ? 460 : 401;
                    return new JObject { ["value"] = "Two-factor authentication code required" };
                }
                string clientId = Guid.NewGuid().ToString("N"), token = Guid.NewGuid().ToString("N");
                Sessions[clientId] = token;
                return new JObject { ["value"] = "OK", ["client_id"] = clientId, ["access_token"] = token };
            }
            string client = request.Headers["client_id"] ?? string.Empty;
            if (path == "v1.0/logout" && request.HttpMethod == "POST" && Sessions.Remove(client))
                return new JObject { ["value"] = "OK" };
            if (!Sessions.ContainsKey(client) || Sessions[client] != request.Headers["access_token"])
            {
                status = 401;
                return new JObject { ["value"] = "Not logged in" };
            }
            string[] dbs = (parameter("db") ?? string.Empty).Split(';');
            List<JToken> entries = data["Databases"].Where(cp => dbs.Contains((string)cp["fingerprint"])).SelectMany(cp => cp["Entries"]).ToList();
            if (path == "v1.0/list" && parameter("db") == null)
                return new JObject { ["databases"] = new JArray(data["Databases"].Select(cp => new JObject { ["name"] = cp["name"], ["fingerprint"] = cp["fingerprint"] })) };
            if (path == "v1.0/list")
            {
                string folder = parameter("folder") ?? string.Empty;
                return new JObject
                {
                    ["entries"] = new JArray(entries.Where(cp => (string)cp["parent"] == folder).Select(cp => new JObject
                    {
                        ["name"] = cp["name"], ["fingerprint"] = cp["fingerprint"], ["itemclass"] = cp["itemclass"], ["login"] = cp["login"]
                    }))
                };
            }
            JToken entry = entries.FirstOrDefault(cp => (string)cp["fingerprint"] == parameter("entry"));
            if (path == "v1.0/read" && entry != null)
            {
                JObject details = (JObject)entry.DeepClone();
                details.Remove("parent");
                return details;
            }
            status = 404;
            return new JObject { ["value"] = "Not found" };
        }
    }
}
