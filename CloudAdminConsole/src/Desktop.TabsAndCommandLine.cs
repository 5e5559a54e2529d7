/*
 * Handles the main window's document tabs and dock panels, and runs actions given on the command
 * line. Tabbed-view and dock-manager events paint tab headers in the panel's own colour and pass
 * selection, closing and context-menu requests to the control each document hosts. Selection also
 * updates m_LastSelectedTreeView, which SetEditMenuState reads. The menu popups rebuild their
 * submenus from the data tree each time they open, and two timers refresh tree contents and item
 * states. The static StartActionCommand overloads map a command prefix to a connect, layout, open,
 * filter or refresh action. Also here are exit and restart, the check for which process owns the
 * foreground window, and cycling through tabs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.ToolbarForm;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Microsoft.Win32;
using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminDataAccess;
using CloudAdminUI.DockControls;
using CloudAdminUI.Dialogs;
using prileno.vSIT2;

namespace CloudAdminConsole
{
    public partial class Desktop : ToolbarForm, IConnectionPanel, IDesktop
    {
        /// <summary>
        /// TabbedView1 CustomDrawTabHeader.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">TabHeaderCustomDrawEventArgs e.</param>
        private void TabbedView1_CustomDrawTabHeader(object sender, TabHeaderCustomDrawEventArgs e)
        {
            // When coloured tabs are off, nothing is painted here and the view draws the header
            // itself because Handled stays false.
            if (!ShowColoredTab)
            {
                return;
            }

            try
            {
                // Only pages that wrap a document are painted. For any other page the handler
                // falls through and leaves default drawing in place.
                IDocumentInfo documentInfo = e.TabHeaderInfo.Page as IDocumentInfo;

                if (documentInfo != null)
                {
                    // Each early return below leaves the header to default drawing. That happens
                    // when the document has no dock panel, the panel is not a CustomDockPanel, or
                    // the panel has no custom back colour.
                    DockPanel dockPanel = DockHelper.GetDockPanelOfDocument(documentInfo.BaseDocument);

                    if (dockPanel == null)
                    {
                        return;
                    }

                    CustomDockPanel customDockPanel = dockPanel as CustomDockPanel;

                    if (customDockPanel == null)
                    {
                        return;
                    }

                    if (!customDockPanel.UseCustomBackColor)
                    {
                        return;
                    }

                    Color backColor = customDockPanel.CustomBackColor;

                    // Compares the panel that owns the active document with the panel being
                    // painted, to tell whether this header is the selected tab.
                    DockPanel activeDockPanel = DockHelper.GetDockPanelOfDocument(tabbedView1.ActiveDocument);
                    Color tabColor = Color.Gainsboro;

                    if (activeDockPanel != null && activeDockPanel.Equals(dockPanel))
                    {
                        tabColor = Color.White;
                    }

                    Color gradientColor = tabColor;

                    if (AdjustGradientColor)
                    {
                        // Light back colours (brightness above 0.5) get a darker gradient start by
                        // factor 0.7, and dark ones a lighter start by 1.3. For example,
                        // brightness 0.8 gives 0.7, so the top of the tab is darker than its base
                        // colour.
                        float brightnessFactor = backColor.GetBrightness() > 0.5f ? 0.7f : 1.3f;
                        gradientColor = GradientColorHelper.AdjustBrightness(backColor, brightnessFactor);
                    }
                    else
                    {
                        // If the gradient is not derived from the back colour, the GradientColor
                        // setting is read as an HTML colour string.
                        gradientColor = ColorTranslator.FromHtml(GradientColor);
                    }

                    // The area is one pixel narrower on each side than the header bounds, so the
                    // header's left and right edges from the default drawing stay visible.
                    Rectangle drawArea = new Rectangle(e.Bounds.X + 1, e.Bounds.Y, e.Bounds.Width - 2, e.Bounds.Height);
                    // An angle of 90 degrees runs the gradient downward: gradientColor at the top
                    // of the tab blends into the panel's back colour at the bottom.
                    System.Drawing.Drawing2D.LinearGradientBrush customTabColor = new System.Drawing.Drawing2D.LinearGradientBrush(drawArea, gradientColor, backColor, 90.0F);

                    // Picks the text colour from the weighted luminance of the back colour. For
                    // example, RGB(200,200,200) gives 200, which is above 149, so the text is
                    // black. RGB(0,0,128) gives about 14.6, so the text is white.
                    e.TabHeaderInfo.PaintAppearance.ForeColor = (backColor.R * 0.299m + backColor.G * 0.587m + backColor.B * 0.114m) > 149 ? Color.Black : Color.White;

                    // Draw text, header bottom and document bottom with default rendering
                    e.DefaultDraw();

                    // Draw tab with custom gradient
                    e.Cache.FillRectangle(customTabColor, drawArea);

                    // Draw text, header bottom and document bottom with default rendering                
                    e.DefaultDrawText();
                    // The image and buttons are also drawn after the fill, so the gradient does
                    // not cover them.
                    e.DefaultDrawImage();
                    e.DefaultDrawButtons();
                    // Setting Handled stops the view from painting the header again over this
                    // custom result.
                    e.Handled = true;
                }
            }
            catch (Exception exc)
            {
                // Painting errors are logged instead of thrown, so one bad header does not break
                // drawing of the whole tab strip.
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, "Event Error - CustomDrawTabHeader", exc);
            }
        }

        /// <summary>
        /// Bar sub item layouts Popup.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">EventArgs e.</param>
        private void BarSubItemLayouts_Popup(object sender, EventArgs e)
        {
            // The Layouts submenu is rebuilt from the layouts folder each time it opens, so it
            // shows the current data without a separate refresh.
            MenuPopupHelper.BuildSubMenu(barSubItemLayouts, DataAccessor.GetRootItem(BaseIds.NodeTypeIds.FolderLayouts, RootNodeType.LayoutsRoot), BaseIds.NodeTypeIds.FolderLayouts);
        }

        /// <summary>
        /// Bar sub item views Popup.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">EventArgs e.</param>
        private void BarSubItemViews_Popup(object sender, EventArgs e)
        {
            // Views come from the views folder but, like layouts, are looked up under the layouts
            // root.
            MenuPopupHelper.BuildSubMenu(barSubItemViews, DataAccessor.GetRootItem(BaseIds.NodeTypeIds.FolderViews, RootNodeType.LayoutsRoot), BaseIds.NodeTypeIds.FolderViews);
        }

        /// <summary>
        /// Bar sub item favorites Popup.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">EventArgs e.</param>
        private void BarSubItemFavorites_Popup(object sender, EventArgs e)
        {
            // Favorites use a dedicated builder instead of the generic folder submenu.
            MenuPopupHelper.BuildFavoritesMenu(barSubItemFavorites, DataAccessor.GetRootItem(BaseIds.NodeTypeIds.FolderFavorites, RootNodeType.MainRoot));
        }

        /// <summary>
        /// Bar sub item connections Popup.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">EventArgs e.</param>
        private void BarSubItemConnections_Popup(object sender, EventArgs e)
        {
            // Built from the connections folder under the main root each time the menu opens.
            MenuPopupHelper.BuildSubMenu(barSubItemConnections, DataAccessor.GetRootItem(BaseIds.NodeTypeIds.FolderConnections, RootNodeType.MainRoot), BaseIds.NodeTypeIds.FolderConnections);
        }

        /// <summary>
        /// Bar sub item external apps Popup.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">EventArgs e.</param>
        private void BarSubItemExtApps_Popup(object sender, EventArgs e)
        {
            // Built from the applications folder under the main root each time the menu opens.
            MenuPopupHelper.BuildSubMenu(barSubItemExtApps, DataAccessor.GetRootItem(BaseIds.NodeTypeIds.FolderApplications, RootNodeType.MainRoot), BaseIds.NodeTypeIds.FolderApplications);
        }

        /// <summary>
        /// TabbedView1 DocumentDeselected.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">DocumentEventArgs e.</param>
        private void TabbedView1_DocumentDeselected(object sender, DocumentEventArgs e)
        {
            try
            {
                // Only the first control inside the document is checked. A connection document is
                // told it lost focus before the tree-view tracking is reset.
                Control control = DockHelper.GetFirstControlOfDocument(e.Document);

                if (control != null)
                {
                    IConnectionDocument connectionDocument = control as IConnectionDocument;

                    if (connectionDocument != null)
                    {
                        connectionDocument.DocumentDeselected();
                    }
                }

                // Losing a tree-view tab clears m_LastSelectedTreeView, so the edit menu no longer
                // acts on that tree.
                if (control != null && control is IXtraTreeBaseControl)
                {
                    m_LastSelectedTreeView = null;
                    SetEditMenuState();
                }
            }
            catch (Exception exc)
            {
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, "Event Error - DocumentDeselected", exc);
            }
        }

        /// <summary>
        /// TabbedView1 DocumentSelected.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">DocumentEventArgs e.</param>
        private void TabbedView1_DocumentSelected(object sender, DocumentEventArgs e)
        {
            try
            {
                // The window title shows the tab caption only when the setting allows it.
                // Otherwise the title is given an empty string.
                if (ConfigDataAccessor.ApplicationSettings.ShowActiveTabInWindowTitle)
                {
                    SetAppTitle(e.Document.Caption);
                }
                else
                {
                    SetAppTitle(string.Empty);
                }

                Control control = DockHelper.GetFirstControlOfDocument(e.Document);

                if (control != null)
                {
                    IConnectionDocument connectionDocument = control as IConnectionDocument;

                    if (connectionDocument != null)
                    {
                        // When clicking a tab should select the matching tree node, the
                        // connection's item id becomes the focused node.
                        if (ConfigDataAccessor.ConnectionSettings.ClickOnTabSelectItemInTreeView && !m_IgnoreClickOnTabSelectTreeView)
                        {
                            if (connectionDocument.ConnectionParameter != null && connectionDocument.ConnectionParameter.BaseItem != null)
                            {
                                // The flag is raised only while FocusedNodeId is set. If that
                                // assignment leads back into DocumentSelected, the nested call
                                // skips this block instead of moving focus again.
                                m_IgnoreClickOnTabSelectTreeView = true;
                                FocusedNodeId = connectionDocument.ConnectionParameter.BaseItem.ItemId; 
                                m_IgnoreClickOnTabSelectTreeView = false;
                            }
                        }

                        // The connection document is notified on every selection, whether or not
                        // the tree was synced.
                        connectionDocument.DocumentSelected();
                    }
                }

                if (control != null)
                {
                    // m_LastSelectedTreeView ends up holding the new tab's tree control, or null
                    // if the tab hosts no control or no tree. SetEditMenuState then enables the
                    // edit menu to match.
                    IXtraTreeBaseControl treeViewControl = control as IXtraTreeBaseControl;

                    if (treeViewControl != null)
                    {
                        m_LastSelectedTreeView = treeViewControl;
                    }
                    else
                    {
                        m_LastSelectedTreeView = null;
                    }
                }
                else
                {
                    m_LastSelectedTreeView = null;
                }

                SetEditMenuState();
            }
            catch (Exception exc)
            {
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, "Event Error - DocumentSelected", exc);
            }
        }

        /// <summary>
        /// DockManager1 ClosingPanel.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">DockPanelCancelEventArgs e.</param>
        private void DockManager1_ClosingPanel(object sender, DockPanelCancelEventArgs e)
        {
            // When the user closes the window, panels are not notified here and the method returns
            // at once.
            if (GetCloseReason() == CloseReason.UserClosing)
            {
                return;
            }

            try
            {
                // Looks for a control that can react to closing at three depths: the panel's
                // active control, that control's first child, and the panel's first child's first
                // child. Only the first match is notified, because each hit returns.
                if (e.Panel.ActiveControl != null)
                {
                    IDockControlClose dockControlClose = e.Panel.ActiveControl as IDockControlClose;

                    if (dockControlClose != null)
                    {
                        dockControlClose.DockControlClosing();
                        return;
                    }
                }

                if (e.Panel.ActiveControl != null && e.Panel.ActiveControl.Controls.Count > 0)
                {
                    IDockControlClose dockControlClose = e.Panel.ActiveControl.Controls[0] as IDockControlClose;

                    if (dockControlClose != null)
                    {
                        dockControlClose.DockControlClosing();
                        return;
                    }
                }

                // Every level is checked for a non-zero count before indexing, so panels with no
                // children simply skip the notification.
                if (e.Panel.Controls != null && e.Panel.Controls.Count > 0 && e.Panel.Controls[0].Controls != null && e.Panel.Controls[0].Controls.Count > 0)
                {
                    IDockControlClose dockControlClose = e.Panel.Controls[0].Controls[0] as IDockControlClose;

                    if (dockControlClose != null)
                    {
                        dockControlClose.DockControlClosing();
                    }
                }
            }
            catch (Exception exc)
            {
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, "Event Error - ClosingPanel", exc);
            }
        }

        /// <summary>
        /// TabbedView1 DocumentClosing.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">DocumentCancelEventArgs e.</param>
        private void TabbedView1_DocumentClosing(object sender, DocumentCancelEventArgs e)
        {
            try
            {
                // Only the document's first control is told the tab is closing. The close is never
                // cancelled here, because e.Cancel is not set.
                Control control = DockHelper.GetFirstControlOfDocument(e.Document);

                if (control != null)
                {
                    IDockControlClose dockControlClose = control as IDockControlClose;

                    if (dockControlClose != null)
                    {
                        dockControlClose.DockControlClosing();
                    }
                }
            }
            catch (Exception exc)
            {
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, "Event Error - DocumentClosing", exc);
            }
        }

        /// <summary>
        /// TabbedView1 PopupMenuShowing.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">PopupMenuShowingEventArgs e.</param>
        private void TabbedView1_PopupMenuShowing(object sender, DevExpress.XtraBars.Docking2010.Views.PopupMenuShowingEventArgs e)
        {
            // A control that supplies its own menu replaces the tab's default context menu
            // entirely.
            Control control = DockHelper.GetFirstControlOfDocument(e.GetDocument());

            if (control != null)
            {
                IDockControlContextMenu contextMenu = control as IDockControlContextMenu;

                if (contextMenu != null)
                {
                    // The default items are cleared before the null check, so a control that
                    // returns no items shows an empty menu.
                    e.Menu.Items.Clear();

                    if (contextMenu.ContextMenuItems == null)
                    {
                        return;
                    }

                    foreach (DXMenuItem item in contextMenu.ContextMenuItems)
                    {
                        e.Menu.Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// DockManager1 PopupMenuShowing.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">PopupMenuShowingEventArgs e.</param>
        private void DockManager1_PopupMenuShowing(object sender, DevExpress.XtraBars.Docking.PopupMenuShowingEventArgs e)
        {
            DockPanel dockPanel = e.Control as DockPanel;

            if (dockPanel != null)
            {
                // Unlike the tab handler, this one asks the panel's active control rather than the
                // first control inside it.
                IDockControlContextMenu contextMenu = dockPanel.ActiveControl as IDockControlContextMenu;

                if (contextMenu != null)
                {
                    e.Menu.Items.Clear();

                    // As in the tab menu handler, a control that offers no items leaves the menu
                    // empty.
                    if (contextMenu.ContextMenuItems == null)
                    {
                        return;
                    }

                    foreach (DXMenuItem item in contextMenu.ContextMenuItems)
                    {
                        e.Menu.Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// After a connection's sessions change, refreshes that connection's node children in the
        /// navigation tree, then the children of each favorite that SearchFavoritesItem returns for
        /// it. This keeps both places showing the same session list.
        /// </summary>
        private void SessionListChanged(Guid connId)
        {
            try
            {
                m_NavigationControl.TreeListBuilder.RefreshNodeChilds(m_NavigationControl.TreeList.Nodes, DataAccessor.BaseItemGet(connId));

                List<IBaseItem> favorites = DataAccessor.SearchFavoritesItem(connId);

                // A null favorites result just means there are no favorite nodes to refresh.
                if (favorites != null)
                {
                    foreach (IBaseItem favorite in favorites)
                    {
                        m_NavigationControl.TreeListBuilder.RefreshNodeChilds(m_NavigationControl.TreeList.Nodes, favorite);
                    }
                }
            }
            catch (Exception exc)
            {
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, "Error on session list changed", exc);
            }
        }

        /// <summary>
        /// The timer is stopped while the refresh runs and started again afterwards. Ticks
        /// therefore cannot overlap, and the next interval counts from the end of the refresh.
        /// </summary>
        private void M_RefreshTimer_Tick(object sender, EventArgs e)
        {
            m_RefreshTimer.Stop();
            RefreshTreeLists(false);
            m_RefreshTimer.Start();
        }

        /// <summary>
        /// Stopped and restarted around the work, like the tree refresh timer.
        /// </summary>
        private void M_RefreshLockStatusTimer_Tick(object sender, EventArgs e)
        {
            m_RefreshLockStatusTimer.Stop();

            // Item states are not refreshed while a modal dialog is open or before the navigation
            // control exists. The timer is restarted either way.
            if (!AnyModalOpen() && m_NavigationControl != null)
            {
                m_NavigationControl.RefreshItemStates();
            }

            m_RefreshLockStatusTimer.Start();
        }

        /// <summary>
        /// When the Windows session ends (logoff or shutdown), the app runs its normal exit path.
        /// That path can still keep the app open if closing the environment returns false.
        /// </summary>
        private void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {
            ExitApp();
        }

        /// <summary>
        /// Used by the -find: command. It does nothing until the navigation control has been
        /// created.
        /// </summary>
        public void SetNavigationFilter(string filter)
        {
            if (m_NavigationControl != null)
            {
                m_NavigationControl.SetFilter(filter);
            }
        }

        /// <summary>
        /// Parses raw arguments into CmdLineArguments before dispatching. A given RDP file name
        /// replaces any other action command.
        /// </summary>
        public static void StartActionCommand(string[] commandLineArgs)
        {
            CmdLineArguments arguments = new CmdLineArguments();
            arguments.ReadArguments(commandLineArgs);

            if (!string.IsNullOrEmpty(arguments.OpenRdpFile))
            {
                //for the case only the filename was given
                arguments.ActionCommand = "-openrdp:" + arguments.OpenRdpFile;
            }

            // Dispatches to the overload that works on the parsed arguments.
            StartActionCommand(arguments);
        }

        /// <summary>
        /// Chooses one action by the prefix of ActionCommand, testing the branches in order. All
        /// prefixes except -find: are matched on the lower-cased command, so the name or path after
        /// them is lower-cased too. Both the GUID lookups and the name comparisons allow for this.
        /// Unknown prefixes do nothing.
        /// </summary>
        public static void StartActionCommand(CmdLineArguments args)
        {
            if (args.ActionCommand.ToLower().StartsWith("-openrdp:"))
            {
                // Removes the prefix and reads the rest as a native .rdp file through the plug-in
                // layer. If no parameters come back, nothing connects and the error message is not
                // shown.
                string filename = args.ActionCommand.ToLower().Replace("-openrdp:", string.Empty);
                string errorMessage = string.Empty;

                ConnectionParameter connectionParameter = PlugInAccessor.ReadConnectionParamsFromNativeFile(filename, "rdp", ref errorMessage);

                if (connectionParameter != null)
                {
                    ConnectionManagerAccessor.ConnectionManager.Connect(connectionParameter);                    
                }
            }
            else if (args.ActionCommand.ToLower().StartsWith("-loadlayout:"))
            {
                // The layout is first tried as a GUID. If that fails, it is matched by name
                // against every item.
                string layoutName = args.ActionCommand.ToLower().Substring("-loadlayout:".Length);
                try
                {
                    Guid id;

                    // Any exception from the GUID lookup or layout load is swallowed, and the name
                    // search then runs as a fallback.
                    if (Guid.TryParse(layoutName, out id))
                    {
                        LayoutViewManager.LoadLayout(DataAccessor.BaseItemGet(id));
                        return;
                    }
                }
                catch (Exception)
                { 
                }

                List<IBaseItem> items = DataAccessor.BaseItemGetAll();
                bool found = false;

                foreach (IBaseItem item in items)
                {
                    // Only items of type Layout whose text matches ignoring case are loaded. The
                    // first match wins, so duplicate names load the earliest one in BaseItemGetAll
                    // order.
                    if (string.Equals(item.Text, layoutName, StringComparison.OrdinalIgnoreCase) && item.NodeTypeId == BaseIds.NodeTypeIds.Layout)
                    {
                        found = true;
                        LayoutViewManager.LoadLayout(item);
                        break;
                    }
                }

                if (!found)
                {
                    // When no layout matches, an information message naming the lower-cased layout
                    // text is posted to the main window.
                    MessagesAccessor.Messages.AddMessage(DesktopAccessor.DesktopInterface.MainWindow, MessageTypes.Information, "Contoso Console 2025 (ARM64)", string.Format(Properties.Resources.SilentConnectionStartNotFound, layoutName));
                }
            }
            else if (args.ActionCommand.ToLower().StartsWith("-quickconnect"))
            {
                // One parameter object built from the default connection is reused for every
                // destination. Each pass overwrites the destination, caption and placement before
                // connecting.
                ConnectionParameter connectionParameter = new ConnectionParameter(GlobalIds.ID_DEFAULT_CONNECTION);

                // Destinations are separated by semicolons. For example, "hostA;hostB" starts two
                // connections, one for hostA and one for hostB.
                foreach(string destination in args.QCDestination.Split(new char[] { ';' }))
                {
                    connectionParameter.ConnectionProperties.Destination = destination;
                    connectionParameter.BaseItem.Text = destination;

                    // Placement comes from the display settings. With AutoSize on and ShowInTab
                    // off it is New, with both off it is Window, and with ShowInTab on it is Tab
                    // whatever AutoSize is.
                    if (connectionParameter.DisplayProperties.AutoSize && !connectionParameter.DisplayProperties.ShowInTab)
                    {
                        connectionParameter.ConnPlace = CloudAdminAPI.DataObjects.ConnectionPlace.New;
                    }
                    else if (!connectionParameter.DisplayProperties.AutoSize && !connectionParameter.DisplayProperties.ShowInTab)
                    {
                        connectionParameter.ConnPlace = CloudAdminAPI.DataObjects.ConnectionPlace.Window;
                    }
                    else if (connectionParameter.DisplayProperties.ShowInTab)
                    {
                        connectionParameter.ConnPlace = CloudAdminAPI.DataObjects.ConnectionPlace.Tab;
                    }

                    if (!string.IsNullOrEmpty(args.QCPort))
                    {
                        try
                        {
                            // A port that does not convert to an integer is ignored, and the port
                            // from the default connection stays.
                            connectionParameter.Port = Convert.ToInt32(args.QCPort);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    if (!string.IsNullOrEmpty(args.QCProtocol))
                    {
                        try
                        {
                            // The protocol must name a ConnectionProtocols member exactly, since
                            // Enum.Parse here is case-sensitive. A name that does not parse is
                            // ignored.
                            connectionParameter.Protocol = (CloudAdminAPI.DataObjects.ConnectionProtocols)Enum.Parse(typeof(CloudAdminAPI.DataObjects.ConnectionProtocols), args.QCProtocol);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    if (!string.IsNullOrEmpty(args.QCUsername))
                    {
                        // Credentials are attached only when a username is given. They form a
                        // private item captioned with the destination, and a password is stored
                        // only if one was supplied.
                        connectionParameter.CredentialsParameter = new CredentialsParameter();
                        connectionParameter.CredentialsParameter.BaseItem = new CloudAdminAPI.DataObjects.BaseItem();
                        connectionParameter.CredentialsParameter.BaseItem.Private = true;
                        connectionParameter.CredentialsParameter.BaseItem.Text = connectionParameter.ConnectionProperties.Destination;
                        connectionParameter.CredentialsParameter.CredentialsProperties = new CredentialsProperties();
                        connectionParameter.CredentialsParameter.CredentialsProperties.Username = args.QCUsername;

                        if (!string.IsNullOrEmpty(args.QCPassword))
                        {
                            // The clear-text password is passed through
                            // vSecureIT2.SetClearTextPassword, and its result is what gets stored.
                            connectionParameter.CredentialsParameter.CredentialsProperties.Password = vSecureIT2.SetClearTextPassword(args.QCPassword);
                        }
                    }

                    // Marks the connection as a quick connect before handing it to the connection
                    // manager.
                    connectionParameter.QuickConnect = true;
                    ConnectionManagerAccessor.ConnectionManager.Connect(connectionParameter);                    
                }
            }
            else if (args.ActionCommand.ToLower().StartsWith("-connect:"))
            {
                // Like -loadlayout:, the value is tried as an item GUID first and then as a
                // connection name.
                string connectionName = args.ActionCommand.ToLower().Substring("-connect:".Length);
                try
                {
                    Guid id;

                    if (Guid.TryParse(connectionName, out id))
                    {
                        ConnectionManagerAccessor.ConnectionManager.Connect(id);
                        return;
                    }
                }
                catch (Exception)
                { 
                }

                List<IBaseItem> items = DataAccessor.BaseItemGetAll();
                bool found = false;

                foreach (IBaseItem item in items)
                {
                    // Only items of type Connection match, ignoring case. The first match is
                    // connected and the search stops.
                    if (string.Equals(item.Text, connectionName, StringComparison.OrdinalIgnoreCase) && item.NodeTypeId == BaseIds.NodeTypeIds.Connection)
                    {
                        found = true;
                        ConnectionManagerAccessor.ConnectionManager.Connect(item.ItemId);
                        break;
                    }
                }

                if (!found)
                {
                    MessagesAccessor.Messages.AddMessage(DesktopAccessor.DesktopInterface.MainWindow, MessageTypes.Information, "Contoso Console 2025 (ARM64)", string.Format(Properties.Resources.SilentConnectionStartNotFound, connectionName));
                }
            }
            else if (args.ActionCommand.ToLower().StartsWith("-open:"))
            {
                // No GUID form here. Any item type whose text matches ignoring case gets its
                // properties dialog opened, and only the first match is used.
                string connectionName = args.ActionCommand.ToLower().Substring("-open:".Length);
                List<IBaseItem> items = DataAccessor.BaseItemGetAll();
                bool found = false;

                foreach (IBaseItem item in items)
                {
                    if (string.Equals(item.Text, connectionName, StringComparison.OrdinalIgnoreCase))
                    {
                        found = true;
                        DesktopAccessor.DesktopInterface.OpenPropertiesDialog(item);
                        break;
                    }
                }

                if (!found)
                {
                    MessagesAccessor.Messages.AddMessage(DesktopAccessor.DesktopInterface.MainWindow, MessageTypes.Information, "Contoso Console 2025 (ARM64)", string.Format(Properties.Resources.SilentOpenItemNotFound, connectionName));
                }
            }
            else if (args.ActionCommand.StartsWith("-find:"))
            {
                // This prefix is matched without lower-casing, so "-FIND:" is not recognised. The
                // filter text keeps its original case.
                string find = args.ActionCommand.Substring("-find:".Length);
                DesktopAccessor.DesktopInterface.SetNavigationFilter(find);
            }
            else if (args.ActionCommand.ToLower().StartsWith("-refresh"))
            {
                // Passing true here, whereas the refresh timer passes false.
                DesktopAccessor.DesktopInterface.RefreshTreeLists(true);
            }
        }

        /// <summary>
        /// Exits only if closing the current environment succeeds. Otherwise the app keeps running,
        /// and any exception is swallowed.
        /// </summary>
        public void ExitApp()
        {
            try
            {
                if (CloseCurrentEnvironment())
                {
                    Application.Exit();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// PreCloseApp runs before Application.Restart, so its registry write and one-second pause
        /// happen before the new instance starts.
        /// </summary>
        public void RestartApp()
        {
            try
            {
                if (CloseCurrentEnvironment())
                {
                    PreCloseApp();
                    Application.Restart();
                }
            }
            catch (Exception)
            {
            }
        }

        public void PreCloseApp()
        {
            // With the run-once profile option, sets RunOnlyOnce to true under the main key in
            // HKEY_CURRENT_USER, creating the key if it is missing. Registry errors are ignored.
            if (ProfileAccessor.Profile.AllowOnlyOnce)
            {
                try
                {
                    RegistryKey registryKey = null;
                    registryKey = Registry.CurrentUser.OpenSubKey(ConfigDataAccessor.MainRegistryKey, true);
                    if (registryKey == null)
                    {
                        registryKey = Registry.CurrentUser.CreateSubKey(ConfigDataAccessor.MainRegistryKey, true);
                    }

                    if (registryKey != null)
                    {
                        registryKey.SetValue("RunOnlyOnce", true);
                    }
                }
                catch (Exception)
                {
                }
            }

            // The one-second pause runs whether or not the profile flag is set.
            Thread.Sleep(1000);
        }

        /// <summary>
        /// Maps the foreground window's handle to the id of the process that owns it, then to a
        /// Process object. Process.GetProcessById throws if no process has that id.
        /// </summary>
        private Process GetActiveProcess()
        {
            // Get the handle of the active window.
            IntPtr hWndActiveWindow = GetForegroundWindow();

            // Get the process ID
            int processId;
            GetWindowThreadProcessId(hWndActiveWindow, out processId);

            // Get the Process object
            return Process.GetProcessById(processId);
        }

        /// <summary>
        /// Returns true when the foreground window belongs to this process, or to a process behind
        /// a connection or external application shown in any dock panel. Otherwise it returns
        /// false.
        /// </summary>
        private bool IsVrdOrSubWindowActive()
        {
            Process activeProcess;

            try
            {
                Process currentProcess = Process.GetCurrentProcess();
                activeProcess = GetActiveProcess();

                // The common case: one of the app's own windows is in front, so the panels are not
                // checked.
                if (currentProcess.Id == activeProcess.Id)
                {
                    return true;
                }
            }
            catch (System.Exception error)
            {
                // If the foreground process cannot be read, the error is logged and the answer is
                // false.
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, error.Message, error);
                return false;
            }

            foreach (object dockPanel in dockManager1.Panels)
            {
                Control control = ((DockPanel)dockPanel).ActiveControl;

                if (control != null)
                {
                    // The type is compared exactly, so subclasses of ConnectionControl or
                    // ExternalAppControl are not checked. Connection controls are checked through
                    // the plug-in layer by process id.
                    if (control.GetType() == typeof(ConnectionControl))
                    {
                        if (PlugInAccessor.CheckClientControlForKnwonType((ConnectionControl)control, activeProcess.Id))
                        {
                            return true;
                        }
                    }
                    else if (control.GetType() == typeof(ExternalAppControl))
                    {
                        ExternalAppControl extAppControl = (ExternalAppControl)control;
                        // An external application counts as active when its process id is the
                        // foreground one.
                        if (extAppControl.ExtAppProcess.Id == activeProcess.Id)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Finds the tab next to the active one and wraps at both ends. For example, with three
        /// tabs and the third active, next gives the first. With the first active, previous gives
        /// the third. Returns null if there are no documents or the active document is not in the
        /// list.
        /// </summary>
        private DevExpress.XtraBars.Docking2010.Views.BaseDocument FindNextOrPreviousTab(bool prev)
        {
            BaseDocument currentDoc = tabbedView1.ActiveDocument;
            BaseDocument result = null;

            if (tabbedView1.Documents.Count > 0)
            {
                if(!prev)
                {
                    //look for the next
                    for (int i = 0; i < tabbedView1.Documents.Count; i++)
                    {
                        if (tabbedView1.Documents[i] == currentDoc)
                        {
                            if (i < tabbedView1.Documents.Count - 1)
                            {
                                return tabbedView1.Documents[i + 1];
                            }
                            else
                            {
                                return tabbedView1.Documents[0];
                            }
                        }
                    }
                }
                else
                {
                    //look for the previous
                    for (int i = tabbedView1.Documents.Count - 1; i >= 0; i--)
                    {
                        if (tabbedView1.Documents[i] == currentDoc)
                        {
                            if (i > 0)
                            {
                                return tabbedView1.Documents[i - 1];
                            }
                            else
                            {
                                return tabbedView1.Documents[tabbedView1.Documents.Count - 1];
                            }
                        }
                    }
                }
            }

            return result;
        }

        private DevExpress.XtraBars.Docking2010.Views.BaseDocument FindNextTab()
        {
           // Wrapper that asks for the following tab.
           return FindNextOrPreviousTab(false);
        }

        private DevExpress.XtraBars.Docking2010.Views.BaseDocument FindPreviousTab()
        {
            // Wrapper that asks for the preceding tab.
            return FindNextOrPreviousTab(true);
        }
    }
}
