using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

namespace CloudAdminConsole.Tests
{
    public class EditItemTests
    {
        private static BaseItem Add(Guid parentId, Guid nodeTypeId, string text)
        {
            BaseItem item = new BaseItem { ItemId = Guid.NewGuid(), ParentItemId = parentId, NodeTypeId = nodeTypeId, Text = text };
            Assert.True(DataAccessor.BaseItemSet(item));
            return item;
        }

        private static TreeListNode Select(TreeList tree, Guid itemId)
        {
            TreeListNode node = CloudAdminCommon.Helper.TreeListHelper.GetNodeById(tree.Nodes, itemId);
            for (TreeListNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                parent.Expanded = true;
            tree.ClearSelection();
            tree.FocusedNode = node;
            tree.SelectNode(node);
            return node;
        }

        /// <summary>
        /// Drags the selected nodes onto the target node with the mouse, as the tree's view raises
        /// it.
        /// </summary>
        private static void Drag(TreeList tree, TreeListNode target)
        {
            TreeView view = MainWindow.Field<TreeView>(tree, "m_View");
            typeof(TreeList).GetField("m_DragNodes", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tree, tree.Selection.ToList());
            TreeNode viewNode = Flatten(view.Nodes).First(cp => cp.Tag == target);
            Rectangle bounds = viewNode.Bounds;
            Point point = view.PointToScreen(new Point(bounds.X + 5, bounds.Y + bounds.Height / 2));
            DragEventArgs e = new DragEventArgs(new DataObject(typeof(TreeListNode).FullName, tree.Selection[0]), 0, point.X, point.Y, DragDropEffects.All, DragDropEffects.None);
            MainWindow.Call(tree, "View_DragOver", view, e);
            MainWindow.Call(tree, "View_DragDrop", view, e);
            typeof(TreeList).GetField("m_DragNodes", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tree, null);
        }

        private static System.Collections.Generic.IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in Flatten(node.Nodes))
                    yield return child;
            }
        }

        /// <summary>Answers the next message box (and the delete question) with Yes/OK.</summary>
        private static void AnswerMessages()
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(cp => cp.Modal && !(cp is Desktop)).ToArray())
                {
                    form.DialogResult = DialogResult.Yes;
                    timer.Stop();
                }
            };
            timer.Start();
        }

        /// <summary>Opens the properties of the selected items and answers the dialog on one page.</summary>
        private static void EditProperties(object navigation, Guid pageId, Action<Control> fill)
        {
            MainWindow.WhenShown<CloudAdminUI.Dialogs.CustomPropertiesDialog>(dialog =>
            {
                TreeList pageTree = MainWindow.Field<TreeList>(dialog, "treeList1");
                pageTree.FocusedNode = pageTree.Nodes.Cast<TreeListNode>().SelectMany(cp => new[] { cp }.Concat(cp.Nodes.Cast<TreeListNode>())).First(cp => cp.Tag is INodeRoleProperties page && page.RolePropertiesId == pageId);
                fill(MainWindow.Field<Panel>(dialog, "panelDetailControl").Controls[0]);
                MainWindow.Field<DevExpress.XtraEditors.SimpleButton>(dialog, "simpleButtonOK").PerformClick();
            });
            MainWindow.Call(navigation, "MenuItemProperties_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void PropertiesOfOneAndOfSeveralConnectionsAreEdited()
        {
            MainWindow.Open("Properties", desktop =>
            {
                object navigation = MainWindow.Field<object>(desktop, "m_NavigationControl");
                BaseItem web = Add(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "web01");
                BaseItem db = Add(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "db01");
                MainWindow.Call(navigation, "RefreshData", true, true);
                TreeList tree = desktop.NavigationTreeList;

                Select(tree, web.ItemId);
                EditProperties(navigation, NodeRolePropertyIds.BaseProperties, page => MainWindow.Field<DevExpress.XtraEditors.TextEdit>(page, "m_Name").Text = "web02");
                Assert.Equal("web02", DataAccessor.BaseItemGet(web.ItemId).Text);

                // multi-edit: the description marked for all selected connections
                Select(tree, web.ItemId);
                tree.SelectNode(CloudAdminCommon.Helper.TreeListHelper.GetNodeById(tree.Nodes, db.ItemId));
                EditProperties(navigation, NodeRolePropertyIds.BaseProperties, page =>
                {
                    MainWindow.Field<DevExpress.XtraEditors.CheckEdit>(page, "m_MultiEditDescription").Checked = true;
                    MainWindow.Field<TextBox>(page, "m_Description").Text = "rack 4";
                });
                Assert.Equal("rack 4", DataAccessor.BaseItemGet(web.ItemId).Description);
                Assert.Equal("rack 4", DataAccessor.BaseItemGet(db.ItemId).Description);
                Assert.Equal("web02", DataAccessor.BaseItemGet(web.ItemId).Text);
            });
        }

        [Fact]
        public void DragAndDropMovesAnItemIntoAFolder()
        {
            MainWindow.Open("Drag", desktop =>
            {
                object navigation = MainWindow.Field<object>(desktop, "m_NavigationControl");
                BaseItem source = Add(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Source");
                BaseItem target = Add(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Target");
                BaseItem server = Add(source.ItemId, NodeTypeIds.Connection, "Server");
                MainWindow.Call(navigation, "RefreshData", true, true);
                TreeList tree = desktop.NavigationTreeList;

                Select(tree, server.ItemId);
                Drag(tree, CloudAdminCommon.Helper.TreeListHelper.GetNodeById(tree.Nodes, target.ItemId));
                Assert.Equal(target.ItemId, DataAccessor.BaseItemGet(server.ItemId).ParentItemId);
                Assert.Empty(DataAccessor.BaseItemGetChilds(source.ItemId));
            });
        }

        [Fact]
        public void RenameCopyCutPasteAndDeleteInTheTree()
        {
            MainWindow.Open("Edit", desktop =>
            {
                object navigation = MainWindow.Field<object>(desktop, "m_NavigationControl");
                BaseItem source = Add(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Source");
                BaseItem target = Add(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Target");
                BaseItem server = Add(source.ItemId, NodeTypeIds.Connection, "Server");
                MainWindow.Call(navigation, "RefreshData", true, true);
                TreeList tree = desktop.NavigationTreeList;

                // rename in place
                Select(tree, server.ItemId);
                MainWindow.Call(navigation, "MenuItemRename_Click", null, EventArgs.Empty);
                tree.ActiveEditor.EditValue = "Server 1";
                MainWindow.Call(tree, "CloseEditor", true);
                Assert.Equal("Server 1", DataAccessor.BaseItemGet(server.ItemId).Text);

                // copy into the target folder
                Select(tree, server.ItemId);
                MainWindow.Call(navigation, "MenuItemCopy_Click", null, EventArgs.Empty);
                Select(tree, target.ItemId);
                MainWindow.Call(navigation, "MenuItemPaste_Click", null, EventArgs.Empty);
                Assert.Equal("Server 1 (1)", Assert.Single(DataAccessor.BaseItemGetChilds(target.ItemId)).Text);

                // cut the original and paste it into the target: moved
                Select(tree, server.ItemId);
                MainWindow.Call(navigation, "MenuItemCut_Click", null, EventArgs.Empty);
                Select(tree, target.ItemId);
                MainWindow.Call(navigation, "MenuItemPaste_Click", null, EventArgs.Empty);
                Assert.Equal(target.ItemId, DataAccessor.BaseItemGet(server.ItemId).ParentItemId);

                // delete the target folder with its children
                Select(tree, target.ItemId);
                AnswerMessages();
                MainWindow.Call(navigation, "MenuItemDelete_Click", null, EventArgs.Empty);
                for (int i = 0; i < 50 && DataAccessor.BaseItemGet(target.ItemId) != null; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
                Assert.Null(DataAccessor.BaseItemGet(target.ItemId));
                Assert.Null(DataAccessor.BaseItemGet(server.ItemId));
            });
        }
    }
}
