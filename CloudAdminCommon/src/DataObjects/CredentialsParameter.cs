using System;
using System.Collections.Generic;
using CloudAdminAPI.DataObjects;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// A credentials item with its data.
    /// </summary>
    [Serializable]
    public class CredentialsParameter
    {
        public BaseItem BaseItem { get; set; }
        public CredentialsProperties CredentialsProperties { get; set; }
    }
}
