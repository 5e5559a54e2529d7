// Stand-in for a VMM management server's inventory, written from the Hyper-V back end's calls: the server,
// the account that may connect to it, its hosts and virtual machines. It is one JSON file (SCVMM_INVENTORY,
// else ~/.local/share/SCVMM/inventory.json) that a test seeds and the power cmdlets write back:
// { "server", "userName", "password", "hosts": [{ "name", "id" }],
//   "vms": [{ "name", "id", "host", "location", "status", "operatingSystem", "computerName", "cpuCount",
//             "memory", "generation", "description", "hasVMAdditions",
//             "networks": [{ "vmNetwork", "macAddress", "ipv4Addresses": [] }] }],
//   "templates": [entries as those of "vms"] }
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace VirtualMachineManager
{
    public sealed class Inventory
    {
        public string Server;
        public string UserName;
        public string Password;
        public List<HostEntry> Hosts = new List<HostEntry>();
        public List<VMEntry> VMs = new List<VMEntry>();
        public List<VMEntry> Templates = new List<VMEntry>();

        internal static string FilePath =>
            Environment.GetEnvironmentVariable("SCVMM_INVENTORY")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "SCVMM", "inventory.json");

        internal static Inventory Load() => JsonConvert.DeserializeObject<Inventory>(File.ReadAllText(FilePath));

        internal void Save() => File.WriteAllText(FilePath, JsonConvert.SerializeObject(this, Formatting.Indented));

        internal HostEntry Host(string name) => Hosts.FirstOrDefault(h => string.Equals(h.Name, name, StringComparison.OrdinalIgnoreCase));
    }

    public sealed class HostEntry
    {
        public string Name;
        public Guid ID;
    }

    public sealed class VMEntry
    {
        public string Name;
        public Guid ID;
        public string Host;
        public string Location;
        public string Status;
        public string OperatingSystem;
        public string ComputerName;
        public int CPUCount;
        public long Memory;
        public int Generation;
        public string Description;
        public bool HasVMAdditions;
        public List<NetworkEntry> Networks = new List<NetworkEntry>();
    }

    public sealed class NetworkEntry
    {
        public string VMNetwork;
        public string MACAddress;
        public List<string> IPv4Addresses = new List<string>();
    }
}
