/*
 * Two server license modes; perSeat is zero and therefore the default value.
 */
namespace prileno.cysaNex.GuestCustomization
{
	public enum GuestServerLicenseMode
	{
		perSeat = 0,
		perServer = 1
	}
}
