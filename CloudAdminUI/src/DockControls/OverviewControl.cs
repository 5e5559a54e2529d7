/*
 * A dock control that shows one thumbnail per open connection document and offers toolbar and
 * context menu commands that act on all connections at once. RefreshThumbnail captures a
 * document's window and either replaces the image of the list item whose window handle matches or
 * adds a new item, and RemoveThumbnail finds and drops items by that same handle.
 * ChangeThumbnailSize rebuilds the image list at a new size and carries the existing images over.
 * The toolbar buttons and the DXMenuItem list from ContextMenuItems lead to the same handlers.
 * "Log off all active sessions" runs as a two-stage chain of SessionWatcher.RefreshMultiple
 * callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminCommon.DataObjects;
using CloudAdminUI.Properties;

using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;

using DevExpress.Utils.Menu;


namespace CloudAdminUI.DockControls
{
	/// <summary>
	/// Implements IOverviewDocument (thumbnail add, refresh and remove, resize, toolbar position,
	/// back color and the selection callback) and IDockControlContextMenu, whose ContextMenuItems
	/// mirrors the bar1 toolbar.
	/// </summary>
	public class OverviewControl : DevExpress.XtraEditors.XtraUserControl, IOverviewDocument, IDockControlContextMenu
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Each item's Tag holds its IConnectionDocument, and its ImageKey is that document's
		/// WndHandle as a string. RefreshThumbnail and RemoveThumbnail rely on this pairing to find
		/// items.
		/// </summary>
		private System.Windows.Forms.ListView lvThumbnails;
		/// <summary>
		/// ChangeThumbnailSize replaces this field with a new ImageList, so code must read the
		/// field each time rather than keep a reference to it.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripListViewItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpen;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDisconnect;
        /// <summary>
        /// Backs the ThumbnailSelected property and may be null; listView1_ItemActivate invokes it
        /// with the clicked item's document.
        /// </summary>
        private event ThumbnailSelectedDelegate m_ThumbnailSelected;
		/// <summary>
		/// Created and started in the constructor and never stopped here; on each tick it forces a
		/// garbage collection.
		/// </summary>
		private System.Windows.Forms.Timer m_GCCollectTimer;

		/// <summary>
		/// Both refresh items are hidden in InitializeComponent, so they stay unreachable unless
		/// their Visible flag is changed.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRefresh;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRefreshAll;

        /// <summary>
        /// InitializeComponent must run first, because every later step uses the controls and the
        /// components container that it creates.
        /// </summary>
        public OverviewControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            
            this.CreateContextMenu();
			// Replaces the designer's fixed English captions with resource strings and sets the
			// submenu icons.
			LocalizeControls();

			// ***** Events *****
			contextMenuStripListViewItem.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
		
			// Extend the Bar to full width
			CustomBarHelper.ExtendBarFullSize(this.bar1);
			// The helper calls receive bar1, which InitializeComponent docks at the top by
			// default; ChangeToolbarPosition can move or hide it later.
			CustomBarHelper.SetStandardBackColorOfBar(this.bar1);
					
			// ***** GC Collect Timer *****
			m_GCCollectTimer = new System.Windows.Forms.Timer();
			m_GCCollectTimer.Tick += new EventHandler(OnGCCollectTimedEvent);
			// 60000 ms gives one tick per minute; a Forms timer raises Tick on the UI thread.
			m_GCCollectTimer.Interval = 60000;
			// After the timer starts, the configured thumbnail size is applied, which replaces the
			// designer's 192x144 image list.
			m_GCCollectTimer.Start();

			// ***** Thumbnail Size *****
			this.ChangeThumbnailSize(ConfigDataAccessor.ConnectionSettings.ThumbnailSize);
            
            // Pressing F1 while the control has focus opens the overview help topic.
            this.HelpRequested += this.OverviewControl_HelpRequested;
        }

        /// <summary>
        /// Ignores both arguments and opens the fixed HelpTopicIds.OverviewDocument topic.
        /// </summary>
        private void OverviewControl_HelpRequested(Object sender, HelpEventArgs hlpevent)
        {
            HelpFileCaller.OpenHelpTopic(HelpTopicIds.OverviewDocument);
        }

        /// <summary>
        /// Builds a new list on every read, so each caller gets fresh DXMenuItem instances with
        /// their own Click subscriptions.
        /// </summary>
        public List<DXMenuItem> ContextMenuItems => CreateContextMenu();

        /// <summary>
        /// Rebuilds the toolbar layout as DevExpress menu items: a Connections submenu with five
        /// commands and an external apps submenu with one. BeginGroup adds separators before "log
        /// off all" and "refresh thumbnails", matching the toolbar's grouped links.
        /// </summary>
        private List<DXMenuItem> CreateContextMenu()
        {
            List<DXMenuItem> dxItems = new();

            DXSubMenuItem subMenuConnections = new(CloudAdminUI.Properties.Resources.OverviewDocument_ContextMenu_Connections);
            subMenuConnections.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Connection;

            DXSubMenuItem subMenuExtApps = new(CloudAdminUI.Properties.Resources.OverviewDocument_ContextMenu_ExtApps);
            subMenuExtApps.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Application;

            DXMenuItem miDisconnectAll = new(CloudAdminUI.Properties.Resources.OverviewDocument_ContextMenu_DisconnectTotal);
            miDisconnectAll.Click += this.MenuItemDisconnectAll_Click;

            DXMenuItem miReconnectAll = new(CloudAdminUI.Properties.Resources.OverviewDocument_ContextMenu_ReconnectAllActiveSessions);
            miReconnectAll.Click += this.MenuitemReconnectAll_Click;

            DXMenuItem miLogoffAllActiveSessions = new(CloudAdminUI.Properties.Resources.OverviewDocument_ContextMenu_LogOffTotal)
            {
                BeginGroup = true
            };
            miLogoffAllActiveSessions.Click += this.MenuItemLogoffAllActiveSessions_Click;

            DXMenuItem miLogoffMyActiveSessions = new(CloudAdminUI.Properties.Resources.Connection_MenuExtension_LogOffMyActiveSessions);
            miLogoffMyActiveSessions.Click += this.MenuItemLogoffMyActiveSessions_Click;

            DXMenuItem miCloseAllExtApps = new(CloudAdminUI.Properties.Resources.OverviewDocument_ContextMenu_CloseExtAppsTotal);
            miCloseAllExtApps.Click += this.MenuItemCloseAllExtApps_Click;

            DXMenuItem miRefreshThumbnails = new(CloudAdminUI.Properties.Resources.OverviewDocument_ContextMenu_RefreshThumbnails)
            {
                BeginGroup = true
            };
            miRefreshThumbnails.Click += this.MenuitemRefreshThumbnails_Click;

            subMenuExtApps.Items.Add(miCloseAllExtApps);

            subMenuConnections.Items.Add(miDisconnectAll);
            subMenuConnections.Items.Add(miReconnectAll);
            subMenuConnections.Items.Add(miLogoffAllActiveSessions);
            subMenuConnections.Items.Add(miLogoffMyActiveSessions);
            subMenuConnections.Items.Add(miRefreshThumbnails);

            dxItems.Add(subMenuConnections);
            dxItems.Add(subMenuExtApps);

            return dxItems;
        }

        /// <summary>
        /// Open and Disconnect act on SelectedItems[0], so they are enabled only when an item is
        /// selected; MultiSelect is false, so at most one can be.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{
			// Initial State
			if (lvThumbnails.SelectedItems.Count < 1)
			{
				toolStripMenuItemDisconnect.Enabled = false;
				toolStripMenuItemOpen.Enabled = false;
				return;
			} 

			// Enable Items
			toolStripMenuItemDisconnect.Enabled = true;
			toolStripMenuItemOpen.Enabled = true;
		}
		

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the context menu strip, the bar manager and every ImageList created
			// with it, including those from ChangeThumbnailSize.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Ereignis für den GC-Collect Timer
		/// </summary>
		private void OnGCCollectTimedEvent(Object myObject, EventArgs myEventArgs) 
		{
			// Forces an immediate collection of all generations on the UI thread, once per timer
			// tick.
			GC.Collect();
		}

		/// <summary>
		/// Controle in die eingestellte Sprache übersetzen
		/// </summary>
		private void LocalizeControls()
		{
			// The ToolStrip items use Text while the DevExpress bar items use Caption.
			toolStripMenuItemDisconnect.Text		= CloudAdminUI.Properties.Resources.Connection_MenuExtension_Disconnect;
			toolStripMenuItemOpen.Text				= CloudAdminUI.Properties.Resources.OverviewDocument_ContextMenu_Open;
			toolStripMenuItemRefresh.Text			= CloudAdminUI.Properties.Resources.OverviewDocument_ContextMenu_Refresh;
			toolStripMenuItemRefreshAll.Text		= CloudAdminUI.Properties.Resources.OverviewDocument_ContextMenu_RefreshAll;
			
			barSubItemConnections.Caption = Resources.OverviewDocument_ContextMenu_Connections;
			barSubItemConnections.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Connection;

            barSubItemExtApps.Caption = Resources.OverviewDocument_ContextMenu_ExtApps;
            barSubItemExtApps.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Application;

            barButtonItemDisconnectAllActive.Caption = Resources.OverviewDocument_ContextMenu_DisconnectTotal;
			barButtonItemCloseAllExtApps.Caption = Resources.OverviewDocument_ContextMenu_CloseExtAppsTotal;
			barButtonItemLogoffAllActive.Caption = Resources.OverviewDocument_ContextMenu_LogOffTotal;
			barButtonItemLogoffAllMy.Caption = Resources.Connection_MenuExtension_LogOffMyActiveSessions;
			barButtonItemReconnectAllActive.Caption = Resources.OverviewDocument_ContextMenu_ReconnectAllActiveSessions;
			barButtonItemRefreshThumbnails.Caption = Resources.OverviewDocument_ContextMenu_RefreshThumbnails;
			
			barSubItemConnections.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Connection;
            barSubItemExtApps.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Application;
        }

		/// <summary>
		/// Ereignis falls der ThumbNail angeklickt wird
		/// </summary>
		private void listView1_ItemActivate(object sender, System.EventArgs e)
		{
			// Activation is OneClick, so a single click on a thumbnail lands here. The selected
			// document is passed to the callback, and then the selection is cleared, which keeps
			// Open and Disconnect disabled until another item is selected.
			if (lvThumbnails.SelectedItems.Count > 0)
			{
				if (m_ThumbnailSelected != null)
					m_ThumbnailSelected((IConnectionDocument)lvThumbnails.SelectedItems[0].Tag);

				foreach (ListViewItem item in lvThumbnails.Items)
				{
					// Clears every item's selection, not only the one that was activated.
					item.Selected = false;
				}
			}
		}

		#region IOverviewDocument Member

		/// <summary>
		/// Also recolors the parent, so it must be called only once the control has a parent; with
		/// a null Parent, this throws a NullReferenceException.
		/// </summary>
		public void SetBackColor(Color color)
		{
			this.BackColor = color;
			this.Parent.BackColor = color;
		}

		/// <summary>
		/// Returns without change when the capture yields null. A matching item gets its old image
		/// disposed and replaced, and its text updated from the connection's BaseItem. With no
		/// match, a new item is added. The outer catch swallows every exception.
		/// </summary>
		public void RefreshThumbnail(IConnectionDocument connDoc)
		{
            try
            {
                Image image = ScreenCapture.CaptureWindow((Control)connDoc);
                if (image == null)
                {
                    return;
                }
                foreach (ListViewItem item in lvThumbnails.Items)
                {
                    // Matches on the handle's string form, the same value used as the ImageKey
                    // when the item was added.
                    if (((IConnectionDocument)item.Tag).WndHandle.ToString() == connDoc.WndHandle.ToString())
                    {
                        try
                        {
                            // If the dispose or the replacement throws, the inner catch swallows
                            // it and the loop goes on. With no other match, control then reaches
                            // the add path below.
                            this.imageList1.Images[item.ImageKey].Dispose();
                            this.imageList1.Images[this.imageList1.Images.IndexOfKey(item.ImageKey)] = image;
                            item.Text = connDoc.ConnectionParameter.BaseItem.Text;
                            lvThumbnails.Refresh();
                            return;
                        }
                        catch (Exception) { }
                    }
                }
                // A new item is keyed by its handle string; for example, a handle with value 6699
                // yields the key "6699", which is both the image key and the item's ImageKey.
                int imageIndex = this.imageList1.Images.Add(image, Color.Transparent);
                string imageKey = connDoc.WndHandle.ToString();
                this.imageList1.Images.SetKeyName(imageIndex, imageKey);
                ListViewItem newItem = new ListViewItem(connDoc.ConnectionParameter.BaseItem.Text, imageKey)
                {
                    Tag = connDoc
                };
                this.lvThumbnails.Items.Add(newItem);
            }
            catch (Exception) { }
		}

		/// <summary>
		/// Removes the first item whose handle matches, then disposes its image and removes it from
		/// the image list by the saved key. Does nothing when there is no match, and an exception
		/// on one item is swallowed before the next item is checked.
		/// </summary>
		public void RemoveThumbnail(IConnectionDocument connDoc)
		{
            foreach (ListViewItem item in lvThumbnails.Items)
            {
                try
                {
                    if (((IConnectionDocument)item.Tag).WndHandle.ToString() == connDoc.WndHandle.ToString())
                    {
                        // The key is read before item.Remove(), because it is needed afterwards to
                        // find the image.
                        string key = item.ImageKey;
                        item.Remove();

                        if (this.imageList1 != null)
                        {
                            if (this.imageList1.Images[key] != null)
                            {
                                this.imageList1.Images[key].Dispose();
                                this.imageList1.Images.RemoveByKey(key);
                            }
                        }
                        lvThumbnails.Refresh();
                        // Returning right after the removal ends the foreach before the changed
                        // Items collection is enumerated again.
                        return;
                    }
                }
                catch (Exception) { }
            }
		}

		/// <summary>
		/// Maps the size to a 4:3 pixel box: Small is 128x96, Large is 192x144 and Huge is 256x192.
		/// Any other value falls back to Large.
		/// </summary>
		public void ChangeThumbnailSize(ThumbnailSize thumbnailSize)
		{
			// default o Large
			int width = 192;
			int height = 144;
					
			switch (thumbnailSize)
			{
				case(ThumbnailSize.Small):
					width = 128;
					height = 96;
					break;
				case(ThumbnailSize.Large):
					width = 192;
					height = 144;
					break;
				case(ThumbnailSize.Huge):
					width = 256;
					height = 192;
					break;
				default:
				{
					// default to Large
					width = 192;
					height = 144;
					break;
				}
			}
						
			// Set static ScreenCapture width und height
			ScreenCapture.ThumbWidth  = width;
			// ScreenCapture's size fields are static, so the new size applies to all later
			// captures, not only to this control's list.
			ScreenCapture.ThumbHeight = height;

			// Create new Imagelist
			ImageList imageListNew = new ImageList(this.components);
			imageListNew.ColorDepth = ColorDepth.Depth32Bit;
			imageListNew.ImageSize = new Size(width, height);
			imageListNew.TransparentColor = Color.Transparent;
			// The new list is attached before images are copied, and each item keeps its ImageKey,
			// so items resolve against the new list.
			lvThumbnails.LargeImageList = imageListNew;
			foreach (ListViewItem item in lvThumbnails.Items)
			{
				string key= item.ImageKey;
			
				// Reads from the old list, which is still held in imageList1 until the swap below.
				Image img = imageList1.Images[key];
				if (img != null)
				{
					// Add new Thumbnail
					int index = imageListNew.Images.Add(img, Color.Transparent);
					imageListNew.Images.SetKeyName(index, key);
					
					if (imageList1.Images[key] != null)
					{
						// Clear old resources of Thumbnail
						imageList1.Images[key].Dispose();
					}
					// Assigns the same key again.
					item.ImageKey = key;
				}
			}
            imageList1.Images.Clear();
			// After this line imageList1 refers to the list that lvThumbnails displays, which
			// RefreshThumbnail and RemoveThumbnail depend on.
			imageList1 = imageListNew;
            
		}

        public void ChangeToolbarPosition(ToolbarPosition toolbarPosition)
        {
            // The bar is visible for every value except Hidden. Values other than the three cases
            // leave DockStyle unchanged.
            this.bar1.Visible = toolbarPosition != ToolbarPosition.Hidden;
			switch (toolbarPosition)
			{
				case ToolbarPosition.Top:
					bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
					break;
				case ToolbarPosition.Bottom:
                    bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
                    break;
				case ToolbarPosition.Hidden:
                    bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.None;
                    break;
            }
        }

		/// <summary>
		/// The setter replaces the whole delegate, so assigning drops any handler set before.
		/// </summary>
		public CloudAdminCommon.Interfaces.ThumbnailSelectedDelegate ThumbnailSelected
		{
			get
			{
				return m_ThumbnailSelected;
			}
			set
			{
				m_ThumbnailSelected = value;
			}
		}
		#endregion

		// Alle Aktionen des Kontexmenüs ------------------------------------------------------------
		/// <summary>
		/// Verbindung öffnen
		/// </summary>
		private void toolStripMenuItemOpen_Click(object sender, System.EventArgs e)
		{
			// Reuses the activation path; passing nulls works because that handler ignores its
			// arguments.
			this.listView1_ItemActivate(null, null);
		}

		/// <summary>
		/// Verbindung disconnecten.
		/// </summary>
		private void toolStripMenuItemDisconnect_Click(object sender, System.EventArgs e)
		{
			// Uses the first selected item; the Opening handler enables this item only when a
			// selection exists.
			ConnectionManagerAccessor.ConnectionManager.Disconnect((IConnectionDocument)lvThumbnails.SelectedItems[0].Tag);
		}
	
		
		/// <summary>
		/// Refresh Vorschaubild der selektierten Verbindung.
		/// </summary>
		private void toolStripMenuItemRefresh_Click(object sender, System.EventArgs e)
		{
			// Returns early when nothing is selected, because SelectedItems[0] would otherwise
			// throw.
			if (lvThumbnails.SelectedItems.Count < 1)
			{
				return;
			}
			
			// Vorschaubild aktualisieren.
			IConnectionDocument connDoc = (IConnectionDocument)lvThumbnails.SelectedItems[0].Tag;
			RefreshThumbnail(connDoc);
		}

		/// <summary>
		/// Aktualisiert alle Vorschaubilder
		/// </summary>
		private void RefreshThumbnails()
		{
			// No capture happens in this control; it only calls
			// DesktopInterface.RotateWindowsOnce.
			DesktopAccessor.DesktopInterface.RotateWindowsOnce();
		}

		private void toolStripMenuItemRefreshAll_Click(object sender, System.EventArgs e)
		{
			RefreshThumbnails();			
		}

        /// <summary>
        /// Second stage of "log off all active sessions". userParam is the snapshot dictionary from
        /// DoLogOffTotal. For each connection that refreshed without error, a session that was
        /// Active before and is Disconnected now is queued for log off. Because of the breaks, at
        /// most one session per connection is queued or warned about: if sessions 1 and 2 both went
        /// from Active to Disconnected, only session 1 is handled.
        /// </summary>
        private static void DoLogOffTotalAfterDisconnect(List<Guid> connIds, Hashtable errorMessages, object userParam)
        {
            List<SMConnectionItem> validConnectionForLogOffList = new();
            Dictionary<Guid, List<SessionItem>> sessionItemBeforeList = (Dictionary<Guid, List<SessionItem>>)userParam;
            foreach (Guid connId in connIds)
            {
                // An empty string marks a successful refresh; a connection missing from the
                // Hashtable yields null and is skipped.
                if ((string)errorMessages[connId] == "")
                {
                    List<SessionItem> sessionItemList = SessionWatcher.Instance.GetSessions(connId);
                    foreach (SessionItem sessionItemBefore in sessionItemBeforeList[connId])
                    {
                        if (sessionItemBefore.SessionState == SessionState.Active)
                        {
                            // Sessions are matched across the two snapshots by SessionID; a
                            // session that no longer exists gives null and is passed over.
                            SessionItem sessionItemNow = sessionItemList.Find(s => s.SessionID == sessionItemBefore.SessionID);
                            if (sessionItemNow != null && sessionItemNow.SessionState == SessionState.Disconnected)
                            {
                                ConnectionParameter connParam = StandardItemHelper.GetConnection(connId, false);
                                if (connParam == null)
                                {
                                    break;
                                }
                                if (connParam.CredentialsParameter != null)
                                {
                                    // A connection that already has a shutdown, restart or log off
                                    // request gets a warning instead of a second request.
                                    if (ShutdownManagerAccessor.ShutdownManager.IsAlreadyRequested(connId))
                                    {
                                        MessagesAccessor.Messages.AddMessage(null, MessageTypes.Warning, string.Format(Resources.MessageBox_AlreadyShutdownOrRestartOrLogOff, connParam.BaseItem.Text));
                                        break;
                                    }
                                    // A log off needs a stored password, so connections set to
                                    // always prompt are reported and skipped.
                                    if (connParam.CredentialsParameter.CredentialsProperties.AlwaysPromptForPassword)
                                    {
                                        MessagesAccessor.Messages.AddMessage(null, MessageTypes.Warning, string.Format(Resources.MessageBox_NoPasswordForShutdownOrRestartOrLogOff, connParam.BaseItem.Text));
                                        break;
                                    }
                                    string clientProtocol = "";
                                    if (sessionItemNow.ClientProtocolType == SessionItem.ProtocolType.ICA)
                                    {
                                        clientProtocol = "ICA";
                                    }
                                    else if (sessionItemNow.ClientProtocolType == SessionItem.ProtocolType.RDP)
                                    {
                                        clientProtocol = "RDP";
                                    }
                                    string.Format(Resources.RemoteDesktop_Session_Text, sessionItemNow.UserName, sessionItemNow.ClientName, clientProtocol != "" ? (" via " + clientProtocol) : "", (sessionItemNow.SessionState == SessionState.Active) ? CloudAdminUI.Properties.Resources.RemoteDesktop_Session_Active : CloudAdminUI.Properties.Resources.RemoteDesktop_Session_Disconnected);
                                    // The false and null arguments are passed unchanged into
                                    // SMConnectionItem, whose meaning is not shown here.
                                    validConnectionForLogOffList.Add(new SMConnectionItem(connParam, sessionItemNow.SessionID, false, null, SMOperation.LogOff));
                                    break;
                                }
                                // Reached only when CredentialsParameter is null: the connection
                                // is reported as lacking credentials.
                                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Warning, string.Format(Resources.MessageBox_NoCredentialsForShutdownOrRestartOrLogOff, connParam.BaseItem.Text));
                                break;
                            }
                        }
                    }
                }
            }
            // All queued log offs go to DoOperation in one batch, and only when at least one is
            // queued.
            if (validConnectionForLogOffList.Count > 0)
            {
                ShutdownManagerAccessor.ShutdownManager.DoOperation(validConnectionForLogOffList);
            }
        }

        /// <summary>
        /// First stage of "log off all active sessions". It records the sessions of each connection
        /// that refreshed without error, disconnects all open connections, then refreshes again so
        /// DoLogOffTotalAfterDisconnect can compare the two snapshots.
        /// </summary>
        private static void DoLogOffTotal(List<Guid> connIds, Hashtable errorMessages, object userParam)
        {
            Dictionary<Guid, List<SessionItem>> sessionItemBeforeList = new();
            List<Guid> validConnIdList = new();
            foreach (Guid connId in connIds)
            {
                // Only connections whose refresh succeeded are snapshotted and refreshed again;
                // the before dictionary and validConnIdList hold the same ids.
                if ((string)errorMessages[connId] == "")
                {
                    validConnIdList.Add(connId);
                    List<SessionItem> sessionItemList = SessionWatcher.Instance.GetSessions(connId);
                    sessionItemBeforeList.Add(connId, sessionItemList);
                }
            }
            if (ConnectionManagerAccessor.ConnectionManager.HasOpenedConnection(false))
            {
                // Disconnects with false here, while the toolbar's disconnect command passes true.
                ConnectionManagerAccessor.ConnectionManager.DisconnectAll(false);
            }
            // Blocks the callback thread for three seconds between the disconnect and the second
            // session refresh.
            Thread.Sleep(3000);
            // Hands the before snapshot through userParam, which DoLogOffTotalAfterDisconnect
            // casts back to the same dictionary type.
            SessionWatcher.Instance.RefreshMultiple(validConnIdList, DoLogOffTotalAfterDisconnect, false, sessionItemBeforeList);
        }

        /// <summary>
        /// Acts only when at least one connection is open; the same check guards reconnect and "log
        /// off all".
        /// </summary>
        private void barButtonItemDisconnectAllActive_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ConnectionManagerAccessor.ConnectionManager.HasOpenedConnection(false))
            {
                ConnectionManagerAccessor.ConnectionManager.DisconnectAll(true);
            }
        }

        private void barButtonItemReconnectAllActive_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ConnectionManagerAccessor.ConnectionManager.HasOpenedConnection(false))
            {
                ConnectionManagerAccessor.ConnectionManager.ReconnectAll();
            }
        }

        private void barButtonItemLogoffAllActive_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ConnectionManagerAccessor.ConnectionManager.HasOpenedConnection(false))
            {
                // Starts the chain: refreshes sessions of all opened connections with
                // DoLogOffTotal as the callback. userParam is null because the first stage does
                // not read it.
                SessionWatcher.Instance.RefreshMultiple(ConnectionManagerAccessor.ConnectionManager.GetOpenedConnIds(), new SessionWatcherRefreshCompletedDelegate(DoLogOffTotal), false, null);
            }
        }

        private void barButtonItemLogoffAllMy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Has no open-connection check; it hands every connection document to the helper with
            // false as the first argument.
            WindowsShutdownRestartHelper.OnLogOffOrSendMessageAll(false, ConnectionManagerAccessor.ConnectionManager.ConnectionDocuments);
        }

        private void barButtonItemRefreshThumbnails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.RefreshThumbnails();
        }

        private void barButtonItemCloseAllExtApps_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Unlike the other handlers, this one checks the ConnectionManager for null before
            // use.
            if (ConnectionManagerAccessor.ConnectionManager != null)
            {
                ConnectionManagerAccessor.ConnectionManager.CloseAllExtApps();
            }
        }

        /// <summary>
        /// Each DX menu handler forwards to the matching toolbar handler with null arguments, so
        /// both menus share one code path per command.
        /// </summary>
        private void MenuitemRefreshThumbnails_Click(object sender, System.EventArgs e)
        {
            barButtonItemRefreshThumbnails_ItemClick(null, null);
        }

        private void MenuItemCloseAllExtApps_Click(object sender, System.EventArgs e)
        {
            barButtonItemCloseAllExtApps_ItemClick(null, null);
        }

        private void MenuItemLogoffMyActiveSessions_Click(object sender, System.EventArgs e)
        {
            barButtonItemLogoffAllMy_ItemClick(null, null);
        }

        private void MenuItemLogoffAllActiveSessions_Click(object sender, System.EventArgs e)
        {
            barButtonItemLogoffAllActive_ItemClick(null, null);
        }

        private void MenuitemReconnectAll_Click(object sender, System.EventArgs e)
        {
            barButtonItemReconnectAllActive_ItemClick(null, null);
        }

        private void MenuItemDisconnectAll_Click(object sender, System.EventArgs e)
        {
            barButtonItemDisconnectAllActive_ItemClick(null, null);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.lvThumbnails = new System.Windows.Forms.ListView();
            this.contextMenuStripListViewItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDisconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRefreshAll = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItemConnections = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemDisconnectAllActive = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemReconnectAllActive = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLogoffAllActive = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLogoffAllMy = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRefreshThumbnails = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemExtApps = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemCloseAllExtApps = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.contextMenuStripListViewItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // lvThumbnails
            // 
            this.lvThumbnails.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvThumbnails.BackColor = System.Drawing.Color.White;
            this.lvThumbnails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvThumbnails.ContextMenuStrip = this.contextMenuStripListViewItem;
            this.lvThumbnails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvThumbnails.GridLines = true;
            this.lvThumbnails.HideSelection = false;
            this.lvThumbnails.LargeImageList = this.imageList1;
            this.lvThumbnails.Location = new System.Drawing.Point(0, 20);
            this.lvThumbnails.MultiSelect = false;
            this.lvThumbnails.Name = "lvThumbnails";
            this.lvThumbnails.Size = new System.Drawing.Size(857, 438);
            this.lvThumbnails.TabIndex = 0;
            this.lvThumbnails.UseCompatibleStateImageBehavior = false;
            this.lvThumbnails.ItemActivate += new System.EventHandler(this.listView1_ItemActivate);
            // 
            // contextMenuStripListViewItem
            // 
            this.contextMenuStripListViewItem.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStripListViewItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOpen,
            this.toolStripMenuItemDisconnect,
            this.toolStripMenuItemRefresh,
            this.toolStripMenuItemRefreshAll});
            this.contextMenuStripListViewItem.Name = "contextMenuStrip1";
            this.contextMenuStripListViewItem.Size = new System.Drawing.Size(134, 92);
            // 
            // toolStripMenuItemOpen
            // 
            this.toolStripMenuItemOpen.Name = "toolStripMenuItemOpen";
            this.toolStripMenuItemOpen.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemOpen.Text = "Open";
            this.toolStripMenuItemOpen.Click += new System.EventHandler(this.toolStripMenuItemOpen_Click);
            // 
            // toolStripMenuItemDisconnect
            // 
            this.toolStripMenuItemDisconnect.Name = "toolStripMenuItemDisconnect";
            this.toolStripMenuItemDisconnect.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemDisconnect.Text = "Disconnect";
            this.toolStripMenuItemDisconnect.Click += new System.EventHandler(this.toolStripMenuItemDisconnect_Click);
            // 
            // toolStripMenuItemRefresh
            // 
            this.toolStripMenuItemRefresh.Name = "toolStripMenuItemRefresh";
            this.toolStripMenuItemRefresh.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemRefresh.Text = "Refresh";
            this.toolStripMenuItemRefresh.Visible = false;
            this.toolStripMenuItemRefresh.Click += new System.EventHandler(this.toolStripMenuItemRefresh_Click);
            // 
            // toolStripMenuItemRefreshAll
            // 
            this.toolStripMenuItemRefreshAll.Name = "toolStripMenuItemRefreshAll";
            this.toolStripMenuItemRefreshAll.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemRefreshAll.Text = "Refresh all";
            this.toolStripMenuItemRefreshAll.Visible = false;
            this.toolStripMenuItemRefreshAll.Click += new System.EventHandler(this.toolStripMenuItemRefreshAll_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(192, 144);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItemConnections,
            this.barSubItemExtApps,
            this.barButtonItemCloseAllExtApps,
            this.barButtonItemDisconnectAllActive,
            this.barButtonItemReconnectAllActive,
            this.barButtonItemLogoffAllActive,
            this.barButtonItemLogoffAllMy,
            this.barButtonItemRefreshThumbnails});
            this.barManager1.MaxItemId = 8;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemConnections),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemExtApps)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.Text = "Tools";
            // 
            // barSubItemConnections
            // 
            this.barSubItemConnections.Caption = "Connections";
            this.barSubItemConnections.Id = 0;
            this.barSubItemConnections.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDisconnectAllActive),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemReconnectAllActive),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLogoffAllActive, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLogoffAllMy),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRefreshThumbnails, true)});
            this.barSubItemConnections.MenuAppearance.HeaderItemAppearance.Options.UseImage = true;
            this.barSubItemConnections.Name = "barSubItemConnections";
            this.barSubItemConnections.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Standard;
            // 
            // barButtonItemDisconnectAllActive
            // 
            this.barButtonItemDisconnectAllActive.Caption = "Disconnect all active connections";
            this.barButtonItemDisconnectAllActive.Id = 3;
            this.barButtonItemDisconnectAllActive.Name = "barButtonItemDisconnectAllActive";
            this.barButtonItemDisconnectAllActive.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDisconnectAllActive_ItemClick);
            // 
            // barButtonItemReconnectAllActive
            // 
            this.barButtonItemReconnectAllActive.Caption = "Reconnect all active connections";
            this.barButtonItemReconnectAllActive.Id = 4;
            this.barButtonItemReconnectAllActive.Name = "barButtonItemReconnectAllActive";
            this.barButtonItemReconnectAllActive.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemReconnectAllActive_ItemClick);
            // 
            // barButtonItemLogoffAllActive
            // 
            this.barButtonItemLogoffAllActive.Caption = "Logoff all active sessions";
            this.barButtonItemLogoffAllActive.Id = 5;
            this.barButtonItemLogoffAllActive.Name = "barButtonItemLogoffAllActive";
            this.barButtonItemLogoffAllActive.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLogoffAllActive_ItemClick);
            // 
            // barButtonItemLogoffAllMy
            // 
            this.barButtonItemLogoffAllMy.Caption = "Logoff all my active sessions";
            this.barButtonItemLogoffAllMy.Id = 6;
            this.barButtonItemLogoffAllMy.Name = "barButtonItemLogoffAllMy";
            this.barButtonItemLogoffAllMy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLogoffAllMy_ItemClick);
            // 
            // barButtonItemRefreshThumbnails
            // 
            this.barButtonItemRefreshThumbnails.Caption = "Refresh Thumbnails";
            this.barButtonItemRefreshThumbnails.Id = 7;
            this.barButtonItemRefreshThumbnails.Name = "barButtonItemRefreshThumbnails";
            this.barButtonItemRefreshThumbnails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRefreshThumbnails_ItemClick);
            // 
            // barSubItemExtApps
            // 
            this.barSubItemExtApps.Caption = "Ext. Apps.";
            this.barSubItemExtApps.Id = 1;
            this.barSubItemExtApps.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCloseAllExtApps)});
            this.barSubItemExtApps.MenuAppearance.HeaderItemAppearance.Options.UseImage = true;
            this.barSubItemExtApps.Name = "barSubItemExtApps";
            this.barSubItemExtApps.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Standard;
            // 
            // barButtonItemCloseAllExtApps
            // 
            this.barButtonItemCloseAllExtApps.Caption = "Close all ext.apps";
            this.barButtonItemCloseAllExtApps.Id = 2;
            this.barButtonItemCloseAllExtApps.Name = "barButtonItemCloseAllExtApps";
            this.barButtonItemCloseAllExtApps.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCloseAllExtApps_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(857, 20);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 458);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(857, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 20);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 438);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(857, 20);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 438);
            // 
            // OverviewControl
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lvThumbnails);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "OverviewControl";
            this.Size = new System.Drawing.Size(857, 458);
            this.contextMenuStripListViewItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion	

        /// <summary>
        /// These fields are assigned in InitializeComponent; LocalizeControls later overwrites
        /// their captions and icons.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        /// <summary>
        /// Widened to full size in the constructor and docked or hidden by ChangeToolbarPosition.
        /// </summary>
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItemConnections;
        private DevExpress.XtraBars.BarSubItem barSubItemExtApps;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCloseAllExtApps;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDisconnectAllActive;
        private DevExpress.XtraBars.BarButtonItem barButtonItemReconnectAllActive;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLogoffAllActive;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLogoffAllMy;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRefreshThumbnails;
    }
}
