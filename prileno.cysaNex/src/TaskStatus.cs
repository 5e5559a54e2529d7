/*
 * Int-backed so Unknown can be -1; zero is Queued, not unknown.
 */
namespace prileno.cysaNex
{
	public enum TaskStatus
	{
		Unknown = -1,
		Queued = 0,
		Running = 1,
		Success = 2,
		ErrorOccurred = 3,
		Cancelled = 4,
		Canceling = 5,
		TaskNotFound = 100,
		ConnectionFailed = 101
	}
}
