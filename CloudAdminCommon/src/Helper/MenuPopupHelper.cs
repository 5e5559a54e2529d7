using System;
using System.Collections.Generic;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using DevExpress.XtraBars;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Fills the main menu's item menus (connections, applications, layouts, views, favorites)
    /// when they open: one sub menu per folder, one entry per item. Clicking an entry does what a
    /// double click on the item in the tree does.
    /// </summary>
    public static class MenuPopupHelper
    {
        /// <summary>Fills the menu with the items below root; folders of folderTypeId become sub menus.</summary>
        public static void BuildSubMenu(BarSubItem menu, IBaseItem root, Guid folderTypeId)
        {
            menu.ItemLinks.Clear();
            if (root == null)
                return;
            foreach (IBaseItem item in DataAccessor.BaseItemGetChilds(root.ItemId))
            {
                if (item.NodeTypeId == folderTypeId)
                {
                    BarSubItem subMenu = CreateSubMenu(menu, item);
                    BuildSubMenu(subMenu, item, folderTypeId);
                }
                else if (item.NodeTypeId != NodeTypeIds.Session)
                {
                    menu.AddItem(CreateItem(menu, item, item));
                }
            }
        }

        /// <summary>Fills the menu with the favorites below root; an entry opens the item its link points at.</summary>
        public static void BuildFavoritesMenu(BarSubItem menu, IBaseItem root)
        {
            menu.ItemLinks.Clear();
            if (root == null)
                return;
            foreach (IBaseItem item in DataAccessor.BaseItemGetChilds(root.ItemId))
            {
                if (item.NodeTypeId == NodeTypeIds.FolderFavorites)
                {
                    BarSubItem subMenu = CreateSubMenu(menu, item);
                    BuildFavoritesMenu(subMenu, item);
                }
                else if (item.NodeTypeId == NodeTypeIds.FavoritesLink)
                {
                    Guid linkedId;
                    IBaseItem linked = Guid.TryParse(item.ExternalId, out linkedId) ? DataAccessor.BaseItemGet(linkedId) : null;
                    if (linked != null)
                        menu.AddItem(CreateItem(menu, linked, linked));
                }
            }
        }

        private static BarSubItem CreateSubMenu(BarSubItem parent, IBaseItem folder)
        {
            BarSubItem subMenu = new BarSubItem { Caption = folder.Text, Manager = parent.Manager };
            subMenu.ImageOptions.SvgImage = ImagesAccessor.GetSvgImage(folder.ImageId);
            parent.AddItem(subMenu);
            return subMenu;
        }

        private static BarButtonItem CreateItem(BarSubItem parent, IBaseItem shown, IBaseItem target)
        {
            BarButtonItem button = new BarButtonItem { Caption = shown.Text, Manager = parent.Manager, Tag = target };
            button.ImageOptions.SvgImage = ImagesAccessor.GetSvgImage(shown.ImageId);
            button.ItemClick += (s, e) => PlugInAccessor.ExecuteDoubleClickOnNode(target.ItemId, target.NodeTypeId);
            return button;
        }
    }
}
