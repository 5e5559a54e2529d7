/*
 * Byte-backed operation codes 0–29, with None as zero and the default value; only the last name is
 * an alias rather than a new operation.
 */
namespace prileno.cysaNex
{
	public enum VEFunctions : byte
	{
		None = 0,
		ConvertTemplateInVM = 1,
		ConvertVMInTemplate = 2,
		Clone = 3,
		CloneToTemplate = 4,
		CreateVM = 5,
		CreateDirectly = 6,
		CreateNewConfig = 7,
		CreateByClone = 8,
		GuestSystemReboot = 9,
		ImportStructure = 10,
		Protocol = 11,
		Migrate = 12,
		OpenConsole = 13,
		RepairVM = 14,
		ShowTemplates = 15,
		CopyTemplate = 16,
		EditCloneTemplate = 17,
		EditCreatTemplate = 18,
		CreateTemplate = 19,
		EditCloneObject = 20,
		EditCreateObject = 21,
		DeployStoredVM = 22,
		CreateSnapShot = 23,
		ApplySnapShot = 24,
		DeleteSnapShot = 25,
		DeleteVM = 26,
		Pause = 27,
		Resume = 28,
		TriggerNMIAlarm = 29,
		/// <summary>
		/// Alias of GuestSystemReboot (9): both names denote one operation, and converting 9 to
		/// text may give either name.
		/// </summary>
		RestartVM = GuestSystemReboot
	}
}
