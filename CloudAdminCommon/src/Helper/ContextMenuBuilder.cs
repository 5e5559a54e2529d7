/*
 * Fills DevExpress menus, either a bar sub item or a DX sub menu item, with credential and
 * application entries read from the item store through DataAccessor. The public methods clear the
 * target menu and pass it on as a plain object. The private builders then check the menu's kind at
 * every AddEntry and AddSubMenu call, so one walk serves both kinds. AddTree recurses through
 * folders, making one sub menu per folder and passing it down as the new target.
 * AddLastUsedCredentials keeps the stored last-used list, which the connect-as menu reads when the
 * caller passes no list of its own.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Builds the "connect as" and "start application" menus of a connection, as bar sub menus
    /// or as context sub menus. Every entry carries the id it stands for in Tag (credentials or
    /// application id; for "none" Guid.Empty, and the fixed ids below for "enter user and
    /// password" and "browse") and calls the given click handler.
    /// </summary>
    public class ContextMenuBuilder
    {
        /// <summary>Tag of the entry that asks for a user name and password.</summary>
        public static readonly Guid CustomCredentialsId = new Guid("99999999-9999-9999-9999-999999999999");
        /// <summary>Tag of the entry that lets the user browse for credentials.</summary>
        public static readonly Guid BrowseCredentialsId = new Guid("99999999-9999-9999-9999-888888888888");

        /// <summary>
        /// Upper bound on the stored last-used list; AddLastUsedCredentials trims anything past it.
        /// </summary>
        private const int MaxLastUsed = 10;

        public static void BuildConnectAsMenu(BarSubItem menu, IBaseItem connection, IBaseItem credentialsRoot, bool showNone, bool showCustom, bool showBrowse,
            bool showLastUsed, bool showPublic, bool showPrivate, EventHandler click, List<Guid> lastUsed, object owner = null)
        {
            // Building only adds items, so without this clear each rebuild of the same menu would
            // append a second copy of every entry.
            menu.ItemLinks.Clear();
            BuildConnectAsMenu(menu, credentialsRoot, showNone, showCustom, showBrowse, showLastUsed, showPublic, showPrivate, click, lastUsed);
        }

        public static void BuildConnectAsMenu(DXSubMenuItem menu, IBaseItem connection, IBaseItem credentialsRoot, bool showNone, bool showCustom, bool showBrowse,
            bool showLastUsed, bool showPublic, bool showPrivate, EventHandler click, List<Guid> lastUsed, object owner = null)
        {
            menu.Items.Clear();
            BuildConnectAsMenu(menu, credentialsRoot, showNone, showCustom, showBrowse, showLastUsed, showPublic, showPrivate, click, lastUsed);
        }

        /// <summary>One entry per application below root, folders as sub menus.</summary>
        public static void BuildConnectExtAppMenu(BarSubItem menu, IBaseItem root, EventHandler click)
        {
            menu.ItemLinks.Clear();
            AddTree(menu, root, NodeTypeIds.FolderApplications, NodeTypeIds.Application, true, true, click);
        }

        public static void BuildConnectExtAppMenu(DXSubMenuItem menu, IBaseItem root, EventHandler click)
        {
            menu.Items.Clear();
            AddTree(menu, root, NodeTypeIds.FolderApplications, NodeTypeIds.Application, true, true, click);
        }

        /// <summary>
        /// The entries none / enter user and password / browse, the last used credentials
        /// (lastUsed, or the stored list when null) and the credentials tree (public and/or
        /// private credentials).
        /// </summary>
        private static void BuildConnectAsMenu(object menu, IBaseItem credentialsRoot, bool showNone, bool showCustom, bool showBrowse,
            bool showLastUsed, bool showPublic, bool showPrivate, EventHandler click, List<Guid> lastUsed)
        {
            // The entry order is fixed: none, user and password, browse, then the last used
            // credentials, then the tree. The first three entries get no image.
            if (showNone)
                AddEntry(menu, "None", Guid.Empty, null, click);
            if (showCustom)
                AddEntry(menu, "User name and password...", CustomCredentialsId, null, click);
            if (showBrowse)
                AddEntry(menu, "Browse...", BrowseCredentialsId, null, click);
            if (showLastUsed)
            {
                // A null lastUsed falls back to the stored list. An id that no longer resolves to
                // an item gives null and is skipped, so deleted credentials drop out of the menu
                // while the list itself stays unchanged.
                foreach (Guid id in lastUsed ?? ConfigDataAccessor.InternalSettings.LastUsedCredsItems)
                {
                    IBaseItem credentials = DataAccessor.BaseItemGet(id);
                    if (credentials != null && IsShown(credentials, showPublic, showPrivate))
                        AddEntry(menu, credentials.Text, credentials.ItemId, ImagesAccessor.GetSvgImage(credentials.ImageId), click);
                }
            }
            // Without a root, the menu holds only the fixed and last-used entries.
            if (credentialsRoot != null)
                AddTree(menu, credentialsRoot, NodeTypeIds.FolderCredentials, NodeTypeIds.Credential, showPublic, showPrivate, click);
        }

        /// <summary>Remembers credentials the user connected with, newest first.</summary>
        public static void AddLastUsedCredentials(Guid credentialsId)
        {
            // Remove followed by Insert at 0 moves a known id to the front instead of adding it
            // twice. With 10 stored ids and a new one, the list reaches 11 and RemoveRange(10, 1)
            // drops the oldest. Reusing the id at position 5 just moves it to the front and leaves
            // 10 ids.
            var settings = ConfigDataAccessor.InternalSettings;
            settings.LastUsedCredsItems.Remove(credentialsId);
            settings.LastUsedCredsItems.Insert(0, credentialsId);
            if (settings.LastUsedCredsItems.Count > MaxLastUsed)
                settings.LastUsedCredsItems.RemoveRange(MaxLastUsed, settings.LastUsedCredsItems.Count - MaxLastUsed);
            // Writes the changed list back through the settings setter.
            ConfigDataAccessor.InternalSettings = settings;
        }

        private static bool IsShown(IBaseItem item, bool showPublic, bool showPrivate)
        {
            // Private items follow showPrivate and all others follow showPublic. The application
            // menu passes true for both, so every application is shown.
            return item.Private ? showPrivate : showPublic;
        }

        /// <summary>
        /// Each call handles one level of children and ignores children of any other node type. A
        /// hidden folder hides its whole subtree, and a folder with no shown children still becomes
        /// an empty sub menu.
        /// </summary>
        private static void AddTree(object menu, IBaseItem folder, Guid folderTypeId, Guid itemTypeId, bool showPublic, bool showPrivate, EventHandler click)
        {
            if (folder == null)
                return;
            foreach (IBaseItem child in DataAccessor.BaseItemGetChilds(folder.ItemId))
            {
                if (!IsShown(child, showPublic, showPrivate))
                    continue;
                // The new sub menu becomes the target of the recursive call, so entries nest under
                // their folder.
                if (child.NodeTypeId == folderTypeId)
                    AddTree(AddSubMenu(menu, child.Text, ImagesAccessor.GetSvgImage(child.ImageId)), child, folderTypeId, itemTypeId, showPublic, showPrivate, click);
                else if (child.NodeTypeId == itemTypeId)
                    AddEntry(menu, child.Text, child.ItemId, ImagesAccessor.GetSvgImage(child.ImageId), click);
            }
        }

        /// <summary>
        /// menu must be a BarSubItem or a DXSubMenuItem; any other object fails the cast. The new
        /// sub menu is of the same kind as its parent, so the recursion in AddTree works with
        /// either kind.
        /// </summary>
        private static object AddSubMenu(object menu, string caption, SvgImage image)
        {
            BarSubItem barMenu = menu as BarSubItem;
            if (barMenu != null)
            {
                // The sub item shares the parent's BarManager, since bar items belong to a
                // manager.
                BarSubItem sub = new BarSubItem { Caption = caption, Manager = barMenu.Manager };
                sub.ImageOptions.SvgImage = image;
                barMenu.AddItem(sub);
                return sub;
            }
            DXSubMenuItem subItem = new DXSubMenuItem(caption);
            subItem.ImageOptions.SvgImage = image;
            ((DXSubMenuItem)menu).Items.Add(subItem);
            return subItem;
        }

        private static void AddEntry(object menu, string caption, Guid id, SvgImage image, EventHandler click)
        {
            BarSubItem barMenu = menu as BarSubItem;
            if (barMenu != null)
            {
                BarButtonItem button = new BarButtonItem { Caption = caption, Manager = barMenu.Manager, Tag = id };
                button.ImageOptions.SvgImage = image;
                // ItemClick has its own delegate type, so the lambda forwards the sender and
                // arguments to the plain EventHandler. The id travels in the button's Tag.
                button.ItemClick += (s, e) => click(s, e);
                barMenu.AddItem(button);
                return;
            }
            // The DX menu item takes the handler directly, and Tag holds the boxed Guid.
            DXMenuItem item = new DXMenuItem(caption, click) { Tag = id };
            item.ImageOptions.SvgImage = image;
            ((DXSubMenuItem)menu).Items.Add(item);
        }
    }
}
