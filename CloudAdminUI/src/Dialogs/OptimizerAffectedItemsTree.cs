/*
 * Presents the result of the optimizer's "merge properties" step as a tree of folders, property
 * pages, groups of equal values and their items. FillList walks the nested dictionary, turns ids
 * into display text through the data accessors, and drops every level that ends up without
 * children. Console users are read once up front, so each item's user name is found in memory.
 */
namespace CloudAdminUI.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using CloudAdminAPI.Access;
    using CloudAdminAPI.Helper;
    using CloudAdminAPI.Interfaces;
    using CloudAdminAPI.Security;

    using CloudAdminCommon.Access;

    using DevExpress.XtraEditors;

    /// <summary>
    /// Shows what the "merge properties" step of the data optimizer found: per folder and property
    /// page, the child items (and users) that share one value and can take it from the folder.
    /// </summary>
    public class OptimizerAffectedItemsTree : XtraForm
    {
        private readonly TreeView treeView;

        public OptimizerAffectedItemsTree()
        {
            this.Text = Properties.Resources.OptimizerAffectedItems_Title;
            this.treeView = new TreeView { Dock = DockStyle.Fill };
            SimpleButton simpleButtonClose = new SimpleButton { Text = CloudAdminResources.Resources.ButtonClose, DialogResult = DialogResult.Cancel, Dock = DockStyle.Right, Width = 100 };
            Panel panelBottom = new Panel { Dock = DockStyle.Bottom, Height = 34, Padding = new Padding(4) };
            panelBottom.Controls.Add(simpleButtonClose);

            this.Controls.Add(this.treeView);
            this.Controls.Add(panelBottom);
            this.CancelButton = simpleButtonClose;
            this.ClientSize = new Size(520, 460);
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
        }

        /// <summary>
        /// Folder id → property page id → stored value → the items (and users) with that value;
        /// only values shared by more than one item are shown.
        /// </summary>
        public void FillList(Dictionary<Guid, Dictionary<Guid, Dictionary<string, List<ItemAndUser>>>> equalProperties)
        {
            // All console users are read once, not once per item; the lookup below searches this
            // list.
            List<ConsoleUser> users = DataAccessor.ConsoleUserGetAll();

            // BeginUpdate and EndUpdate stop the tree redrawing for every node; Clear makes each
            // FillList replace any earlier content.
            this.treeView.BeginUpdate();
            this.treeView.Nodes.Clear();
            foreach (KeyValuePair<Guid, Dictionary<Guid, Dictionary<string, List<ItemAndUser>>>> folder in equalProperties)
            {
                TreeNode folderNode = new TreeNode(GetItemText(folder.Key));
                foreach (KeyValuePair<Guid, Dictionary<string, List<ItemAndUser>>> page in folder.Value)
                {
                    INodeRoleProperties pageProps = NodeRolePropertiesAccessor.GetNodeTypeProperty(page.Key);
                    // A page id with no known properties shows its raw Guid.
                    TreeNode pageNode = new TreeNode(pageProps != null ? pageProps.Text : page.Key.ToString());
                    // The value strings themselves are not shown; each group of equal values is
                    // labelled only with its count.
                    foreach (List<ItemAndUser> sameValue in page.Value.Values)
                    {
                        // A value held by a single item has nothing to merge, so it is skipped.
                        if (sameValue.Count < 2)
                        {
                            continue;
                        }
                        // Three items with the same value, for example, give a node with the
                        // resource text followed by "(3)".
                        TreeNode valueNode = new TreeNode(Properties.Resources.AffectedItems_Text + " (" + sameValue.Count + ")");
                        foreach (ItemAndUser entry in sameValue)
                        {
                            ConsoleUser user = users.Find(cp => cp.Id == entry.UserId);
                            // Each child shows the item text, plus "(username)" when its user id
                            // matches a console user.
                            valueNode.Nodes.Add(GetItemText(entry.ItemId) + (user != null ? " (" + user.Username + ")" : string.Empty));
                        }
                        pageNode.Nodes.Add(valueNode);
                    }
                    // Pages and folders are added only when they got children, so a folder whose
                    // values are each held by one item does not appear.
                    if (pageNode.Nodes.Count > 0)
                    {
                        folderNode.Nodes.Add(pageNode);
                    }
                }
                if (folderNode.Nodes.Count > 0)
                {
                    this.treeView.Nodes.Add(folderNode);
                }
            }
            this.treeView.ExpandAll();
            this.treeView.EndUpdate();
        }

        private static string GetItemText(Guid itemId)
        {
            IBaseItem item = DataAccessor.BaseItemGet(itemId);
            // An item that can't be found falls back to its Guid as text.
            return item != null ? item.Text : itemId.ToString();
        }
    }
}
