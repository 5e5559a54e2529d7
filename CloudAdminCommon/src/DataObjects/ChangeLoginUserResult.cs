/*
 * Outcome of changing the login user: success, name already present, or failure.
 */
namespace CloudAdminCommon.DataObjects
{
    public enum ChangeLoginUserResult
    {
        Successful,
        AlreadyExists,
        Failed
    }
}
