/*
 * Byte-backed account scopes; zero, the default, is TemporarySessionUser.
 */
namespace prileno.cysaNex
{
	public enum VEAccountUseCase : byte
	{
		TemporarySessionUser = 0,
		SavedSessionUser = 1,
		GlobalAccount = 2
	}
}
