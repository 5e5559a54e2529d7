/*
 * Guest family flag; Windows is zero and so the default, Unsupported is one.
 */
namespace prileno.cysaNex.GuestCustomization
{
	public enum GuestOsFamily
	{
		Windows = 0,
		Unsupported = 1
	}
}
