using System;
using System.Collections.Generic;

namespace CloudAdminCommon.Helper
{
    public static class GenericListHelper
    {
        /// <summary>A copy of the list (an empty list for null), so changes to one do not show in the other.</summary>
        public static List<Guid> CopyGuidList(List<Guid> list)
        {
            return list == null ? new List<Guid>() : new List<Guid>(list);
        }
    }
}
