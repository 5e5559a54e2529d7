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
    /// The Hyper-V back end as the VMware/Hyper-V plug-in calls it (its sync helper and action helper): what it
    /// reads of the machines and the power changes it refuses. The server is the SCVMM stand-in (stubs/SCVMM),
    /// reached through a remote runspace of the PowerShell stand-in, on an inventory seeded here.
    /// </summary>
    public class HyperVTests
    {
        private static readonly string Web = Scvmm.Web;
        private static readonly string Db = Scvmm.Db;

        public HyperVTests()
        {
            Scvmm.Seed();
        }

        private MSHEnvironment Connected()
        {
            VirtualEnvironment ve = new VirtualEnvironment { ServerAddress = "localhost", Username = "CONTOSO\\" + Scvmm.User, Password = Scvmm.Password };
            MSHEnvironment environment = new MSHEnvironment(ve);
            Assert.True(environment.ConnectEnvironment4Job(ve));
            return environment;
        }

        private static string StatusOf(string id) => Scvmm.Status(id);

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
        public void LookingUpAMachineBeforeConnectingFindsNone()
        {
            MSHEnvironment environment = new MSHEnvironment(new VirtualEnvironment { ServerAddress = "localhost", Username = "CONTOSO\\" + Scvmm.User, Password = Scvmm.Password });

            Assert.Null(environment.GetVirtualMachineOrTemplate(Web, false));
            Assert.Null(environment.GetVirtualMachineOrTemplateByName("web01", false));
        }

        [Fact]
        public void GuestFunctionsFollowTheIntegrationServices()
        {
            MSHEnvironment environment = Connected();

            // web01 has the integration services, db01 has none
            Assert.True(VELogicHelperClass.GuestSystemFunctionsAvailable(environment.GetVirtualMachineOrTemplate(Web, false).ToolsStatus));
            Assert.False(VELogicHelperClass.GuestSystemFunctionsAvailable(environment.GetVirtualMachineOrTemplate(Db, false).ToolsStatus));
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
    }
}
