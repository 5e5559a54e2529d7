/*
 * Byte-backed codes for how a CD-ROM drive is attached, with zero meaning no drive.
 */
namespace prileno.cysaNex
{
	public enum CDRomTypes : byte
	{
		NoCDRomDVDDrive = 0,
		IDE = 1,
		SCSI = 2
	}
}
