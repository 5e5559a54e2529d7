namespace prileno.cysaNex
{
	/// <summary>
	/// Int-backed structure kinds grouped by the hundreds digit: 1–8 at the top, 100–113 for
	/// displayed objects and 201 for one that is not displayed. ResourcePool at 101 is thus
	/// displayed and InfrastructureObject at 201 is not.
	/// </summary>
	public enum VEStructureTypes
	{
		UnKnown = 0,
		Datacenter = 1,
		HostFolder = 2,
		Cluster = 3,
		HostSystem = 4,
		ComputeResource = 5,
		VirtualEnvironment = 6,
		DataCenterFolder = 7,
		VirtualApp = 8,

		// DisplayedObjects
		NoDisplayChilds = 100,
		ResourcePool = 101,
		Network = 102,
		VMFolder = 103,
		Datastore = 104,
		VirtualMachine = 105,
		Template = 106,
		Task = 107,
		LibraryServer = 108,
		DistributedVirtualPortgroup = 109,
		DatastoreFolder = 110,
		DatastoreCluster = 111,
		SubNet = 112,
		LogicalNetwork = 113,

		// NoDisplayedObjects
		InfrastructureObject = 201
	}
}
