/*
 * Byte-backed isolation kinds at 0 and 10–13; the last five names are aliases, so VLAN and
 * VlanIsolation both equal 11.
 */
namespace prileno.cysaNex
{
	public enum NetworkIsolationTypes : byte
	{
		Unspecified = 0,
		NoIsolation = 10,
		VLANNetwork = 11,
		WindowsNetworkVirtualization = 12,
		ExternalVirtualSwitch = 13,
		None = Unspecified,
		VirtualizationPlatformDefault = NoIsolation,
		VLAN = VLANNetwork,
		VlanIsolation = VLANNetwork,
		NetworkVirtualization = WindowsNetworkVirtualization
	}
}
