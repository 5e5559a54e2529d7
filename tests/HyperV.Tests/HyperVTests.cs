using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using prileno.cysaNex;
using prileno.cysaNex.vMSH;
using Xunit;

namespace HyperV.Tests
{
    /// <summary>
    /// The Hyper-V back end as the VMware/Hyper-V plug-in calls it (its sync helper and action helper): connect a
    /// job to a VMM server, read the machines, change their power state. The server is the SCVMM stand-in
    /// (stubs/SCVMM), reached through a remote runspace of the PowerShell stand-in, on an inventory seeded here.
    /// </summary>
    public class HyperVTests
    {
        private static readonly string Web = "11111111-1111-1111-1111-000000000001";
        private static readonly string Db = "11111111-1111-1111-1111-000000000002";

        private readonly string m_Inventory;

        public HyperVTests()
        {
            m_Inventory = Path.Combine(Path.GetTempPath(), "scvmm-" + Guid.NewGuid().ToString("N") + ".json");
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
            File.WriteAllText(m_Inventory, inventory.ToString());
            Environment.SetEnvironmentVariable("SCVMM_INVENTORY", m_Inventory);
        }

        private static VirtualEnvironment Server(string address = "localhost", string password = "Secret1") =>
            new VirtualEnvironment { ServerAddress = address, Username = "CONTOSO\\vmmadmin", Password = password };

        private MSHEnvironment Connected()
        {
            VirtualEnvironment ve = Server();
            MSHEnvironment environment = new MSHEnvironment(ve);
            Assert.True(environment.ConnectEnvironment4Job(ve));
            return environment;
        }

        private string StatusOf(string id) =>
            (string)((JObject)JObject.Parse(File.ReadAllText(m_Inventory)).GetValue("vms", StringComparison.OrdinalIgnoreCase)
                .First(v => (string)((JObject)v).GetValue("id", StringComparison.OrdinalIgnoreCase) == id)).GetValue("status", StringComparison.OrdinalIgnoreCase);

        [Fact]
        public void SyncReadsTheMachinesWithHostGuestAndAddresses()
        {
            Dictionary<string, VirtualMachine> machines = Connected().GetVirtualMachines(true);

            Assert.Equal(new[] { "db01", "web01" }, machines.Values.Select(m => m.Name).OrderBy(n => n));
            VirtualMachine web = machines[Web];
            Assert.Equal("hv01.contoso.local", web.VMHost.Name);
            Assert.Equal(VEStructureTypes.HostSystem, web.VMHost.HostType);
            Assert.Equal("Windows Server 2019 Datacenter", web.OSSystemname);
            Assert.Equal(PowerState.PowerOff, web.PowerStatus);
            Assert.Equal(4096, web.Memory);
            Assert.Equal("10.0.0.11", web.NetworkAdapter.Values.Single().IP_v4);
            VirtualMachine db = machines[Db];
            Assert.Equal("hv02.contoso.local", db.VMHost.Name);
            Assert.Equal(PowerState.PowerOn, db.PowerStatus);
            Assert.Equal(new[] { "10.0.0.12", "192.168.5.12" }, db.NetworkAdapter.Values.Select(a => a.IP_v4));
        }

        [Fact]
        public void PowerActionsChangeTheInventory()
        {
            MSHEnvironment environment = Connected();

            Assert.Equal(VEFunctionsResult.Complete, environment.StartVM(environment.GetVirtualMachineOrTemplate(Web, false), false));
            Assert.Equal("Running", StatusOf(Web));
            Assert.Equal(VEFunctionsResult.Complete, environment.StopVM(environment.GetVirtualMachineOrTemplate(Web, false), false));
            Assert.Equal("PowerOff", StatusOf(Web));
            Assert.Equal(VEFunctionsResult.Complete, environment.ResetVM(environment.GetVirtualMachineOrTemplate(Db, false), false));
            Assert.Equal("Running", StatusOf(Db));
            Assert.Equal(VEFunctionsResult.Complete, environment.PauseVM(environment.GetVirtualMachineOrTemplate(Db, false), false));
            Assert.Equal("Paused", StatusOf(Db));
        }

        [Fact]
        public void ActionsRefusedInTheMachinesState()
        {
            MSHEnvironment environment = Connected();

            // Starting a running machine and stopping a stopped one are refused before the server is asked.
            Assert.Equal(VEFunctionsResult.PowerStateFailed, environment.StartVM(environment.GetVirtualMachineOrTemplate(Db, false), false));
            Assert.Equal(VEFunctionsResult.PowerStateFailed, environment.StopVM(environment.GetVirtualMachineOrTemplate(Web, false), false));
            // Shutting down a guest needs the integration services: the server refuses it.
            Assert.Equal(VEFunctionsResult.ErrorOccurred, environment.GuestSystemShutdown(environment.GetVirtualMachineOrTemplate(Db, false), false));
            Assert.Equal("Running", StatusOf(Db));
        }

        [Fact]
        public void ConnectionErrorsAndMissingMachines()
        {
            Exception denied = Assert.ThrowsAny<Exception>(() => new MSHEnvironment().ConnectEnvironment4Job(Server(password: "wrong")));
            Assert.Contains("Access is denied", denied.Message);
            Exception unknown = Assert.ThrowsAny<Exception>(() => new MSHEnvironment().ConnectEnvironment4Job(Server(address: "vmm.invalid")));
            Assert.Contains("cannot be resolved", unknown.Message);

            // A machine removed from the server is not found by its identifier.
            MSHEnvironment environment = Connected();
            JObject inventory = JObject.Parse(File.ReadAllText(m_Inventory));
            inventory["vms"].First(v => (string)v["id"] == Web).Remove();
            File.WriteAllText(m_Inventory, inventory.ToString());
            Assert.Null(environment.GetVirtualMachineOrTemplate(Web, false));
        }
    }
}
