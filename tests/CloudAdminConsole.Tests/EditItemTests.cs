/*
 * Edits connections through the navigation control's menu handlers and checks every result through
 * DataAccessor. EditProperties registers a handler for the properties dialog and then invokes the
 * Properties menu. The handler focuses one page in the dialog's page tree, lets the caller fill
 * that page's control and presses OK. Because the menus act on the tree's selection, each test
 * selects nodes before every call. One test renames a connection and then sets a description on
 * two connections at once; the other renames, copies, cuts, pastes, drags and deletes items in a
 * folder structure.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using DevExpress.XtraTreeList;
using Xunit;

namespace CloudAdminConsole.Tests
{
    public class EditItemTests
    {
        /// <summary>Opens the properties of the selected items and answers the dialog on one page.</summary>
        private static void EditProperties(object navigation, Guid pageId, Action<Control> fill)
        {
            MainWindow.WhenShown<CloudAdminUI.Dialogs.CustomPropertiesDialog>(dialog =>
            {
                TreeList pageTree = MainWindow.Field<TreeList>(dialog, "treeList1");
                // Picks the page whose node tag is an INodeRoleProperties with the requested id;
                // First throws when the dialog has no such page, which fails the test.
                pageTree.FocusedNode = MainWindow.AllNodes(pageTree.Nodes).First(node => node.Tag is INodeRoleProperties page && page.RolePropertiesId == pageId);
                // The detail panel's first control is the editor of the page focused just above,
                // so the focus must change before this line.
                fill(MainWindow.Field<Panel>(dialog, "panelDetailControl").Controls[0]);
                MainWindow.Field<DevExpress.XtraEditors.SimpleButton>(dialog, "simpleButtonOK").PerformClick();
            });
            // This call opens the dialog, and the handler registered above then answers it.
            MainWindow.Call(navigation, "MenuItemProperties_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void PropertiesOfOneAndOfSeveralConnectionsAreEdited()
        {
            MainWindow.Open("Properties", desktop =>
            {
                object navigation = MainWindow.Field<object>(desktop, "m_NavigationControl");
                BaseItem web = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "web01");
                BaseItem db = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "db01");
                // Refreshes the tree so that it holds nodes for the items just added through the
                // data layer.
                MainWindow.Call(navigation, "RefreshData", true, true);
                TreeList tree = desktop.NavigationTreeList;

                MainWindow.Select(tree, web.ItemId);
                EditProperties(navigation, NodeRolePropertyIds.BaseProperties, page => MainWindow.Field<DevExpress.XtraEditors.TextEdit>(page, "m_Name").Text = "web02");
                Assert.Equal("web02", DataAccessor.BaseItemGet(web.ItemId).Text);

                // multi-edit: the description marked for all selected connections
                MainWindow.Select(tree, web.ItemId);
                // SelectNode adds db to the selection that Select set to web, so two connections
                // are edited at once.
                tree.SelectNode(CloudAdminCommon.Helper.TreeListHelper.GetNodeById(tree.Nodes, db.ItemId));
                EditProperties(navigation, NodeRolePropertyIds.BaseProperties, page =>
                {
                    // Only the marked description is written to every selected connection; the
                    // name field is left alone.
                    MainWindow.Field<DevExpress.XtraEditors.CheckEdit>(page, "m_MultiEditDescription").Checked = true;
                    MainWindow.Field<TextBox>(page, "m_Description").Text = "rack 4";
                });
                Assert.Equal("rack 4", DataAccessor.BaseItemGet(web.ItemId).Description);
                Assert.Equal("rack 4", DataAccessor.BaseItemGet(db.ItemId).Description);
                // The name was not marked for multi-edit, so web keeps its earlier rename.
                Assert.Equal("web02", DataAccessor.BaseItemGet(web.ItemId).Text);
            });
        }

        [Fact]
        public void RenameCopyCutPasteDragAndDeleteInTheTree()
        {
            MainWindow.Open("Edit", desktop =>
            {
                object navigation = MainWindow.Field<object>(desktop, "m_NavigationControl");
                BaseItem source = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Source");
                BaseItem target = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Target");
                BaseItem server = MainWindow.AddItem(source.ItemId, NodeTypeIds.Connection, "Server");
                MainWindow.Call(navigation, "RefreshData", true, true);
                TreeList tree = desktop.NavigationTreeList;

                // rename in place
                MainWindow.Select(tree, server.ItemId);
                MainWindow.Call(navigation, "MenuItemRename_Click", null, EventArgs.Empty);
                // The editor opened by Rename takes the new text, and CloseEditor with true
                // commits it to the item.
                tree.ActiveEditor.EditValue = "Server 1";
                MainWindow.Call(tree, "CloseEditor", true);
                Assert.Equal("Server 1", DataAccessor.BaseItemGet(server.ItemId).Text);

                // copy into the target folder
                MainWindow.Select(tree, server.ItemId);
                MainWindow.Call(navigation, "MenuItemCopy_Click", null, EventArgs.Empty);
                MainWindow.Select(tree, target.ItemId);
                MainWindow.Call(navigation, "MenuItemPaste_Click", null, EventArgs.Empty);
                // A pasted copy gets a numbered suffix, so "Server 1" becomes "Server 1 (1)";
                // Single also proves only one child was pasted.
                Assert.Equal("Server 1 (1)", Assert.Single(DataAccessor.BaseItemGetChilds(target.ItemId)).Text);

                // cut the original and paste it into the target: moved
                MainWindow.Select(tree, server.ItemId);
                MainWindow.Call(navigation, "MenuItemCut_Click", null, EventArgs.Empty);
                MainWindow.Select(tree, target.ItemId);
                MainWindow.Call(navigation, "MenuItemPaste_Click", null, EventArgs.Empty);
                // Cut followed by paste moves the original itself, so its parent becomes the
                // target folder, next to its copy.
                Assert.Equal(target.ItemId, DataAccessor.BaseItemGet(server.ItemId).ParentItemId);

                // drag it back into the source folder
                MainWindow.Drag(tree, MainWindow.Select(tree, server.ItemId), CloudAdminCommon.Helper.TreeListHelper.GetNodeById(tree.Nodes, source.ItemId));
                Assert.Equal(source.ItemId, DataAccessor.BaseItemGet(server.ItemId).ParentItemId);

                // delete the target folder with its children
                MainWindow.Select(tree, target.ItemId);
                // Deleting asks for confirmation, so the answer is queued before the call.
                MainWindow.AnswerMessageBox(DialogResult.Yes);
                MainWindow.Call(navigation, "MenuItemDelete_Click", null, EventArgs.Empty);
                // Deletion may finish after the call returns, so the loop polls up to 50 times at
                // 100 ms, about five seconds, and pumps messages each time.
                for (int i = 0; i < 50 && DataAccessor.BaseItemGet(target.ItemId) != null; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
                Assert.Null(DataAccessor.BaseItemGet(target.ItemId));
                // The copy inside the target folder was deleted with it, leaving only the original
                // connection in the whole environment.
                Assert.Equal(new[] { "Server 1" }, DataAccessor.BaseItemGetAll().Where(item => item.NodeTypeId == NodeTypeIds.Connection).Select(item => item.Text));
            });
        }
    }
}
