// Stand-in for the Bitwarden command-line client "bw", written from PlugInBitwarden's calls.
// The vault is vault.json in the data folder (BITWARDENCLI_APPDATA_DIR, else beside bw.exe):
// { "email", "masterPassword", "clientId", "clientSecret", "organizations": [{id, name}], "items": [...] }
// with items as "bw list items" prints them. A login leaves its session in session.txt until logout.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Bitwarden
{
    internal static class Program
    {
        private static string m_Folder;

        private static int Main(string[] args)
        {
            m_Folder = Environment.GetEnvironmentVariable("BITWARDENCLI_APPDATA_DIR");
            if (string.IsNullOrEmpty(m_Folder))
                m_Folder = AppDomain.CurrentDomain.BaseDirectory;
            JObject vault = JObject.Parse(File.ReadAllText(Path.Combine(m_Folder, "vault.json")));
            string sessionFile = Path.Combine(m_Folder, "session.txt");
            string command = string.Join(" ", args.TakeWhile(cp => !cp.StartsWith("--")).Take(2));
            int sessionAt = Array.IndexOf(args, "--session");
            string session = sessionAt >= 0 && sessionAt + 1 < args.Length ? args[sessionAt + 1] : null;

            if (args.Length > 0 && args[0] == "login")
            {
                if (File.Exists(sessionFile))
                    return Fail("You are already logged in as " + (string)vault["email"] + ".");
                bool apiKey = args.Contains("--apikey");
                // the password is the argument after the email, or the variable --passwordenv names
                int passwordEnvAt = Array.IndexOf(args, "--passwordenv");
                string password = passwordEnvAt >= 0 && passwordEnvAt + 1 < args.Length ? Environment.GetEnvironmentVariable(args[passwordEnvAt + 1]) : args.Length > 2 ? args[2] : null;
                if (apiKey ? Environment.GetEnvironmentVariable("BW_CLIENTID") != (string)vault["clientId"] || Environment.GetEnvironmentVariable("BW_CLIENTSECRET") != (string)vault["clientSecret"]
                    : args.Length < 2 || args[1] != (string)vault["email"] || password != (string)vault["masterPassword"])
                    return Fail(apiKey ? "client_id or client_secret is incorrect. Try again." : "Username or password is incorrect. Try again.");
                File.WriteAllText(sessionFile, apiKey ? string.Empty : Guid.NewGuid().ToString("N"));
                Console.WriteLine("You are logged in!");
                if (!apiKey)
                    Session(File.ReadAllText(sessionFile));
                return 0;
            }
            if (command == "unlock")
            {
                if (!File.Exists(sessionFile))
                    return Fail("You are not logged in.");
                if (Console.In.ReadLine() != (string)vault["masterPassword"])
                    return Fail("Invalid master password.");
                File.WriteAllText(sessionFile, Guid.NewGuid().ToString("N"));
                Console.WriteLine("Your vault is now unlocked!");
                Session(File.ReadAllText(sessionFile));
                return 0;
            }
            if (command == "logout")
            {
                if (!File.Exists(sessionFile))
                    return Fail("You are not logged in.");
                File.Delete(sessionFile);
                Console.WriteLine("You have logged out.");
                return 0;
            }
            if (!File.Exists(sessionFile) || string.IsNullOrEmpty(session) || session != File.ReadAllText(sessionFile))
                return Fail("Vault is locked.");
            if (command == "list organizations")
                return Print(new JArray(vault["organizations"].Select(cp => new JObject { ["object"] = "organization", ["id"] = cp["id"], ["name"] = cp["name"], ["status"] = 2, ["type"] = 2, ["enabled"] = true })));
            if (command == "list items")
                return Print(vault["items"]);
            if (command == "get item" && args.Length > 2)
            {
                JToken item = vault["items"].FirstOrDefault(cp => (string)cp["id"] == args[2] || (string)cp["name"] == args[2]);
                return item == null ? Fail("Not found.") : Print(item);
            }
            return Fail("Invalid command: " + command);
        }

        private static void Session(string key)
        {
            Console.WriteLine("To unlock your vault, set your session key to the `BW_SESSION` environment variable. ex:");
            Console.WriteLine("$ export BW_SESSION=\"" + key + "\"");
            Console.WriteLine("> $env:BW_SESSION=\"" + key + "\"");
        }

        private static int Print(JToken value)
        {
            Console.Write(value.ToString(Formatting.None));
            return 0;
        }

        private static int Fail(string message)
        {
            Console.Error.WriteLine(message);
            return 1;
        }
    }
}
