/*
 * Drives the favourites workflow through the real main window inside MainWindow.Open. A connection
 * is created, dragged onto the favourites root, checked in the data layer and the tree, opened
 * from the Favorites menu and removed again. The menu is rebuilt only when its OnPopup handler
 * runs, so every menu check calls it first. Removal runs while the navigation control shows a
 * progress window, so the test pumps messages until that window is gone.
 */
using System.Linq;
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
                BaseItem web = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "web01");
                // The item is added through the data layer, so the tree is refreshed before
                // GetNodeById looks for its node.
                desktop.RefreshTreeLists();
                TreeList tree = desktop.NavigationTreeList;

                TreeListNode source = TreeListHelper.GetNodeById(tree.Nodes, web.ItemId);
                tree.FocusedNode = source;
                // The source node is focused first, as for a user drag. Dropping on the favourites
                // root creates a link item; the original connection is kept, which the check after
                // removal relies on.
                MainWindow.Drag(tree, source, TreeListHelper.GetNodeById(tree.Nodes, ConnectionManager.ID_FAVORITES_ROOT));
                // Exactly one favourite link must point at the connection. Its own ItemId, not
                // web's, finds its node in the tree.
                IBaseItem link = Assert.Single(DataAccessor.SearchFavoritesItem(web.ItemId));
                Assert.Equal("web01", TreeListHelper.GetNodeById(tree.Nodes, link.ItemId).GetValue("Text"));
                // after the favourite has been selected, a folder selected next offers New again
                MainWindow.Select(tree, link.ItemId);
                MainWindow.Select(tree, ConnectionManager.ID_CONNECTIONS_ROOT);
                BarSubItem menuNew = MainWindow.Field<BarSubItem>(desktop, "barButtonItemNew");
                Assert.True(menuNew.Enabled);
                Assert.Contains(menuNew.ItemLinks.Cast<BarItemLink>(), link => link.Item.Caption == NodeTypesAccessor.GetNodeType(NodeTypeIds.Connection).Text);

                BarSubItem menu = MainWindow.Field<BarSubItem>(desktop, "barSubItemFavorites");
                // The menu entries are built in OnPopup, so it is called before the single entry
                // is read.
                MainWindow.Call(menu, "OnPopup");
                BarItem entry = Assert.Single(menu.ItemLinks.Cast<BarItemLink>()).Item;
                Assert.Equal("web01", entry.Caption);
                // The answer is queued before the click so that the modal message box the click
                // raises is closed at once.
                MainWindow.AnswerMessageBox(DialogResult.OK);
                entry.PerformClick();
                // the linked connection is connected: without a protocol plug-in here, that ends in its error message
                Assert.Contains(MessagesAccessor.Messages.GetAllMessages(), message => message.Header == "web01" && message.Type == MessageTypes.Error);

                tree.FocusedNode = TreeListHelper.GetNodeById(tree.Nodes, link.ItemId);
                // Yes confirms the removal prompt that the Remove button shows.
                MainWindow.AnswerMessageBox(DialogResult.Yes);
                MainWindow.Field<BarButtonItem>(desktop, "barButtonItemRemove").PerformClick();
                // Removal finishes once the navigation control's progressWindow field is null
                // again; until then, Windows messages are pumped.
                while (MainWindow.Field<object>(MainWindow.Field<object>(desktop, "m_NavigationControl"), "progressWindow") != null)
                    Application.DoEvents();
                // Only the favourite link is gone; the connection it pointed at still exists.
                Assert.Empty(DataAccessor.SearchFavoritesItem(web.ItemId));
                Assert.NotNull(DataAccessor.BaseItemGet(web.ItemId));
                // Rebuilding the menu from the stored favourites now yields no entries.
                MainWindow.Call(menu, "OnPopup");
                Assert.Empty(menu.ItemLinks.Cast<BarItemLink>());
            });
        }
    }
}
