using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Sets up the tree lists of the plug-in dialogs.
    /// </summary>
    public class TreeListCustomizer
    {
        /// <summary>
        /// The folder picker of a password manager: one column with the folder's name (the nodes
        /// are added with their text alone), a check box on every node that checks its children
        /// too; a partly checked folder shows as indeterminate, which the dialogs count as selected.
        /// </summary>
        public void SetBrowsePasswordManagerFolder(TreeList treeList)
        {
            treeList.OptionsView.CheckBoxStyle = DefaultNodeCheckBoxStyle.Check;
            treeList.OptionsView.RootCheckBoxStyle = NodeCheckBoxStyle.Check;
            treeList.OptionsBehavior.AllowRecursiveNodeChecking = true;
            treeList.OptionsBehavior.AllowIndeterminateCheckState = true;
            treeList.OptionsBehavior.Editable = false;
            treeList.OptionsView.ShowColumns = false;
            treeList.OptionsView.ShowIndicator = false;
            if (treeList.Columns["Text"] == null)
            {
                TreeListColumn column = treeList.Columns.Add();
                column.FieldName = "Text";
                column.Visible = true;
            }
        }
    }
}
