using System;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Details of a security log entry: a login (or logout) and whether it succeeded.
    /// </summary>
    [Serializable]
    public class SecurityLogDetails
    {
        public bool Login { get; set; }
        public bool Successful { get; set; }
    }
}
