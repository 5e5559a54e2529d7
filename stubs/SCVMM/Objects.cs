// Stand-in for the objects the SCVMM cmdlets return (VMMServer, VM, VirtualNetworkAdapter, VMNetwork, Job), with
// the properties the Hyper-V back end reads, made from the inventory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace VirtualMachineManager
{
    public sealed class VMMServer
    {
        public string Name { get; set; }

        public override string ToString() => Name;
    }

    public sealed class VMNetwork
    {
        public string Name { get; set; }

        public Guid ID { get; set; }

        public override string ToString() => Name;
    }

    public sealed class VirtualNetworkAdapter
    {
        public Guid ID { get; set; }

        public string Name { get; set; }

        public string MACAddress { get; set; }

        /// <summary>
        /// MACAddressType, VirtualNetworkAdapterType and IPv4AddressType keep these fixed values
        /// for every adapter. VMM reports each adapter's own setting, which may also be Static, or
        /// Emulated for the adapter type.
        /// </summary>
        public string MACAddressType { get; set; } = "Dynamic";

        public string VirtualNetworkAdapterType { get; set; } = "Synthetic";

        public VMNetwork VMNetwork { get; set; }

        public List<string> IPv4Addresses { get; set; }

        public string IPv4AddressType { get; set; } = "Dynamic";

        public override string ToString() => Name;
    }

    /// <summary>
    /// A VMM job; the stand-in's jobs have completed when they are returned.
    /// </summary>
    public sealed class Job
    {
        public Guid ID { get; set; } = Guid.NewGuid();

        public string Name { get; set; }

        public string Status { get; set; } = "Completed";

        public int ProgressValue { get; set; } = 100;

        public bool IsCompleted { get; set; } = true;

        public DateTime StartTime { get; set; } = DateTime.Now;

        public DateTime EndTime { get; set; } = DateTime.Now;

        public override string ToString() => Name;
    }

    public sealed class VM
    {
        internal VM(VMEntry entry, Inventory inventory)
        {
            Name = entry.Name;
            ID = entry.ID;
            VMId = entry.ID;
            HostName = entry.Host;
            HostId = inventory.Host(entry.Host)?.ID ?? Guid.Empty;
            Location = entry.Location;
            Status = entry.Status;
            StatusString = entry.Status;
            OperatingSystem = entry.OperatingSystem;
            ComputerName = entry.ComputerName;
            CPUCount = entry.CPUCount;
            Memory = entry.Memory;
            Generation = entry.Generation;
            Description = entry.Description;
            HasVMAdditions = entry.HasVMAdditions;
            VMAddition = entry.HasVMAdditions ? "Detected" : "Not Detected";
            ServerConnection = new VMMServer { Name = inventory.Server };
            VirtualNetworkAdapters = entry.Networks.Select((n, i) => new VirtualNetworkAdapter
            {
                ID = DerivedId(entry.ID, i),
                Name = entry.Name,
                MACAddress = n.MACAddress,
                VMNetwork = new VMNetwork { Name = n.VMNetwork, ID = DerivedId(Guid.Empty, n.VMNetwork.GetHashCode()) },
                IPv4Addresses = n.IPv4Addresses,
            }).ToList();
        }

        public string Name { get; set; }

        public Guid ID { get; set; }

        public Guid VMId { get; set; }

        public string ObjectType { get; set; } = "VM";

        public string HostName { get; set; }

        public Guid HostId { get; set; }

        public string HostType { get; set; } = "VMHost";

        public string Location { get; set; }

        public string Status { get; set; }

        public string StatusString { get; set; }

        public string OperatingSystem { get; set; }

        public string ComputerName { get; set; }

        public int CPUCount { get; set; }

        public long Memory { get; set; }

        public int Generation { get; set; }

        public string Description { get; set; }

        public bool HasVMAdditions { get; set; }

        public string VMAddition { get; set; }

        public VMMServer ServerConnection { get; set; }

        public List<VirtualNetworkAdapter> VirtualNetworkAdapters { get; set; }

        public Job MostRecentTask { get; set; }

        public override string ToString() => Name;

        /// <summary>
        /// A stable identifier for a part of an inventory entry that has none of its own.
        /// </summary>
        private static Guid DerivedId(Guid parent, int index)
        {
            byte[] bytes = parent.ToByteArray();
            BitConverter.GetBytes(index).CopyTo(bytes, 12);
            return new Guid(bytes);
        }
    }
}
