/*
 * Builds a small folder tree, checks the navigation tree's root order and child sorting, uses the
 * Expand all and Collapse selected commands, and then restarts. After the restart, the expanded
 * state of each folder and the focused node must come back as they were. Ids created in the Open
 * callback are kept in locals so that the Restart callback can find the same nodes.
 */
using System;
using System.Linq;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

namespace CloudAdminConsole.Tests
{
    public class NavigationTreeTests
    {
        [Fact]
        public void TreeShowsChildrenAndRemembersSelectedAndExpandedNodesAfterRestart()
        {
            // Kept outside the callbacks so that the Restart callback can check the same items.
            Guid servers = Guid.Empty, old = Guid.Empty, web01 = Guid.Empty;
            MainWindow.Open("tree", desktop =>
            {
                Guid root = DataAccessor.GetRootItem(NodeTypeIds.FolderConnections).ItemId;
                servers = MainWindow.AddItem(root, NodeTypeIds.FolderConnections, "Servers").ItemId;
                web01 = MainWindow.AddItem(servers, NodeTypeIds.Connection, "web01").ItemId;
                old = MainWindow.AddItem(root, NodeTypeIds.FolderConnections, "Old").ItemId;
                MainWindow.AddItem(old, NodeTypeIds.Connection, "db01");
                // The items were added through the data layer, so the tree is reloaded before it
                // is inspected.
                desktop.RefreshTreeLists();

                TreeList tree = desktop.NavigationTreeList;
                // The four roots appear in this fixed order.
                Assert.Equal(new[] { "Credentials", "Connections", "Applications", "Favorites" }, tree.Nodes.Cast<TreeListNode>().Select(node => node.GetValue("Text")));
                TreeListNode rootNode = TreeListHelper.GetNodeById(tree.Nodes, root);
                // Children are sorted by text: Old was added after Servers but comes first.
                Assert.Equal(new[] { "Old", "Servers" }, rootNode.Nodes.Cast<TreeListNode>().Select(node => node.GetValue("Text")));
                object navigation = MainWindow.Field<object>(desktop, "m_NavigationControl");
                // Expand all opens every folder; Collapse selected then closes only the focused
                // Old.
                MainWindow.Call(navigation, "MenuItemExpandAll_Click", null, EventArgs.Empty);
                tree.FocusedNode = TreeListHelper.GetNodeById(tree.Nodes, old);
                MainWindow.Call(navigation, "MenuItemCollapseSelected_Click", null, EventArgs.Empty);
                Assert.False(tree.FocusedNode.Expanded);
                // Servers stays expanded, so web01 under it is still visible.
                Assert.True(TreeListHelper.GetNodeById(tree.Nodes, web01).Visible);
            });
            MainWindow.Restart(desktop =>
            {
                TreeList tree = desktop.NavigationTreeList;
                // Servers was left expanded and Old collapsed before the restart; both states are
                // restored.
                Assert.True(TreeListHelper.GetNodeById(tree.Nodes, servers).Expanded);
                Assert.False(TreeListHelper.GetNodeById(tree.Nodes, old).Expanded);
                // The node focused before the restart (Old) is focused again.
                Assert.Equal(old, ((IBaseItem)tree.FocusedNode.Tag).ItemId);
            });
        }
    }
}
