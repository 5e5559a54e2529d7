/*
 * Byte-backed SCSI controller models; zero, the default, means no controller.
 */
namespace prileno.cysaNex
{
	public enum SCSIControllerTypes : byte
	{
		None = 0,
		BusLogicParallel = 1,
		LSILogicParallel = 2,
		LSILogicSAS = 3,
		VMwareParavirtual = 4
	}
}
