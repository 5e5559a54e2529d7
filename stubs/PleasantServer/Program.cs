// Stands in for a Pleasant Password Server: the OAuth2 password log-in and the folders and
// credentials of its REST API (api/v5/rest), kept in a JSON data file that is read again on every
// request so a test may change them.
// Usage: PleasantServer.exe <port> <data file>
// Data file: { "Users": { "<name>": "<password>" }, "RootId": "<guid>",
//   "Folders": [ { "Id", "ParentId", "Name", "Notes" } ],
//   "Credentials": [ { "Id", "FolderId", "Name", "Username", "Notes", "Password" } ] }
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PleasantServer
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
                    answer = Answer(context.Request, JObject.Parse(File.ReadAllText(args[1])), ref status);
                }
                catch (Exception ex)
                {
                    status = 500;
                    answer = new JObject { ["Message"] = ex.Message };
                }
                byte[] body = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static string Token(string user)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes("token:" + user));
        }

        private static JToken Answer(HttpListenerRequest request, JObject data, ref int status)
        {
            string path = request.Url.AbsolutePath.Trim('/');
            if (request.HttpMethod == "POST" && path.Equals("OAuth2/Token", StringComparison.OrdinalIgnoreCase))
            {
                string form = new StreamReader(request.InputStream).ReadToEnd();
                var fields = form.Split('&').Select(cp => cp.Split('=')).ToDictionary(cp => cp[0], cp => Uri.UnescapeDataString(cp.Length > 1 ? cp[1].Replace('+', ' ') : string.Empty));
                string user = fields.ContainsKey("username") ? fields["username"] : string.Empty;
                if (!fields.ContainsKey("grant_type") || fields["grant_type"] != "password" || (string)data["Users"][user] == null || (string)data["Users"][user] != fields["password"])
                {
                    status = 400;
                    return new JObject { ["error"] = "invalid_grant", ["error_description"] = "The user name or password is incorrect." };
                }
                return new JObject { ["access_token"] = Token(user), ["token_type"] = "bearer", ["expires_in"] = 3600 };
            }

            string auth = request.Headers["Authorization"] ?? string.Empty;
            if (!((JObject)data["Users"]).Properties().Any(cp => auth == "Bearer " + Token(cp.Name)))
            {
                status = 401;
                return new JObject { ["Message"] = "Authorization has been denied for this request." };
            }
            string[] parts = path.Split('/');
            if (request.HttpMethod == "GET" && parts.Length >= 5 && string.Join("/", parts.Take(3)) == "api/v5/rest")
            {
                string id = parts[4];
                if (parts[3] == "folders" && id == "root")
                    return data["RootId"];
                if (parts[3] == "folders" && data["Folders"].Any(cp => (string)cp["Id"] == id))
                    return Folder(data, id);
                JToken credential = data["Credentials"].FirstOrDefault(cp => (string)cp["Id"] == id);
                if (parts[3] == "credential" && credential != null)
                    return parts.Length > 5 && parts[5] == "password" ? credential["Password"] : Entry(credential);
            }
            status = 404;
            return new JObject { ["Message"] = "Not found: " + path };
        }

        private static JObject Entry(JToken credential)
        {
            JObject entry = (JObject)credential.DeepClone();
            entry.Remove("Password");
            return entry;
        }

        /// <summary>The folder with its credentials and its subfolders, each with theirs.</summary>
        private static JObject Folder(JObject data, string id)
        {
            JObject folder = (JObject)data["Folders"].First(cp => (string)cp["Id"] == id).DeepClone();
            folder["Credentials"] = new JArray(data["Credentials"].Where(cp => (string)cp["FolderId"] == id).Select(Entry));
            folder["Children"] = new JArray(data["Folders"].Where(cp => (string)cp["ParentId"] == id).Select(cp => Folder(data, (string)cp["Id"])));
            return folder;
        }
    }
}
