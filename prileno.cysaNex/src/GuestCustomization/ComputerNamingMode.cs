/*
 * A two-value naming choice; zero, and so any default-initialised field, means UseComputerName.
 */
namespace prileno.cysaNex.GuestCustomization
{
	public enum ComputerNamingMode
	{
		UseComputerName = 0,
		UseVirtualMachineName = 1
	}
}
