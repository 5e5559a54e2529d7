/*
 * Handles the main window's menu and toolbar actions and keeps the recently connected and recently
 * disconnected session menus. Commands from menu buttons go to the current navigation tree, and
 * new-item buttons pass the node type stored in the button's Tag. The recent-session lists are
 * kept newest first and trimmed to a configured maximum. Each change rebuilds the matching
 * submenu, and a click on one of those entries reconnects either by item id or by server
 * parameters. Plug-in administration entries are added both to the Administration submenu and to
 * the administration toolbar.
 */
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminUI.DockControls;
using MenuButton = DevExpress.XtraBars.BarButtonItem;
using CloudAdminCommon.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminConsole.Properties;

namespace CloudAdminConsole
{
    public partial class Desktop : DevExpress.XtraBars.ToolbarForm.ToolbarForm, IConnectionPanel, IDesktop
    {
        /// <summary>
        /// Acts only on plain bar buttons, whose Tag is expected to hold the INodeType to create in
        /// the current navigation tree.
        /// </summary>
        private void MenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (typeof(MenuButton).IsInstanceOfType(e.Item))
            {
                INodeType newNodeType = (INodeType)((MenuButton)e.Item).Tag;
                GetCurrentNavigationTree().NewItemClick(newNodeType);
            }
        }

        /// <summary>
        /// The button's Tag holds the command name, which is passed to the current tree with no
        /// argument; nothing happens when no tree is current.
        /// </summary>
        private void barButtonItemExecuteEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            var list = GetCurrentNavigationTree();
            if (list != null)
            {
                list.ExecuteCommand((string)e.Item.Tag, null);
            }
        }

        private void BarButtonItemIconConverter_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Shows the dialog modally and disposes it when the dialog closes.
            using (var dlg = new CloudAdminUI.Dialogs.IconConverter())
            {
                dlg.ShowDialog(this);
            }
        }

        #region IDesktop Members

        public string GetCurrentNavigationView(CloudAdminAPI.DataObjects.ViewType viewType)
        {
            // Returns an empty string while the navigation control has not been created yet.
            if (m_NavigationControl == null)
            {
                return string.Empty;
            }
            return m_NavigationControl.GetCurrentView(viewType);
        }

        public void SetCurrentNavigationView(CloudAdminAPI.DataObjects.ViewType viewType, string data)
        {
            m_NavigationControl?.SetCurrentView(viewType, data);
        }

        public void CloseQuickConnect()
        {
            dockPanelQuickConnect?.Close();
        }

        public void SetDebugInfo(string info)
        {
            barStaticItemDebugInfo.Caption = info;
        }

        /// <summary>
        /// Keeps a newest-first list for each direction: an existing entry is removed and inserted
        /// again at the front. Example with a maximum of 3: [A,B,C] plus B gives [B,A,C]; adding D
        /// then gives [D,B,A,C], which is trimmed to [D,B,A]. A maximum of 0 leaves the list empty.
        /// </summary>
        public void AddLastConnectedDisconnected(object connDoc, bool connect)
        {
            var connection = (IConnectionDocument)connDoc;
            var items = connect ? m_LastConnectedSessions : m_LastDisconnectedSessions;
            var maxItems = connect ? ConfigDataAccessor.ConnectionSettings.MaxLastConnectedItems : ConfigDataAccessor.ConnectionSettings.MaxLastDisconnectedItems;
            var connParam = ConnectionManagerAccessor.ConnectionManager.GetConnStateParamsFromConnectionDocument(connection);
            if (items.Contains(connParam))
            {
                items.Remove(connParam);
            }
            items.Insert(0, connParam);
            if (items.Count > maxItems)
            {
                items.RemoveRange(maxItems, items.Count - maxItems);
            }
            ShowLastConnectedDisconnectedItems(connect ? barSubItemLastConnected : barSubItemLastDisconnected, items);
        }

        /// <summary>
        /// Rebuilds the whole submenu from the list on every call. Entries with a server name use
        /// it as caption with the generic connection image. Other entries take text and image from
        /// their stored item, and they are skipped in the menu, but kept in the list, when that
        /// item no longer exists.
        /// </summary>
        private void ShowLastConnectedDisconnectedItems(BarSubItem menuItem, List<ConnStateParams> connections)
        {
            menuItem.ItemLinks.Clear();
            foreach (var connection in connections)
            {
                var caption = connection.QcServer;
                var imageId = ImageIds.Connection;
                if (string.IsNullOrEmpty(caption))
                {
                    var itemInfo = DataAccessor.BaseItemGet(connection.ItemId);
                    if (itemInfo == null)
                        continue;
                    caption = itemInfo.Text;
                    imageId = itemInfo.ImageId;
                }
                var itemEntry = new MenuButton(barManager1, caption);
                itemEntry.ImageOptions.SvgImage = ImagesAccessor.GetSvgImage(imageId);
                itemEntry.Tag = connection;
                // Restricts the created entries to runtime so they are not treated as design-time
                // items.
                itemEntry.Visibility = BarItemVisibility.OnlyInRuntime;
                itemEntry.ItemClick += LastConnectedMenuItem_ItemClick;
                menuItem.AddItem(itemEntry);
            }
        }

        private void LastConnectedMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // An empty server name means the entry refers to a stored item, so it connects by id;
            // otherwise it rebuilds quick-connect parameters from the entry.
            var connection = (ConnStateParams)((MenuButton)e.Item).Tag;
            if (string.IsNullOrEmpty(connection.QcServer))
                ConnectionManagerAccessor.ConnectionManager.Connect(connection.ItemId);
            else
                ConnectionManagerAccessor.ConnectionManager.Connect(GetQcConnParams(connection));
        }
        #endregion

        /// <summary>
        /// Caches the reflected non-public property in reasonInfo, so the lookup runs only on the
        /// first call, and reads it from the form that hosts the dock manager.
        /// </summary>
        private CloseReason GetCloseReason()
        {
            // Workaround to determine the close code - is always None in FormClosing event
            if (reasonInfo == null)
            {
                // https://stackoverflow.com/questions/11042023/c-sharp-how-to-distinguish-between-exit-program-requested-by-user-and-by-syst/30703794#30703794
                reasonInfo = typeof(Form).GetProperty("CloseReason", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            }
            if (reasonInfo == null)
            {
                // Use fallback value
                return CloseReason.None;
            }
            else
            {
                // Find root form
                var form = dockManager1.Form.FindForm();
                // Return close reason
                return (CloseReason)reasonInfo.GetValue(form, null);
            }
        }

        private void barButtonItemStatistics_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Builds one line per count for a simple message box.
            var stats = "Items: " + DataAccessor.CountForItems + Environment.NewLine;
            stats += "SecurityGroups: " + DataAccessor.CountForSecurityGroups + Environment.NewLine;
            stats += "ConsoleUser: " + DataAccessor.CountForConsoleUsers + Environment.NewLine;
            XtraMessageBox.Show(this, stats, "Environment-Statistics");
        }

        private void barButtonItemUndo_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataAccessor.UndoLastAction();
        }

        /// <summary>
        /// Plug-in items get ids counting up from 500. Their names drop "&amp;" mnemonic markers.
        /// Only the first item starts a group, which separates the plug-in entries from the
        /// built-in ones. A null result from the plug-ins adds nothing.
        /// </summary>
        private void AddPluginAdministraionMenuItems()
        {
            var menuItems = PlugInAccessor.GetAdditionalAdministrationMenuItems();
            var bFirst = true;
            if (menuItems != null)
            {
                var id = 500;
                foreach (AdministrationMenuItem menuItem in menuItems)
                {
                    var buttonItem = new BarButtonItem(barManager1, menuItem.MenuText);
                    buttonItem.Name = "CustomBarItem" + menuItem.MenuText.Replace("&", "");
                    buttonItem.Id = id;
                    buttonItem.ImageOptions.SvgImage = menuItem.Image;
                    buttonItem.ItemClick += menuItem.ItemClicked;
                    buttonItem.ItemShortcut = menuItem.Shortcut;
                    id++;
                    barSubItemAdministration.ItemLinks.Add(buttonItem).BeginGroup = bFirst;
                    // Each plug-in button is also placed on the administration toolbar, not only
                    // in the submenu.
                    barAdministration.LinksPersistInfo.Add(new LinkPersistInfo(buttonItem, true));
                    bFirst = false;
                }
            }
        }

        private void barButtonItemResetEntraAccount_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Deletes the cached token file only after the user confirms with Yes.
            if (XtraMessageBox.Show(this, Resources.ResetCachedEntraID, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                EntraIdTokenCacheHelper.RemoveTokenCacheFile();
            }
        }

        /// <summary>
        /// Releases the designer-created components before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
