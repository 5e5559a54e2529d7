/*
 * Byte-backed power and transition states numbered 0 to 28, with Unknown at zero as the default
 * value; the trailing names reuse earlier values instead of adding states.
 */
namespace prileno.cysaNex
{
	public enum PowerState : byte
	{
		Unknown = 0,
		PowerOn = 1,
		PowerOff = 2,
		Suspended = 3,
		Paused = 4,
		Resuming = 5,
		Failed = 6,
		Stored = 7,
		UnderMigration = 8,
		CreatingCheckpoint = 9,
		Deleting = 10,
		DeletingCheckpoint = 11,
		DiscardingDrives = 12,
		DiscardSavedState = 13,
		FinishingCheckpointOperation = 14,
		InitializingCheckpointOperation = 15,
		MergingDrives = 16,
		Pausing = 17,
		PoweringOff = 18,
		RecoveringCheckpoint = 19,
		Reset = 20,
		Restoring = 21,
		Suspending = 22,
		Starting = 23,
		UnderCreation = 24,
		UnderLiveCloning = 25,
		UnderReplacement = 26,
		UnderTemplateCreation = 27,
		UnderUpdate = 28,
		/// <summary>
		/// Aliases from here on: Disconnected equals Stored (7) and Saving equals Suspending (22),
		/// so converting such a value to text may give either name.
		/// </summary>
		PoweredOn = PowerOn,
		PoweredOff = PowerOff,
		NotRunning = PowerOff,
		TurningOff = PoweringOff,
		DiscardingSavedState = DiscardSavedState,
		Disconnected = Stored,
		Saving = Suspending,
		VMStateUNKNOWN = Unknown
	}
}
