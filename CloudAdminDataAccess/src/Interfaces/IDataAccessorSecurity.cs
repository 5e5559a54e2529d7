using System;
using System.Collections.Generic;

namespace CloudAdminDataAccess
{
    /// <summary>
    /// Fast group lookups for the login that only a database environment offers.
    /// </summary>
    public interface IDataAccessorSecurity
    {
        List<Guid> GetAllAssignedGroupsForSids(List<string> sids);
        List<Guid> GetAllAssignedGroupsForUsername(string username);
    }
}
