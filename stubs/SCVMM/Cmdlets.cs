// Stand-in for the SCVMM cmdlets the Hyper-V back end's commands call. Each one runs on the inventory of the
// server its remote runspace is connected to, as the account of that connection; power changes are written
// back to the inventory and return the machine with its completed job as MostRecentTask.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

namespace VirtualMachineManager
{
    public abstract class VMMCmdlet : Cmdlet
    {
        /// <summary>
        /// The inventory, once the connection's computer is the VMM server and its account may log on there.
        /// </summary>
        protected static Inventory Connect()
        {
            Inventory inventory = Inventory.Load();
            WSManConnectionInfo connection = Runspace.DefaultRunspace?.ConnectionInfo;
            if (connection == null || !string.Equals(connection.ComputerName, inventory.Server, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(string.Format("You cannot contact the VMM management server {0}. (Error ID: 1601)", connection?.ComputerName));
            }

            string password = connection.Credential?.Password == null ? null : new System.Net.NetworkCredential(string.Empty, connection.Credential.Password).Password;
            if (!string.Equals(connection.Credential?.UserName, inventory.UserName, StringComparison.OrdinalIgnoreCase) || password != inventory.Password)
            {
                throw new UnauthorizedAccessException(string.Format("Access is denied for the user {0} on the VMM management server {1}. (Error ID: 1604)", connection.Credential?.UserName, inventory.Server));
            }

            return inventory;
        }
    }

    [Cmdlet(VerbsCommon.Get, "SCVMMServer")]
    public sealed class GetSCVMMServerCommand : VMMCmdlet
    {
        [Parameter(Position = 0)]
        public string ComputerName;

        /// <summary>
        /// Nothing is connected here. The name is only compared with the inventory's server, and
        /// the other cmdlets of this stub never need this one to have run. In VMM, Get-SCVMMServer
        /// opens the connection that later cmdlets use.
        /// </summary>
        protected override void ProcessRecord()
        {
            Inventory inventory = Connect();
            if (!string.Equals(ComputerName, inventory.Server, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(string.Format("You cannot contact the VMM management server {0}. (Error ID: 1601)", ComputerName));
            }

            WriteObject(new VMMServer { Name = inventory.Server });
        }
    }

    [Cmdlet(VerbsCommon.Get, "SCVirtualMachine")]
    public sealed class GetSCVirtualMachineCommand : VMMCmdlet
    {
        [Parameter]
        public SwitchParameter All;

        [Parameter]
        public Guid ID;

        [Parameter]
        public string Name;

        protected override void ProcessRecord()
        {
            Inventory inventory = Connect();
            foreach (VMEntry entry in inventory.VMs)
            {
                if ((ID == Guid.Empty || entry.ID == ID) && (Name == null || string.Equals(entry.Name, Name, StringComparison.OrdinalIgnoreCase)))
                {
                    WriteObject(new VM(entry, inventory));
                }
            }
        }
    }

    [Cmdlet(VerbsCommon.Get, "SCVMTemplate")]
    public sealed class GetSCVMTemplateCommand : VMMCmdlet
    {
        [Parameter]
        public SwitchParameter All;

        [Parameter]
        public Guid ID;

        [Parameter]
        public string Name;

        protected override void ProcessRecord()
        {
            Inventory inventory = Connect();
            foreach (VMEntry entry in inventory.Templates)
            {
                if ((ID == Guid.Empty || entry.ID == ID) && (Name == null || string.Equals(entry.Name, Name, StringComparison.OrdinalIgnoreCase)))
                {
                    WriteObject(new VM(entry, inventory) { ObjectType = "Template" });
                }
            }
        }
    }

    /// <summary>
    /// A change of a machine's power state: allowed from the listed states, it leaves the machine in the new one.
    /// </summary>
    public abstract class PowerCmdlet : VMMCmdlet
    {
        [Parameter(Mandatory = true, ValueFromPipeline = true, Position = 0)]
        public VM VM;

        /// <summary>
        /// RunAsynchronously is never read, so the change is always saved before the cmdlet
        /// returns. In VMM this switch hands control back while the job is still running.
        /// </summary>
        [Parameter]
        public SwitchParameter RunAsynchronously;

        protected void Change(string jobName, string newStatus, params string[] fromStatus)
        {
            Inventory inventory = Connect();
            VMEntry entry = inventory.VMs.FirstOrDefault(v => v.ID == VM.ID);
            if (entry == null)
            {
                throw new InvalidOperationException(string.Format("Unable to find the specified virtual machine {0}. (Error ID: 801)", VM.Name));
            }

            if (!fromStatus.Contains(entry.Status, StringComparer.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(string.Format("The virtual machine {0} is in the state {1}, in which this action cannot be performed. (Error ID: 1700)", entry.Name, entry.Status));
            }

            entry.Status = newStatus;
            inventory.Save();
            WriteObject(new VM(entry, inventory) { MostRecentTask = new Job { Name = jobName } });
        }
    }

    [Cmdlet("Start", "SCVirtualMachine")]
    public sealed class StartSCVirtualMachineCommand : PowerCmdlet
    {
        protected override void ProcessRecord() => Change("Start virtual machine", "Running", "PowerOff", "Saved", "Stored");
    }

    [Cmdlet("Stop", "SCVirtualMachine")]
    public sealed class StopSCVirtualMachineCommand : PowerCmdlet
    {
        [Parameter]
        public SwitchParameter Shutdown;

        protected override void ProcessRecord()
        {
            if (Shutdown && !VM.HasVMAdditions)
            {
                throw new InvalidOperationException(string.Format("The guest operating system of {0} cannot be shut down: the integration services are not installed. (Error ID: 1712)", VM.Name));
            }

            Change(Shutdown ? "Shut down virtual machine" : "Stop virtual machine", "PowerOff", "Running", "Paused");
        }
    }

    [Cmdlet("Suspend", "SCVirtualMachine")]
    public sealed class SuspendSCVirtualMachineCommand : PowerCmdlet
    {
        protected override void ProcessRecord() => Change("Pause virtual machine", "Paused", "Running");
    }

    [Cmdlet("Reset", "SCVirtualMachine")]
    public sealed class ResetSCVirtualMachineCommand : PowerCmdlet
    {
        protected override void ProcessRecord() => Change("Reset virtual machine", "Running", "Running");
    }
}
