// Stands in for an RPort server (its REST API below "api/v1"): the log-in, the clients (paged) and
// the tunnels to them, kept in a JSON data file. The file is read again on every request, so a
// test may change it, and written back when a tunnel is created or removed. A tunnel listens on a
// free port of 127.0.0.1 and forwards each connection to the remote host its request names (as this
// machine resolves it), on the port the client's "ports" give for the remote port (else on that port).
// Usage: RPortServer.exe <port> <data file> [<path the API is served below, e.g. "rport">]
// Data file: { "Users": { "<name>": "<password>" },
//   "Clients": [ { "id", "name", "hostname", "os_kernel", "ports": { "<port on the client>": <port> } } ],
//   "Tunnels": [ { "id", "client_id", "lport", "rhost", "rport", "scheme" } ] }
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RPortServer
{
    public static class Program
    {
        /// <summary>The listening tunnels by id.</summary>
        private static readonly Dictionary<string, TcpListener> m_Tunnels = new Dictionary<string, TcpListener>();

        /// <summary>The path the API is served below, with its trailing "/" (empty: the root).</summary>
        private static string m_BasePath = string.Empty;

        public static void Main(string[] args)
        {
            m_BasePath = args.Length > 2 ? args[2] + "/" : string.Empty;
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
                    answer = Error(status, ex.Message);
                }
                byte[] body = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static JObject Error(int status, string detail)
        {
            return new JObject { ["errors"] = new JArray(new JObject { ["code"] = status.ToString(), ["title"] = detail }) };
        }

        private static string Token(string user)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes("token:" + user));
        }

        /// <summary>The signed-in user: by password (Basic) or by the token of the log-in (Bearer); null when neither fits.</summary>
        private static string User(HttpListenerRequest request, JObject data)
        {
            string auth = request.Headers["Authorization"] ?? string.Empty;
            foreach (JProperty user in ((JObject)data["Users"]).Properties())
            {
                if (auth == "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(user.Name + ":" + (string)user.Value)) || auth == "Bearer " + Token(user.Name))
                    return user.Name;
            }
            return null;
        }

        private static string Query(HttpListenerRequest request, string name)
        {
            string pair = request.Url.Query.TrimStart('?').Split('&').Select(Uri.UnescapeDataString).FirstOrDefault(cp => cp.StartsWith(name + "="));
            return pair?.Substring(name.Length + 1);
        }

        private static JToken Answer(HttpListenerRequest request, JObject data, ref int status)
        {
            string user = User(request, data);
            if (user == null)
            {
                status = 401;
                return Error(status, "unauthorized");
            }
            string local = request.Url.AbsolutePath.TrimStart('/');
            string[] path = (local.StartsWith(m_BasePath) ? local.Substring(m_BasePath.Length) : string.Empty).Trim('/').Split('/');
            if (path.Length < 3 || path[0] != "api" || path[1] != "v1")
            {
                status = 404;
                return Error(status, "not found");
            }
            if (path[2] == "login" && request.HttpMethod == "GET")
                return new JObject { ["data"] = new JObject { ["token"] = Token(user), ["two_fa"] = null } };
            JArray clients = (JArray)data["Clients"];
            if (path[2] == "clients" && path.Length == 3 && request.HttpMethod == "GET")
            {
                int offset = int.Parse(Query(request, "page[offset]") ?? "0"), limit = int.Parse(Query(request, "page[limit]") ?? "50");
                return new JObject
                {
                    ["data"] = new JArray(clients.Skip(offset).Take(limit).Select(cp => new JObject { ["id"] = cp["id"], ["name"] = cp["name"], ["hostname"] = cp["hostname"] })),
                    ["meta"] = new JObject { ["count"] = clients.Count }
                };
            }
            JToken client = path[2] == "clients" && path.Length > 3 ? clients.FirstOrDefault(cp => (string)cp["id"] == path[3]) : null;
            if (client == null)
            {
                status = 404;
                return Error(status, "client not found");
            }
            if (path.Length == 4 && request.HttpMethod == "GET")
                return new JObject { ["data"] = client };
            JArray tunnels = (JArray)(data["Tunnels"] ?? (data["Tunnels"] = new JArray()));
            if (path.Length == 5 && path[4] == "tunnels" && request.HttpMethod == "PUT")
            {
                string[] remote = (Query(request, "remote") ?? string.Empty).Split(':');
                string rport = remote.Length > 1 ? remote[1] : string.Empty;
                TcpListener listener = Forward(remote[0], client["ports"]?[rport]?.Value<int>() ?? int.Parse(rport));
                int lport = ((IPEndPoint)listener.LocalEndpoint).Port;
                JObject tunnel = new JObject
                {
                    ["id"] = "t" + lport, ["client_id"] = client["id"], ["lhost"] = "127.0.0.1", ["lport"] = lport,
                    ["rhost"] = remote[0], ["rport"] = rport, ["scheme"] = Query(request, "scheme")
                };
                tunnels.Add(tunnel);
                m_Tunnels[(string)tunnel["id"]] = listener;
                return new JObject { ["data"] = tunnel };
            }
            JToken existing = path.Length == 6 && path[4] == "tunnels" ? tunnels.FirstOrDefault(cp => (string)cp["id"] == path[5] && (string)cp["client_id"] == (string)client["id"]) : null;
            if (existing != null && request.HttpMethod == "DELETE")
            {
                existing.Remove();
                if (m_Tunnels.TryGetValue((string)existing["id"], out TcpListener listener))
                    listener.Stop();
                m_Tunnels.Remove((string)existing["id"]);
                return new JObject();
            }
            status = 404;
            return Error(status, "not found");
        }

        /// <summary>Listens on a free port of 127.0.0.1 and forwards each connection to host:port until stopped.</summary>
        private static TcpListener Forward(string host, int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() => Stubs.TcpForwarder.Serve(listener, host, port)) { IsBackground = true }.Start();
            return listener;
        }
    }
}
