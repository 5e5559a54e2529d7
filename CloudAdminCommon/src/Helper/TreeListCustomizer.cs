using DevExpress.XtraTreeList;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Sets up the tree lists of the password managers' dialogs.
    /// </summary>
    public class TreeListCustomizer
    {
        /// <summary>
        /// The folder (vault) browser of a password manager's sync page: a check box before each
        /// folder and its name in the one column, without headers or grid lines.
        /// </summary>
        public void SetBrowsePasswordManagerFolder(TreeList treeList)
        {
            TreeListBuilder builder = new TreeListBuilder();
            builder.SetCheckBoxTreeProps(treeList);
            builder.SetPopoupTreeListProps(treeList);
        }
    }
}
