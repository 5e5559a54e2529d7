/*
 * Writes and edits the JSON inventory that the server reads, so tests can set up two hosts and two
 * machines, read a machine's status after an action, and remove a machine between syncs. Seed
 * writes a new file under a GUID name and publishes its path in SCVMM_INVENTORY. Status and Remove
 * use that same path through Inventory, so Seed must run first in each test. Every read parses the
 * file again, so changes the server has written since the last call are seen.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace HyperV.Tests
{
    /// <summary>
    /// A VMM server of the SCVMM stand-in (stubs/SCVMM): server localhost, account CONTOSO\vmmadmin, the
    /// machines web01 (off, on hv01) and db01 (running, on hv02, no integration services) in a fresh inventory file.
    /// </summary>
    internal static class Scvmm
    {
        /// <summary>
        /// These must match the user name and password Seed writes; the tests' login pairs the user
        /// with the CONTOSO domain.
        /// </summary>
        public const string User = "vmmadmin";
        public const string Password = "Secret1";

        /// <summary>
        /// These machine ids are used by Status and Remove and are the identifiers expected on a
        /// connection's page.
        /// </summary>
        public static readonly string Web = "11111111-1111-1111-1111-000000000001";
        public static readonly string Db = "11111111-1111-1111-1111-000000000002";

        /// <summary>
        /// Inventory is null until Seed runs, and Status and Remove would then throw when reading
        /// the file.
        /// </summary>
        public static string Inventory { get; private set; }

        /// <summary>Writes a fresh inventory file and points the stand-in at it; returns its path.</summary>
        public static string Seed()
        {
            Inventory = Path.Combine(Path.GetTempPath(), "scvmm-" + Guid.NewGuid().ToString("N") + ".json");
            // The password written here equals Password, so a folder built with the default login
            // signs in.
            JObject inventory = new JObject
            {
                ["server"] = "localhost",
                ["userName"] = "CONTOSO\\vmmadmin",
                ["password"] = "Secret1",
                ["hosts"] = new JArray(new JObject { ["name"] = "hv01.contoso.local", ["id"] = "22222222-2222-2222-2222-000000000001" },
                                       new JObject { ["name"] = "hv02.contoso.local", ["id"] = "22222222-2222-2222-2222-000000000002" }),
                ["vms"] = new JArray(
                    new JObject
                    {
                        ["name"] = "web01", ["id"] = Web, ["host"] = "hv01.contoso.local", ["location"] = "D:\\VMs\\web01", ["status"] = "PowerOff",
                        ["operatingSystem"] = "Windows Server 2019 Datacenter", ["computerName"] = "web01.contoso.local", ["cpuCount"] = 2, ["memory"] = 4096,
                        ["generation"] = 2, ["description"] = "Web server", ["hasVMAdditions"] = true,
                        ["networks"] = new JArray(new JObject { ["vmNetwork"] = "LAN", ["macAddress"] = "00:15:5D:01:02:03", ["ipv4Addresses"] = new JArray("10.0.0.11") }),
                    },
                    new JObject
                    {
                        ["name"] = "db01", ["id"] = Db, ["host"] = "hv02.contoso.local", ["location"] = "D:\\VMs\\db01", ["status"] = "Running",
                        ["operatingSystem"] = "Ubuntu Linux (64 bit)", ["computerName"] = "db01", ["cpuCount"] = 4, ["memory"] = 8192,
                        ["generation"] = 1, ["description"] = "", ["hasVMAdditions"] = false,
                        ["networks"] = new JArray(new JObject { ["vmNetwork"] = "LAN", ["macAddress"] = "00:15:5D:01:02:04", ["ipv4Addresses"] = new JArray("10.0.0.12") },
                                                  new JObject { ["vmNetwork"] = "Backup", ["macAddress"] = "00:15:5D:01:02:05", ["ipv4Addresses"] = new JArray("192.168.5.12") }),
                    }),
            };
            File.WriteAllText(Inventory, inventory.ToString());
            // The variable is process-wide, so every Seed points the server at the newest file.
            Environment.SetEnvironmentVariable("SCVMM_INVENTORY", Inventory);
            return Inventory;
        }

        /// <summary>
        /// The vms key is looked up case-insensitively, so the array is still found if a rewrite
        /// changes the key's casing.
        /// </summary>
        private static JArray Machines(JObject inventory) => (JArray)inventory.GetValue("vms", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Field names are matched case-insensitively too; a missing field yields null rather than
        /// an exception.
        /// </summary>
        private static string Value(JToken entry, string name) => (string)((JObject)entry).GetValue(name, StringComparison.OrdinalIgnoreCase);

        /// <summary>The machine's status as the server holds it now.</summary>
        public static string Status(string id) => Value(Machines(JObject.Parse(File.ReadAllText(Inventory))).First(v => Value(v, "id") == id), "status");

        /// <summary>Removes the machine from the server.</summary>
        public static void Remove(string id)
        {
            JObject inventory = JObject.Parse(File.ReadAllText(Inventory));
            // First throws if no machine has the id; Remove detaches the entry from the parsed
            // array, and the whole file is then rewritten.
            Machines(inventory).First(v => Value(v, "id") == id).Remove();
            File.WriteAllText(Inventory, inventory.ToString());
        }
    }
}
