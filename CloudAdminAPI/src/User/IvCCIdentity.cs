/*
 * Extends IIdentity with a domain and a full name, each of which also has an NT4 form.
 */
using System.Security.Principal;

namespace CloudAdminAPI.User
{
    public interface IvCCIdentity : IIdentity
    {
        string Domain { get; }
        string DomainNT4 { get; }
        string FullName { get; }
        string FullNameNT4 { get; }
    }
}
