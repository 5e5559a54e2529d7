/*
 * IP address source for the guest; zero, the default, is DynamicalViaDHCP.
 */
namespace prileno.cysaNex.GuestCustomization
{
	public enum ObtainIPAddress
	{
		DynamicalViaDHCP = 0,
		StaticalFromGeneralTab = 1
	}
}
