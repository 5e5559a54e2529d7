// Stand-in for the Azure command-line client "az", written from PlugInAzure's calls: login (user name
// and password, service principal with tenant, managed identity), account show, vm list with a
// "[].{Key:field, ...}" query, and network bastion tunnel, which forwards a local port to the VM.
// The subscription is azure.json in AZURE_CONFIG_DIR (else ~/.azure), seeded by a test:
// { "TenantId", "ManagedIdentity": bool, "Users": { "<user or app id>": "<password or secret>" },
//   "Subscription": { "id", "name" }, "Bastions": [ { "name", "resourceGroup" } ],
//   "VirtualMachines": [ { "name", "resourceGroup", "id", "address", "ports": { "<VM port>": <port on address> } } ] }
// A log-in is kept in session.json beside it. Errors go to standard error with exit code 1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace AzureCli
{
    internal static class Program
    {
        private static string m_Folder;

        private static int Main(string[] args)
        {
            m_Folder = Environment.GetEnvironmentVariable("AZURE_CONFIG_DIR");
            if (string.IsNullOrEmpty(m_Folder))
                m_Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".azure");
            try
            {
                string command = string.Join(" ", args.TakeWhile(cp => !cp.StartsWith("--")));
                switch (command)
                {
                    case "login": return Login(args);
                    case "account show": return AccountShow();
                    case "vm list": return VmList(Option(args, "--query"));
                    case "network bastion tunnel": return Tunnel(args);
                }
                return Fail("'" + command + "' is misspelled or not recognized by the system.");
            }
            catch (Exception ex)
            {
                return Fail(ex.Message);
            }
        }

        private static int Fail(string message)
        {
            Console.Error.WriteLine("ERROR: " + message);
            return 1;
        }

        private static string Option(string[] args, string name)
        {
            int index = Array.IndexOf(args, name);
            return index >= 0 && index + 1 < args.Length ? args[index + 1] : null;
        }

        private static JObject Data => JObject.Parse(File.ReadAllText(Path.Combine(m_Folder, "azure.json")));

        private static string SessionFile => Path.Combine(m_Folder, "session.json");

        private static int Login(string[] args)
        {
            JObject data = Data;
            string user;
            if (args.Contains("--identity"))
            {
                if (data.Value<bool?>("ManagedIdentity") != true)
                    return Fail("Failed to connect to MSI. Please make sure MSI is configured correctly.");
                user = "systemAssignedIdentity";
            }
            else if (Option(args, "--username") != null)
            {
                user = Option(args, "--username");
                string tenant = Option(args, "--tenant");
                if (data["Users"]?[user]?.ToString() != Option(args, "--password") || (tenant != null && tenant != data.Value<string>("TenantId")))
                    return Fail("Authentication failed: invalid username, password or tenant.");
            }
            else
            {
                return Fail("No web browser is available to sign in interactively.");
            }
            JObject account = new JObject { ["id"] = data["Subscription"]["id"], ["name"] = data["Subscription"]["name"], ["tenantId"] = data["TenantId"], ["user"] = new JObject { ["name"] = user } };
            File.WriteAllText(SessionFile, account.ToString());
            Console.WriteLine(new JArray(account).ToString());
            return 0;
        }

        private static JObject Session()
        {
            if (!File.Exists(SessionFile))
                throw new InvalidOperationException("Please run 'az login' to setup account.");
            return JObject.Parse(File.ReadAllText(SessionFile));
        }

        private static int AccountShow()
        {
            Console.WriteLine(Session().ToString());
            return 0;
        }

        /// <summary>Lists the VMs, projected by a query of the form "[].{Key:field, ...}".</summary>
        private static int VmList(string query)
        {
            Session();
            JArray vms = (JArray)Data["VirtualMachines"];
            if (query != null)
            {
                string[] pairs = query.Trim().TrimStart('[', ']', '.', '{').TrimEnd('}').Split(',');
                vms = new JArray(vms.Select(vm => new JObject(pairs.Select(cp => cp.Split(':')).Select(cp => new JProperty(cp[0].Trim(), vm[cp[1].Trim()])))));
            }
            Console.WriteLine(vms.ToString());
            return 0;
        }

        /// <summary>Forwards connections to 127.0.0.1:--port to the VM's --resource-port until killed.</summary>
        private static int Tunnel(string[] args)
        {
            Session();
            JObject data = Data;
            if (!data["Bastions"].Any(cp => cp.Value<string>("name") == Option(args, "--name") && cp.Value<string>("resourceGroup") == Option(args, "--resource-group")))
                return Fail("The Resource 'Microsoft.Network/bastionHosts/" + Option(args, "--name") + "' under resource group '" + Option(args, "--resource-group") + "' was not found.");
            JToken vm = data["VirtualMachines"].FirstOrDefault(cp => string.Equals(cp.Value<string>("id"), Option(args, "--target-resource-id"), StringComparison.OrdinalIgnoreCase));
            if (vm == null)
                return Fail("The target resource " + Option(args, "--target-resource-id") + " was not found.");
            string resourcePort = Option(args, "--resource-port");
            int targetPort = vm["ports"]?[resourcePort]?.Value<int>() ?? int.Parse(resourcePort);
            string address = vm.Value<string>("address");

            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(Option(args, "--port")));
            listener.Start();
            Console.Error.WriteLine("Opening tunnel on port: " + Option(args, "--port"));
            Stubs.TcpForwarder.Serve(listener, address, targetPort);
            return 0;
        }
    }
}
