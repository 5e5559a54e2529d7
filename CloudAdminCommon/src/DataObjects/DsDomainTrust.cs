using System;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// A domain a user can log on with: the computer's own domain or one set up in the
    /// environment's domain settings.
    /// </summary>
    public class DsDomainTrust
    {
        public string NetbiosDomainName { get; set; } = string.Empty;
        public string DnsDomainName { get; set; } = string.Empty;

        public string DisplayName
        {
            get { return string.IsNullOrEmpty(DnsDomainName) ? NetbiosDomainName : DnsDomainName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
