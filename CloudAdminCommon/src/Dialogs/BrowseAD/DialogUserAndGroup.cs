using System.Windows.Forms;

namespace CloudAdminCommon.Dialogs.BrowseAD
{
    /// <summary>The account browser for picking one account.</summary>
    public class DialogUserAndGroup : DialogUsersAndGroups
    {
        public DialogUserAndGroup(ADBrowseType browseType, bool multiSelect, SecurityObjectDisplayType displayType)
            : base(browseType, multiSelect, displayType)
        {
        }

        /// <summary>The chosen account, or null.</summary>
        public SecurityListViewItem ListViewSelectedItem
        {
            get { return ListViewSelectedItems.Items.Count > 0 ? (SecurityListViewItem)ListViewSelectedItems.Items[0] : null; }
        }
    }
}
