using System.Windows.Forms;

namespace CloudAdminCommon.Dialogs.BrowseAD
{
    /// <summary>An account (user, group or computer) in the lists of the account browsers.</summary>
    public class SecurityListViewItem : ListViewItem
    {
        public SecurityListViewItem(string displayName, string domain, string sid)
            : base(displayName)
        {
            Name = displayName;
            DisplayName = displayName;
            Domain = domain;
            Sid = sid;
            SubItems.Add(domain);
        }

        public string DisplayName { get; set; }
        public string Domain { get; set; }
        /// <summary>Security identifier of the account ("S-1-…").</summary>
        public string Sid { get; set; }
        public string Description { get; set; } = string.Empty;
        public string DistinguishedName { get; set; } = string.Empty;
        /// <summary>Full host name of a computer account.</summary>
        public string DnsHostName { get; set; } = string.Empty;
        public bool IsGroup { get; set; }
    }
}
