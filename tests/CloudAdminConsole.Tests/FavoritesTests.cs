using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>Favourites of the main window: the favorites branch of the tree and the Favorites menu.</summary>
    public class FavoritesTests
    {
        [Fact]
        public void ADroppedItemIsListedInTheFavoritesMenuOpensFromItAndIsRemoved()
        {
            MainWindow.Open("favorites", desktop =>
            {
                BaseItem web = new BaseItem { ItemId = Guid.NewGuid(), ParentItemId = ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeId = NodeTypeIds.Connection, ImageId = ImageIds.Connection, Text = "web01" };
                Assert.True(DataAccessor.BaseItemSet(web));
                desktop.RefreshTreeLists();
                TreeList tree = desktop.NavigationTreeList;

                TreeListNode source = TreeListHelper.GetNodeById(tree.Nodes, web.ItemId);
                tree.FocusedNode = source;
                Drop(tree, source, TreeListHelper.GetNodeById(tree.Nodes, ConnectionManager.ID_FAVORITES_ROOT));
                IBaseItem link = Assert.Single(DataAccessor.SearchFavoritesItem(web.ItemId));
                Assert.Equal("web01", TreeListHelper.GetNodeById(tree.Nodes, link.ItemId).GetValue("Text"));

                BarSubItem menu = MainWindow.Field<BarSubItem>(desktop, "barSubItemFavorites");
                MainWindow.Call(menu, "OnPopup");
                BarItem entry = Assert.Single(menu.ItemLinks.Cast<BarItemLink>()).Item;
                Assert.Equal("web01", entry.Caption);
                AnswerMessageBox(DialogResult.OK);
                entry.PerformClick();
                // the linked connection is connected: without a protocol plug-in here, that ends in its error message
                Assert.Contains(MessagesAccessor.Messages.GetAllMessages(), cp => cp.Header == "web01" && cp.Type == MessageTypes.Error);

                tree.FocusedNode = TreeListHelper.GetNodeById(tree.Nodes, link.ItemId);
                AnswerMessageBox(DialogResult.Yes);
                MainWindow.Field<BarButtonItem>(desktop, "barButtonItemRemove").PerformClick();
                while (MainWindow.Field<object>(MainWindow.Field<object>(desktop, "m_NavigationControl"), "progressWindow") != null)
                    Application.DoEvents();
                Assert.Empty(DataAccessor.SearchFavoritesItem(web.ItemId));
                Assert.NotNull(DataAccessor.BaseItemGet(web.ItemId));
                MainWindow.Call(menu, "OnPopup");
                Assert.Empty(menu.ItemLinks.Cast<BarItemLink>());
            });
        }

        /// <summary>Drags the node onto the target node as the mouse does: DragOver, then DragDrop at the target's middle.</summary>
        private static void Drop(TreeList tree, TreeListNode node, TreeListNode target)
        {
            PropertyInfo viewNode = typeof(TreeListNode).GetProperty("ViewNode", BindingFlags.Instance | BindingFlags.NonPublic);
            TreeNode targetView = (TreeNode)viewNode.GetValue(target);
            Rectangle bounds = targetView.Bounds;
            Point point = targetView.TreeView.PointToScreen(new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
            DragEventArgs args = new DragEventArgs(new DataObject(typeof(TreeListNode).FullName, node), 0, point.X, point.Y, DragDropEffects.All, DragDropEffects.None);
            MainWindow.Call(tree, "View_DragOver", targetView.TreeView, args);
            MainWindow.Call(tree, "View_DragDrop", targetView.TreeView, args);
        }

        /// <summary>Clicks the answer in the next message box.</summary>
        private static void AnswerMessageBox(DialogResult answer)
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(cp => cp.GetType().Name == "MessageBoxForm" && cp.Visible);
                if (box == null)
                    return;
                timer.Dispose();
                box.DialogResult = answer;
            };
            timer.Start();
        }
    }
}
