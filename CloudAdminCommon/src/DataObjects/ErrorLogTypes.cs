/*
 * Kinds of error log entry: error, failure and warning.
 */
namespace CloudAdminCommon.DataObjects
{
    public enum ErrorLogTypes
    {
        Error,
        Failure,
        Warning
    }
}
