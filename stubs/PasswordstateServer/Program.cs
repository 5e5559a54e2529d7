// Stands in for a Passwordstate server (its REST API below "api/"): the folders, password lists and
// passwords kept in a JSON data file, read again on every request so a test may change them.
// Usage: PasswordstateServer.exe <port> <data file>
// Data file: { "ApiKey": "...", "Folders": [ { "FolderID", "FolderName", "TreePath", ... } ],
//   "PasswordLists": [ { "PasswordListID", "PasswordList", "TreePath", ... } ],
//   "Passwords": [ { "PasswordID", "PasswordListID", "Title", "UserName", "Password", ... } ] }
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PasswordstateServer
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
                object answer;
                try
                {
                    answer = Answer(context.Request, JObject.Parse(File.ReadAllText(args[1])), ref status);
                }
                catch (Exception ex)
                {
                    status = 500;
                    answer = Error(ex.Message);
                }
                byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static object Error(string message)
        {
            return new JArray(new JObject { ["errors"] = new JArray(new JObject { ["message"] = message }) });
        }

        private static object Answer(HttpListenerRequest request, JObject data, ref int status)
        {
            // the key is taken with or without the quotes around it
            string key = (request.Headers["APIKey"] ?? string.Empty).Trim('\'', '"');
            if (key != (string)data["ApiKey"])
            {
                status = 403;
                return Error("Invalid API Key");
            }
            string[] path = request.Url.AbsolutePath.Trim('/').Split('/');
            if (request.HttpMethod != "GET" || path.Length < 2 || path[0] != "api")
            {
                status = 404;
                return Error("Unknown route");
            }
            string id = path.Length > 2 ? path[2] : null;
            switch (path[1])
            {
                case "folders":
                    return data["Folders"];
                case "passwordlists":
                    return data["PasswordLists"];
                case "searchpasswords":
                    return new JArray(data["Passwords"].Where(cp => (string)cp["PasswordListID"] == id));
                case "passwords":
                    JArray found = new JArray(data["Passwords"].Where(cp => (string)cp["PasswordID"] == id));
                    if (found.Count == 0)
                    {
                        status = 404;
                        return Error("Password not found: " + id);
                    }
                    return found;
            }
            status = 404;
            return Error("Unknown route");
        }
    }
}
