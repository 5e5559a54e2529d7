// Stand-in for a TeamPassword server, written from PlugInTeamPassword's calls.
// Usage: TeamPasswordServer.exe <port> <data file>. Serves http://127.0.0.1:<port>/<any prefix>/
// with HTTP basic authentication of the data's users:
//   GET .../projects/page/N.json, .../passwords/page/N.json (pages of 20, from 1), .../passwords/ID.json
// The data file (read again for every request) is JSON: "users" [{username, password}],
// "projects" [{id, name, parent_id}], "passwords" [{id, name, project_id, username, password, notes}].
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace TeamPasswordServer
{
    internal static class Program
    {
        private const int PageSize = 20;

        private static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("listening");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context, JObject.Parse(File.ReadAllText(args[1])));
                }
                catch (Exception ex)
                {
                    Send(context, 500, new JObject { ["error"] = true, ["message"] = ex.Message });
                }
            }
        }

        private static void Answer(HttpListenerContext context, JObject data)
        {
            string auth = context.Request.Headers["Authorization"] ?? string.Empty;
            string user = auth.StartsWith("Basic ") ? Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6))) : string.Empty;
            if (!data["users"].Any(cp => (string)cp["username"] + ":" + (string)cp["password"] == user))
            {
                Send(context, 401, new JObject { ["error"] = true, ["type"] = "Unauthorized", ["message"] = "Authentication failed" });
                return;
            }

            string path = context.Request.Url.AbsolutePath;
            Match list = Regex.Match(path, @"/(projects|passwords)/page/(\d+)\.json$");
            Match one = Regex.Match(path, @"/passwords/(\d+)\.json$");
            if (list.Success)
            {
                int page = int.Parse(list.Groups[2].Value);
                var entries = data[list.Groups[1].Value].Skip((page - 1) * PageSize).Take(PageSize);
                if (list.Groups[1].Value == "projects")
                    Send(context, 200, new JArray(entries.Select(cp => new JObject { ["id"] = cp["id"], ["name"] = cp["name"], ["parent_id"] = cp["parent_id"] ?? 0 })));
                else
                    Send(context, 200, new JArray(entries.Select(cp => Password(data, cp, false))));
            }
            else if (one.Success && data["passwords"].Any(cp => (string)cp["id"] == one.Groups[1].Value))
                Send(context, 200, Password(data, data["passwords"].First(cp => (string)cp["id"] == one.Groups[1].Value), true));
            else
                Send(context, 404, new JObject { ["error"] = true, ["type"] = "Not Found", ["message"] = "Not found" });
        }

        /// <summary>A password as the lists show it, or with its password and notes in full.</summary>
        private static JObject Password(JObject data, JToken password, bool full)
        {
            JToken project = data["projects"].FirstOrDefault(cp => (string)cp["id"] == (string)password["project_id"]);
            JObject answer = new JObject { ["id"] = password["id"], ["name"] = password["name"], ["username"] = password["username"], ["archived"] = false,
                ["project"] = project == null ? null : new JObject { ["id"] = project["id"], ["name"] = project["name"] }, ["notes_snippet"] = password["notes"] ?? string.Empty };
            if (full)
            {
                answer["password"] = password["password"];
                answer["notes"] = password["notes"] ?? string.Empty;
            }
            return answer;
        }

        private static void Send(HttpListenerContext context, int status, JToken body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body.ToString());
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
