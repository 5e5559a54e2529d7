/*
 * DNS address source for the guest; zero, the default, is DynamicalViaDHCP.
 */
namespace prileno.cysaNex.GuestCustomization
{
	public enum ObtainDNSServerAddress
	{
		DynamicalViaDHCP = 0,
		StaticalFromTemplate = 1
	}
}
