/*
 * Holds one virtual machine or template as public fields, together with its environment, host,
 * adapters, disks and custom fields. Every constructor calls Clear first, which gives all 24
 * string fields an empty value and creates the three lists, the environment and the host, so later
 * code can read them without null checks. Clone copies the state into a new object and
 * TakeProperties into the current one; both rebuild the adapter, disk and custom-field lists
 * instead of sharing them. Both dereference the lists, environment and host that Clear creates, so
 * setting any of those to null later makes them throw.
 */
using System.Collections.Generic;
using static System.Runtime.CompilerServices.RuntimeHelpers;
using prileno.welroNo.Networking;
namespace prileno.cysaNex
{
	public class VirtualMachine : System.ICloneable
	{
		#region Public Fields

		//Static sub-structures
		public VirtualEnvironment VMVirtualEnvironment;
		/// <summary>
		/// Kept non-null by Clear the same way; Clone and TakeProperties replace it with a clone of
		/// the source's host.
		/// </summary>
		public VEHost VMHost;

		//Static properties
		public int UsedCPUMhz;
		public int DBIndex;
		public int vCPU;
		public long Memory;

		public long GuestMemory;
		public bool IsTemplate;
		public bool AllProperties;
		public bool RoleAssigned;
		public decimal DatastoreCapacity;
		public decimal DatastoreFreeSpace;
		public decimal UsedStorage;
		public decimal NotSharedStorage;
		public decimal ProvisionedStorage;
		public VMToolsStatus ToolsStatus;
		public string ToolsVersion;
		public string Identifier;
		public string Name;
		public string Description;
		public string FolderPath;
		public string ConsoleIdentifier;
		public string OSSystemname;
		public string UUID;
		public string HostCPUMhz;
		public string vName;
		public string DatacenterName;
		public string DatacenterIdentifier;
		public string ClusterName;
		public string ClusterIdentifier;
		public string DatastoreIdentifier;
		public string DatastoreName;
		public string ParentFolderIdentifier;
		public string ParentFolderName;
		public string ResourcePoolIdentifier;
		public string ResourcePoolName;
		public string TaskIdentifier;
		public string OSHostName;
		public VEStructureTypes ClusterType;
		public VEStructureTypes DatastoreType;
		public VEStructureTypes ResourcePoolType;

		//Dynamic properties
		public PowerState PowerStatus;
		public string StatusString;

		//Environment specific
		public VirtualHardwareVersion HardwareVersion;
		public string HardwareVersionKey;
		/// <summary>
		/// The key depends on the copy path: Clone keys each copy by its adapter's Order,
		/// TakeProperties by position 0, 1, 2 in the source's key order.
		/// </summary>
		public SortedList<int, NetworkAdapter> NetworkAdapter;
		/// <summary>
		/// May be null; Clear sets it to null, and both copy paths call Copy only when the source
		/// has one.
		/// </summary>
		public VEStructureItem VMConfigFileDatastore;
		/// <summary>
		/// String keys are copied unchanged by both paths; each value is replaced by that disk's
		/// Copy result.
		/// </summary>
		public SortedList<string, VEVirtualDisk> VirtualDisks;
		/// <summary>
		/// Untyped; Clone clones it when it implements ICloneable, TakeProperties never does, so
		/// after TakeProperties a reference-type value is shared by both machines.
		/// </summary>
		public object VEObject;
		/// <summary>
		/// Keys and values are strings, so the per-key copies in Clone and TakeProperties give
		/// lists that change independently.
		/// </summary>
		public SortedList<string, string> CustomFields;

		//Customizable settings                           
		public bool IsCustomizable;
		/// <summary>
		/// Passed through GetObjectValue in both copy paths: a boxed value type is copied, a
		/// reference type stays shared.
		/// </summary>
		public object HardwareProfile;
		public object GuestOSProfile;
		/// <summary>
		/// Null after Clear; both copy paths call Copy only when the source has one.
		/// </summary>
		public GuestCustomization.GuestCustomizationProperties GuestCustomizationProperties;
		#endregion
		#region Constructors

		/// <summary>
		/// Each constructor runs Clear before applying its arguments, since Clear resets Name to
		/// empty and IsTemplate to false.
		/// </summary>
		public VirtualMachine()
		{
			this.Clear();
		}

		public VirtualMachine(bool Template)
		{
			this.Clear();
			this.IsTemplate = Template;
		}

		public VirtualMachine(string MachineName)
		{
			this.Clear();
			this.Name = MachineName;
		}

		public VirtualMachine(string MachineName, bool Template)
		{
			this.Clear();
			this.Name = MachineName;
			this.IsTemplate = Template;
		}
		#endregion
		#region Methods

		/// <summary>
		/// Resets the machine to its empty state. The three lists are replaced with new instances
		/// rather than emptied, so a list obtained from this object earlier keeps its contents,
		/// while the environment and host are cleared in place and stay the same objects.
		/// </summary>
		public void Clear()
		{
			this.RoleAssigned = false;
			this.DatacenterName = string.Empty;
			this.DatacenterIdentifier = string.Empty;
			this.ClusterIdentifier = string.Empty;
			this.ClusterType = VEStructureTypes.UnKnown;
			this.ClusterName = string.Empty;
			this.AllProperties = false;
			this.DBIndex = 0;
			this.DatastoreCapacity = 0;
			this.DatastoreFreeSpace = 0;
			this.UsedStorage = 0;
			this.NotSharedStorage = 0;
			this.ProvisionedStorage = 0;
			this.Description = string.Empty;
			this.GuestMemory = 0;
			this.HostCPUMhz = string.Empty;
			this.IsTemplate = false;
			this.ToolsStatus = VMToolsStatus.Unknown;
			this.ToolsVersion = string.Empty;
			this.Memory = 0;
			this.Name = string.Empty;
			this.NetworkAdapter = new SortedList<int, NetworkAdapter>();
			this.VMConfigFileDatastore = null;
			this.VirtualDisks = new SortedList<string, VEVirtualDisk>();
			this.vName = string.Empty;
			this.FolderPath = string.Empty;
			this.OSSystemname = string.Empty;
			this.OSHostName = string.Empty;
			this.PowerStatus = PowerState.Unknown;
			this.StatusString = string.Empty;
			this.UsedCPUMhz = 0;
			this.UUID = string.Empty;
			// The first call, from a constructor, finds null and creates the object; later calls
			// keep the instance.
			if (this.VMVirtualEnvironment == null)
			{
				this.VMVirtualEnvironment = new VirtualEnvironment();
			}
			else
			{
				this.VMVirtualEnvironment.Clear();
			}
			this.Identifier = string.Empty;
			this.DatastoreIdentifier = string.Empty;
			this.DatastoreType = VEStructureTypes.UnKnown;
			this.DatastoreName = string.Empty;
			this.ParentFolderIdentifier = string.Empty;
			this.ParentFolderName = string.Empty;
			this.ResourcePoolIdentifier = string.Empty;
			this.ResourcePoolName = string.Empty;
			this.ResourcePoolType = VEStructureTypes.UnKnown;
			this.ConsoleIdentifier = string.Empty;
			this.TaskIdentifier = string.Empty;
			if (this.VMHost == null)
			{
				this.VMHost = new VEHost();
			}
			else
			{
				this.VMHost.Clear();
			}
			this.VEObject = null;
			this.CustomFields = new SortedList<string, string>();
			this.HardwareVersion = VirtualHardwareVersion.Unknown;
			this.HardwareVersionKey = string.Empty;
			this.IsCustomizable = false;
			this.HardwareProfile = null;
			this.GuestOSProfile = null;
			this.GuestCustomizationProperties = null;
		}

		/// <summary>
		/// Builds a new machine through the parameterless constructor, so its lists, environment
		/// and host already exist, then copies each field across. Strings and enums are copied by
		/// value, and the lists are refilled with per-item copies; the environment and host become
		/// their own clones.
		/// </summary>
		public object Clone()
		{
			VirtualMachine ReturnVM = new VirtualMachine();
			ReturnVM.DBIndex = this.DBIndex;
			ReturnVM.RoleAssigned = this.RoleAssigned;
			ReturnVM.AllProperties = this.AllProperties;
			ReturnVM.DatacenterName = this.DatacenterName;
			ReturnVM.ClusterIdentifier = this.ClusterIdentifier;
			ReturnVM.ClusterType = this.ClusterType;
			ReturnVM.ClusterName = this.ClusterName;
			ReturnVM.DatastoreCapacity = this.DatastoreCapacity;
			ReturnVM.DatastoreFreeSpace = this.DatastoreFreeSpace;
			ReturnVM.Identifier = this.Identifier;
			ReturnVM.HostCPUMhz = this.HostCPUMhz;
			ReturnVM.Description = this.Description;
			ReturnVM.GuestMemory = this.GuestMemory;
			ReturnVM.IsTemplate = this.IsTemplate;
			ReturnVM.ToolsStatus = this.ToolsStatus;
			ReturnVM.ToolsVersion = this.ToolsVersion;
			ReturnVM.Memory = this.Memory;
			ReturnVM.Name = this.Name;
			// The list is already empty from the constructor's Clear; keying by Order means two
			// adapters with equal Order make Add throw ArgumentException.
			ReturnVM.NetworkAdapter.Clear();
			foreach (NetworkAdapter adapter in this.NetworkAdapter.Values)
				ReturnVM.NetworkAdapter.Add(adapter.Order, adapter.Copy());
			if (this.VMConfigFileDatastore != null)
				ReturnVM.VMConfigFileDatastore = this.VMConfigFileDatastore.Copy();
			foreach (string Key in this.VirtualDisks.Keys)
				ReturnVM.VirtualDisks.Add(Key, this.VirtualDisks[Key].Copy());
			ReturnVM.vName = this.vName;
			ReturnVM.FolderPath = this.FolderPath;
			ReturnVM.OSSystemname = this.OSSystemname;
			ReturnVM.OSHostName = this.OSHostName;
			ReturnVM.PowerStatus = this.PowerStatus;
			ReturnVM.StatusString = this.StatusString;
			ReturnVM.UsedCPUMhz = this.UsedCPUMhz;
			ReturnVM.vCPU = this.vCPU;
			ReturnVM.UUID = this.UUID;
			// Requires a non-null environment and host, or these calls throw
			// NullReferenceException.
			ReturnVM.VMVirtualEnvironment = (VirtualEnvironment)this.VMVirtualEnvironment.Clone();
			ReturnVM.VMHost = (VEHost)this.VMHost.Clone();
			ReturnVM.ConsoleIdentifier = this.ConsoleIdentifier;
			ReturnVM.DatastoreIdentifier = this.DatastoreIdentifier;
			ReturnVM.DatastoreType = this.DatastoreType;
			ReturnVM.DatastoreName = this.DatastoreName;
			ReturnVM.ParentFolderIdentifier = this.ParentFolderIdentifier;
			ReturnVM.ParentFolderName = this.ParentFolderName;
			ReturnVM.TaskIdentifier = this.TaskIdentifier;
			ReturnVM.DatacenterIdentifier = this.DatacenterIdentifier;
			ReturnVM.UsedStorage = this.UsedStorage;
			ReturnVM.NotSharedStorage = this.NotSharedStorage;
			ReturnVM.ProvisionedStorage = this.ProvisionedStorage;
			ReturnVM.ResourcePoolIdentifier = this.ResourcePoolIdentifier;
			ReturnVM.ResourcePoolName = this.ResourcePoolName;
			ReturnVM.ResourcePoolType = this.ResourcePoolType;
			// For example, a boxed int comes back from GetObjectValue as a new box, while a class
			// instance that is not ICloneable is shared with the source.
			if (this.VEObject is System.ICloneable)
				ReturnVM.VEObject = GetObjectValue((this.VEObject as System.ICloneable).Clone());
			else
				ReturnVM.VEObject = GetObjectValue(this.VEObject);
			foreach (string Key in this.CustomFields.Keys)
				ReturnVM.CustomFields.Add(Key, this.CustomFields[Key]);
			ReturnVM.HardwareVersion = this.HardwareVersion;
			ReturnVM.HardwareVersionKey = this.HardwareVersionKey;
			ReturnVM.IsCustomizable = this.IsCustomizable;
			ReturnVM.HardwareProfile = GetObjectValue(this.HardwareProfile);
			ReturnVM.GuestOSProfile = GetObjectValue(this.GuestOSProfile);
			if (this.GuestCustomizationProperties != null)
				ReturnVM.GuestCustomizationProperties = this.GuestCustomizationProperties.Copy();
			return ReturnVM;
		}

		/// <summary>
		/// A typed form of Clone with the same result, for callers that want a VirtualMachine
		/// rather than an object.
		/// </summary>
		public VirtualMachine Copy()
		{
			return (VirtualMachine)this.Clone();
		}

		/// <summary>
		/// Overwrites every field of this machine with SourceVM's. SourceVM must be non-null, with
		/// non-null lists, environment and host. New lists are built and then assigned, so lists
		/// previously taken from this object are left untouched.
		/// </summary>
		public void TakeProperties(VirtualMachine SourceVM)
		{
			this.RoleAssigned = SourceVM.RoleAssigned;
			this.AllProperties = SourceVM.AllProperties;
			this.DatacenterName = SourceVM.DatacenterName;
			this.DatacenterIdentifier = SourceVM.DatacenterIdentifier;
			this.ClusterIdentifier = SourceVM.ClusterIdentifier;
			this.ClusterType = SourceVM.ClusterType;
			this.ClusterName = SourceVM.ClusterName;
			this.DatastoreCapacity = SourceVM.DatastoreCapacity;
			this.DatastoreFreeSpace = SourceVM.DatastoreFreeSpace;
			this.Identifier = SourceVM.Identifier;
			this.HostCPUMhz = SourceVM.HostCPUMhz;
			this.Description = SourceVM.Description;
			this.GuestMemory = SourceVM.GuestMemory;
			this.IsTemplate = SourceVM.IsTemplate;
			this.ToolsStatus = SourceVM.ToolsStatus;
			this.ToolsVersion = SourceVM.ToolsVersion;
			this.Memory = SourceVM.Memory;
			this.Name = SourceVM.Name;
			// Keys are renumbered by position: a source keyed 2 and 5 becomes keys 0 and 1 here,
			// while each copy's Order field keeps its own value, so a later Clone keys the
			// adapters by Order again.
			SortedList<int, NetworkAdapter> adapters = new SortedList<int, NetworkAdapter>();
			if (SourceVM.NetworkAdapter.Count > 0)
			{
				foreach (NetworkAdapter VMAdapter in SourceVM.NetworkAdapter.Values)
					adapters.Add(adapters.Count, VMAdapter.Copy());
			}
			if (SourceVM.VMConfigFileDatastore != null)
				this.VMConfigFileDatastore = SourceVM.VMConfigFileDatastore.Copy();
			else
				this.VMConfigFileDatastore = null;
			this.NetworkAdapter = adapters;
			SortedList<string, VEVirtualDisk> disks = new SortedList<string, VEVirtualDisk>();
			if (SourceVM.VirtualDisks.Count > 0)
			{
				foreach (string DiskLabel in SourceVM.VirtualDisks.Keys)
					disks.Add(DiskLabel, SourceVM.VirtualDisks[DiskLabel].Copy());
			}
			this.VirtualDisks = disks;
			this.vName = SourceVM.vName;
			this.FolderPath = SourceVM.FolderPath;
			this.OSSystemname = SourceVM.OSSystemname;
			this.OSHostName = SourceVM.OSHostName;
			this.PowerStatus = SourceVM.PowerStatus;
			this.StatusString = SourceVM.StatusString;
			this.UsedCPUMhz = SourceVM.UsedCPUMhz;
			this.vCPU = SourceVM.vCPU;
			this.UUID = SourceVM.UUID;
			// Unlike Clear, this replaces the environment and host objects with clones of the
			// source's instead of reusing the existing ones.
			this.VMVirtualEnvironment = (VirtualEnvironment)SourceVM.VMVirtualEnvironment.Clone();
			this.VMHost = (VEHost)SourceVM.VMHost.Clone();
			this.ConsoleIdentifier = SourceVM.ConsoleIdentifier;
			this.DatastoreIdentifier = SourceVM.DatastoreIdentifier;
			this.DatastoreName = SourceVM.DatastoreName;
			this.DatastoreType = SourceVM.DatastoreType;
			this.ParentFolderName = SourceVM.ParentFolderName;
			this.ParentFolderIdentifier = SourceVM.ParentFolderIdentifier;
			this.ResourcePoolIdentifier = SourceVM.ResourcePoolIdentifier;
			this.ResourcePoolName = SourceVM.ResourcePoolName;
			this.ResourcePoolType = SourceVM.ResourcePoolType;
			this.TaskIdentifier = SourceVM.TaskIdentifier;
			this.DBIndex = SourceVM.DBIndex;
			this.UsedStorage = SourceVM.UsedStorage;
			this.NotSharedStorage = SourceVM.NotSharedStorage;
			this.ProvisionedStorage = SourceVM.ProvisionedStorage;
			// Not cloned even when it implements ICloneable, unlike in Clone.
			this.VEObject = GetObjectValue(SourceVM.VEObject);
			SortedList<string, string> customFields = new SortedList<string, string>();
			foreach (string FieldName in SourceVM.CustomFields.Keys)
				customFields.Add(FieldName, SourceVM.CustomFields[FieldName]);
			this.CustomFields = customFields;
			this.HardwareVersion = SourceVM.HardwareVersion;
			this.HardwareVersionKey = SourceVM.HardwareVersionKey;
			this.IsCustomizable = SourceVM.IsCustomizable;
			this.HardwareProfile = GetObjectValue(SourceVM.HardwareProfile);
			this.GuestOSProfile = GetObjectValue(SourceVM.GuestOSProfile);
			// A copy, as in Clone, so the two machines do not share one customization instance.
			this.GuestCustomizationProperties = SourceVM.GuestCustomizationProperties?.Copy();
		}
		#endregion
	}
}
