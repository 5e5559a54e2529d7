// Stand-in for the 1Password command-line client "op", written from PlugIn1Password's calls. It speaks
// the syntax of the version in its vault (1.x: "list vaults", "get item"; 2.x: "vault list", "item get").
// The vault is vault.json in the configuration folder (OP_CONFIG_DIR, else beside op.exe):
// { "version", "account" (2.x shorthand), "subdomain", "email", "secretKey" (1.x), "masterPassword",
//   "vaults": [{id, name, type: PERSONAL|USER_CREATED}], "items": [{id, title, vault, category, username, password, notes}] }
// "signin" reads the master password from standard input and prints the session as a PowerShell
// assignment of $env:OP_SESSION_<account>; the other commands need that variable.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace OnePassword
{
    internal static class Program
    {
        private static JObject m_Vault;
        private static string m_Folder;

        private static int Main(string[] args)
        {
            m_Folder = Environment.GetEnvironmentVariable("OP_CONFIG_DIR");
            if (string.IsNullOrEmpty(m_Folder))
                m_Folder = AppDomain.CurrentDomain.BaseDirectory;
            m_Vault = JObject.Parse(File.ReadAllText(Path.Combine(m_Folder, "vault.json")));
            bool v1 = ((string)m_Vault["version"]).StartsWith("1");
            string account = v1 ? (string)m_Vault["subdomain"] : (string)m_Vault["account"];
            string sessionFile = Path.Combine(m_Folder, "session.txt");
            string command = string.Join(" ", args.TakeWhile(cp => !cp.StartsWith("-")).Take(2));

            if (args.Length == 1 && args[0] == "--version")
            {
                Console.WriteLine((string)m_Vault["version"]);
                return 0;
            }
            if (command.StartsWith("signin"))
            {
                bool accountMatches = v1 ? args.Length >= 4 && args[1] == account && args[2] == (string)m_Vault["email"] && args[3] == (string)m_Vault["secretKey"]
                    : Option(args, "--account") == null || Option(args, "--account") == account;
                if (!accountMatches)
                    return Fail("[ERROR] no account found for filter");
                if (Console.In.ReadLine() != (string)m_Vault["masterPassword"])
                    return Fail("[ERROR] Authentication: (401) Unauthorized, You aren't authorized to perform this action");
                string session = Guid.NewGuid().ToString("N");
                File.WriteAllText(sessionFile, session);
                Console.WriteLine("$env:OP_SESSION_" + account + "=\"" + session + "\"");
                return 0;
            }
            if (!File.Exists(sessionFile) || Environment.GetEnvironmentVariable("OP_SESSION_" + account) != File.ReadAllText(sessionFile))
                return Fail("[ERROR] You are not currently signed in. Please run `op signin --help` for instructions");
            if (command == "signout")
            {
                File.Delete(sessionFile);
                return 0;
            }
            return v1 ? Version1(command, args) : Version2(command, args);
        }

        private static int Version1(string command, string[] args)
        {
            switch (command)
            {
                case "list vaults":
                    return Print(new JArray(m_Vault["vaults"].Select(cp => new JObject { ["uuid"] = cp["id"], ["name"] = cp["name"] })));
                case "get vault":
                    JToken vault = Vault(args[2]);
                    return vault == null ? Fail("[ERROR] 404: vault not found") : Print(new JObject { ["uuid"] = vault["id"], ["name"] = vault["name"], ["type"] = (string)vault["type"] == "PERSONAL" ? "P" : "E", ["desc"] = "" });
                case "list items":
                    return Print(new JArray(Items(Option(args, "--vault"), Option(args, "--categories")).Select(cp => new JObject { ["uuid"] = cp["id"], ["templateUuid"] = "001", ["vaultUuid"] = cp["vault"], ["overview"] = new JObject { ["title"] = cp["title"] } })));
                case "get item":
                    JToken item = Item(args[2]);
                    return item == null ? Fail("[ERROR] 404: item not found") : Print(new JObject { ["username"] = item["username"], ["password"] = item["password"], ["title"] = item["title"], ["desc"] = item["notes"] ?? "" });
            }
            return Fail("[ERROR] unknown command \"" + command + "\"");
        }

        private static int Version2(string command, string[] args)
        {
            switch (command)
            {
                case "vault list":
                    return Print(new JArray(m_Vault["vaults"].Select(cp => new JObject { ["id"] = cp["id"], ["name"] = cp["name"], ["content_version"] = 1 })));
                case "vault get":
                    JToken vault = Vault(args[2]);
                    return vault == null ? Fail("[ERROR] \"" + args[2] + "\" isn't a vault in this account") : Print(new JObject { ["id"] = vault["id"], ["name"] = vault["name"], ["type"] = vault["type"], ["items"] = Items((string)vault["id"], null).Count() });
                case "item list":
                    return Print(new JArray(Items(Option(args, "--vault"), Option(args, "--categories")).Select(cp => new JObject { ["id"] = cp["id"], ["title"] = cp["title"], ["version"] = 1, ["category"] = cp["category"],
                        ["vault"] = new JObject { ["id"] = cp["vault"], ["name"] = Vault((string)cp["vault"])?["name"] } })));
                case "item get":
                    JToken item = Item(args[2]);
                    if (item == null)
                        return Fail("[ERROR] \"" + args[2] + "\" isn't an item. Specify the item with its UUID, name, or domain.");
                    return Print(new JArray((Option(args, "--fields") ?? "label=username,label=password").Split(',').Select(cp => cp.Replace("label=", string.Empty))
                        .Where(cp => item[cp] != null).Select(cp => new JObject { ["id"] = cp, ["type"] = cp == "password" ? "CONCEALED" : "STRING", ["purpose"] = cp.ToUpperInvariant(), ["label"] = cp, ["value"] = item[cp] })));
            }
            return Fail("[ERROR] unknown command \"" + command + "\" for \"op\"");
        }

        private static string Option(string[] args, string name)
        {
            int at = Array.IndexOf(args, name);
            return at >= 0 && at + 1 < args.Length ? args[at + 1] : null;
        }

        private static JToken Vault(string idOrName)
        {
            return m_Vault["vaults"].FirstOrDefault(cp => (string)cp["id"] == idOrName || (string)cp["name"] == idOrName);
        }

        private static JToken Item(string idOrTitle)
        {
            return m_Vault["items"].FirstOrDefault(cp => (string)cp["id"] == idOrTitle || (string)cp["title"] == idOrTitle);
        }

        /// <summary>The items of the vault, of the category when given (case ignored, as op does).</summary>
        private static System.Collections.Generic.IEnumerable<JToken> Items(string vault, string category)
        {
            string vaultId = (string)Vault(vault)?["id"];
            return m_Vault["items"].Where(cp => (string)cp["vault"] == vaultId && (category == null || string.Equals((string)cp["category"], category, StringComparison.OrdinalIgnoreCase)));
        }

        private static int Print(JToken value)
        {
            Console.WriteLine(value.ToString(Formatting.Indented));
            return 0;
        }

        private static int Fail(string message)
        {
            Console.Error.WriteLine(message);
            return 1;
        }
    }
}
