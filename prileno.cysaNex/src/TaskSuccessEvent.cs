/*
 * Byte-backed actions to run after a task succeeds; zero means none.
 */
namespace prileno.cysaNex
{
	public enum TaskSuccessEvent : byte
	{
		None = 0,
		PowerStateRefresh = 1,
		RefreshVMProperties = 2,
		PowerOnAndRefreshProperties = 3,
		SendVMPropertiesAfterClone = 4,
		SendVMPropertiesAfterCreate = 5,
		StartFollowUp = 6,
		NotifyDeleted = 7
	}
}
