/*
 * Five distinct values; the extra names are aliases, so OK equals Successful and Problem equals
 * Warning.
 */
namespace CloudAdminAPI.Interfaces
{
    public enum ComponentCheckResult
    {
        Successful,
        Warning,
        Error,
        Info,
        Failure,
        OK = Successful, Ok = Successful, Correct = Successful, Valid = Successful,
        Problem = Warning, InvalidOptional = Warning
    }
}
