// HttpClientControl.cs

using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using Forms = System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Menu;

using DevExpress.XtraBars;
using DevExpress.Utils;

using CloudAdminResources;
using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using CommonHelper;
using CommonUIHelper;

using CloudAdminCommon.Controls;
using CloudAdminCommon.Access;
using CloudAdminCommon.Interfaces;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;

using Access = CloudAdminCommon.Access;
using prileno.vSIT2;
using System.Threading.Tasks;


namespace PlugInHttp.Controls
{
	/// <summary>
	/// Summary description for HttpClientControl.
	/// </summary>
	public partial class HttpClientControl : UserControl, IClientControl, IClientControlReconnect, IClientControlSaveProperties, IDockControlClose
	{
		/// <summary>
		/// Set once InitializeBrowser has attached a browser; Connect checks it so later calls only
		/// navigate again without building a second browser, and DockControlClosing checks it
		/// before disposing the browser control.
		/// </summary>
		private bool m_BrowserInitialized = false;
		/// <summary>
		/// Browser engine from the plugin registry; null until InitializeBrowser runs. Most members
		/// of this class call it without a null check, so they assume Connect has succeeded first.
		/// </summary>
		public global::PlugInHttp.Interfaces.ICustomBrowser m_CustomBrowser = null;

		/// <summary>
		/// Size of the drawing area in pixels. GoHome fills it from the connection's resolution
		/// only when the connection is not shown in a tab; otherwise it keeps its last value (0 at
		/// first) or whatever DesktopWidth and DesktopHeight were set to.
		/// </summary>
		private int SizeX = 0;
		private int SizeY = 0;

		/// <summary>
		/// Set by Connect and read by nearly every other method here, so those methods need Connect
		/// to have run first.
		/// </summary>
		public ConnectionParameter m_ConnectionParams = null;
		public CredentialsParameter m_CredentialsParams = null;

		/// <summary>
		/// HTTP settings taken from the connection's property list in Connect. Connect then changes
		/// this object for kiosk mode and forced engines before the browser is built.
		/// </summary>
		private global::PlugInHttp.DataObjects.HttpConnectionProperties m_HttpProperties = null;

		/// <summary>
		/// Ensures OnConnected fires at most once; nothing shown here resets it, so later page
		/// loads do not raise it again.
		/// </summary>
		private bool m_connectedSent = false;

		/// <summary>
		/// True except while Reconnect runs GoHome, so the CloseOnDisconnect getter reports false
		/// only during that re-navigation.
		/// </summary>
		private bool m_CloseOnDisconnect = true;

		private bool m_ConnectUsingExistingPosition = false;

		/// <summary>
		/// OnDisconnected is also attached to the browser's own OnDisconnected event in
		/// InitializeBrowser. Handlers added to this event after that point are not passed on.
		/// </summary>
		public event ClientEventHandlerDelegate OnConnected;
		public event ClientEventHandlerDelegate OnDisconnected;

		/// <summary>
		/// Raised by FullScreen and LeaveFullScreen; this control does not change its own size.
		/// </summary>
		public event ClientEventHandlerDelegate OnRequestLeaveFullScreen;
		public event ClientEventHandlerDelegate OnRequestGoFullScreen;
		public event ClientEventHandlerDelegate OnRequestContainerMinimize;
		public event ClientEventHandlerDelegate OnConfirmClose;

		
		#region Construction and Membervariables

		public HttpClientControl()
		{
		}

		#endregion

		#region Menu and SubControls

		/// <summary>
		/// Created by CreateMenuItems, not by the constructor. Connect, InitializeBrowser and
		/// FixHttpMenu set Enabled or EditValue on these fields, so GetAdministrationBarItems must
		/// run before Connect.
		/// </summary>
		private BarButtonItem btnHttpBack;
		private BarButtonItem btnHttpForward;
		private BarButtonItem btnHttpRefresh;
		private BarButtonItem btnHttpHome;

		private BarButtonItem btnAquireFields;
        private BarButtonItem btnFillFields;

		/// <summary>
		/// Toolbar URL box; FixHttpMenu writes the current address into it, and pressing Return in
		/// its editor navigates to what was typed.
		/// </summary>
		private BarEditItem txtHttpUrl;
		private RepositoryItemTextEdit repositoryItemTextEdit1;


		/// <summary>
		/// Build the menues for this protocol plugin
		/// <param name="barManager">The reference barManager for the menu extension</param>
		/// </summary>
		private void CreateMenuItems(BarManager barManager)
		{
			// Each call builds a new set of items on the given bar manager and points the fields
			// at them. Earlier items keep their handlers but are no longer updated by FixHttpMenu.
			this.btnHttpBack = new BarButtonItem(barManager, Properties.Resources.Connection_MenuExtension_HTTPBack);
			this.btnHttpBack.ImageOptions.SvgImage = CloudAdminResources.SvgImages.ArrowBlueLeft;
			this.btnHttpBack.Name = "btnHttpBack";
			this.btnHttpBack.ItemClick += new ItemClickEventHandler(this.btnHttpBack_Click);

			this.btnHttpForward = new BarButtonItem(barManager, Properties.Resources.Connection_MenuExtension_HTTPForward);
			this.btnHttpForward.ImageOptions.SvgImage = CloudAdminResources.SvgImages.ArrowBlueRight;
			this.btnHttpForward.Name = "btnHttpForward";
			this.btnHttpForward.ItemClick += new ItemClickEventHandler(this.btnHttpForward_Click);

			this.btnHttpRefresh = new BarButtonItem(barManager, Properties.Resources.Connection_MenuExtension_HTTPRefresh);
			this.btnHttpRefresh.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Refresh;
			this.btnHttpRefresh.Name = "btnHttpRefresh";
			this.btnHttpRefresh.ItemClick += new ItemClickEventHandler(this.btnHttpRefresh_Click);

			this.btnHttpHome = new BarButtonItem(barManager, Properties.Resources.Connection_MenuExtension_HTTPHome);
			this.btnHttpHome.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Home;
			this.btnHttpHome.Name = "btnHttpHome";
			this.btnHttpHome.ItemClick += new ItemClickEventHandler(this.btnHttpHome_Click);

			this.btnAquireFields = new BarButtonItem(barManager, Properties.Resources.Connection_MenuExtension_AquireFields);
			this.btnAquireFields.ImageOptions.SvgImage = CloudAdminResources.SvgImages.FillUp;
			this.btnAquireFields.Name = "btnAquireFields";
			this.btnAquireFields.ItemClick += new ItemClickEventHandler(this.btnAquireFields_Click);

			this.btnFillFields = new DevExpress.XtraBars.BarButtonItem(barManager, global::PlugInHttp.Properties.Resources.Connection_MenuExtension_FillFields);
            this.btnFillFields.ImageOptions.SvgImage = CloudAdminResources.SvgImages.FillDown;
            this.btnFillFields.Name = "btnFillFields";
			this.btnFillFields.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnFillFields_Click);

			// The URL box's editor; its KeyDown handler, not the bar item, reacts to Return.
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemTextEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RepositoryItemTextEdit1_KeyDown);

            this.txtHttpUrl = new DevExpress.XtraBars.BarEditItem(barManager, this.repositoryItemTextEdit1);
			this.txtHttpUrl.Name = "txtHttpUrl";
			this.txtHttpUrl.AutoFillWidth = true;
		}


		/// <summary>
		/// enter key pressed --> if url control is displayed navigate to defined url
		/// </summary>
		private void RepositoryItemTextEdit1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only Return navigates; other keys just edit the text.
			if(e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				// Goes through the CurrentUrl setter, which passes the text to the browser as
				// typed, with no UriBuilder step as in GoHome.
				this.CurrentUrl = ((TextEdit)sender).EditValue.ToString();
			}
		}

		#endregion

		#region Browser Management

		/// <summary>
		/// Initialize the web browser control directly
		/// </summary>
		/// <returns> true if no error occured</returns>
		private bool InitializeBrowser()
		{
			// Kept outside the try block so the catch can name the engine in its error message; if
			// the failure happens before the engine is chosen, the message shows the enum's
			// default value.
			BrowserTypes type = default(BrowserTypes);

			try
			{
				this.Cursor = Cursors.WaitCursor;

				// Internal help links and connections set to the standard browser both use the
				// globally configured engine; all other connections use their own BrowserType.
				if (m_ConnectionParams.BaseItem.ItemId == ConnectionManager.ID_FOR_INTERNAL_HELPLINKS || m_HttpProperties.UseStandardBrowser)
                {
					type = global::PlugInHttp.Helper.HttpConfigDataAccessor.HttpSettings.StandardBrowser;
                }
				else
                {
					type = m_HttpProperties.BrowserType;
                }

				// Gives a readable "plugin not activated" error when no engine for the chosen type
				// is registered, before anything is loaded.
				if (!Access.HttpPlugInAccessor.GetSupportedBrowserList().ContainsKey(type))
                {
					MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, string.Format(Properties.Resources.HttpClient_InitError, type.ToString()), string.Format(Properties.Resources.HttpClient_PlugInNotActivated, type.ToString()));
					return false;
                }

				// build the browser control
				m_CustomBrowser = Access.HttpPlugInAccessor.GetCustomBrowserControl(type);
				// The global setting is the starting value; an IgnoreJavaScriptErrors key in the
				// special parameters can switch suppression on, but nothing here switches it off.
				m_CustomBrowser.SupressJavaScriptMessages = global::PlugInHttp.Helper.HttpConfigDataAccessor.HttpSettings.SupressJavaScriptMessages;

				// Should javascript-errors be supressed?
				if (m_ConnectionParams.SpecialParameters != null)
				{
					// Only the presence of the key matters here; its value is not read.
					if (m_ConnectionParams.SpecialParameters.ContainsKey("IgnoreJavaScriptErrors"))
					{
						m_CustomBrowser.SupressJavaScriptMessages = true;
					}

					// old style parameter for initializing embedded HTML
					string navigateString = string.Empty;
					// Read even when no Guacamole key is present, but only the Guacamole branch
					// below uses it.
					if (m_ConnectionParams.SpecialParameters.ContainsKey("HTTP-NavigateString"))
					{
						navigateString = m_ConnectionParams.SpecialParameters["HTTP-NavigateString"].ToString();
					}

					// how can guacamole be started?
					if (m_ConnectionParams.SpecialParameters.ContainsKey("HTTP-Guacamole"))
					{
						// The Guacamole settings apply only if the engine also implements
						// ICustomBrowserGuacamole; other engines ignore the HTTP-Guacamole key.
						global::PlugInHttp.Interfaces.ICustomBrowserGuacamole guacBrowserAccess = m_CustomBrowser as global::PlugInHttp.Interfaces.ICustomBrowserGuacamole;
						if (guacBrowserAccess != null)
						{
							// when using guacamole we don't want to support extensions
							repositoryItemTextEdit1.ReadOnly = true;
							// These changes depend on the fields made by CreateMenuItems.
							// FixHttpMenu later sets btnHttpBack and btnHttpForward from the
							// browser's history, which can enable them again.
							btnHttpBack.Enabled = false;
							btnHttpForward.Enabled = false;
							btnHttpRefresh.Enabled = false;
							btnHttpHome.Enabled = false;
							btnAquireFields.Enabled = false;
							btnFillFields.Enabled = false;
							// set guacamole specific properties
							guacBrowserAccess.GuacamoleSession = true;
							guacBrowserAccess.GuacamoleString = navigateString;
						}
					}
				}

				// initialize control with default connect params
				m_CustomBrowser.Initialize(this, m_ConnectionParams, m_CredentialsParams, m_HttpProperties);

				// observe navigate events
				m_CustomBrowser.OnUrlChanged += new UrlChangedEventHandlerDelegate(DocumentCompleted);

				// pass disconnect event to main container
				m_CustomBrowser.OnDisconnected += OnDisconnected;

				// Set before the control is added so a later Connect skips rebuilding even if only
				// the final layout steps fail.
				m_BrowserInitialized = true;
				// Fill docking makes the browser take all of this control's client area.
				m_CustomBrowser.BrowserControl.Dock = DockStyle.Fill;

				// add to control list
				this.Controls.Add(m_CustomBrowser.BrowserControl);
				
				this.Refresh();
			}
			catch (Exception ex)
			{
				// Any exception during setup, including one from the engine plugin, becomes an
				// error message and a false result; Connect then does not navigate.
				MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, string.Format(Properties.Resources.HttpClient_InitError, type.ToString()), ex);
				return false;
			}
			finally
			{
				// Runs on every exit, including the early false return and the catch, so the wait
				// cursor never stays on.
				this.Cursor = Cursors.Default;
			}

			return true;
		}

		// when the page has loaded check if the browser is directed to the wanted url!
		private void DocumentCompleted(string url)
		{
			// if all went well then the connection is successful
			if (!url.ToLower().Trim().Contains("about:blank") && url.Trim() != string.Empty)
			{
				if (this.OnConnected != null && !m_connectedSent)
				{
					m_connectedSent = true;
					this.OnConnected();
				}
			}

			// recreate menu items in the event that that authentication page has changed
			FixHttpMenu();
		}

		/// <summary>
		/// Gets the value that defines whether the connected event occurs after dock/undock
		/// </summary>
		public bool CloseOnDisconnect
		{
			// No setter; only Reconnect changes the value, for as long as GoHome runs.
			get { return m_CloseOnDisconnect; }
		}

		public bool ConnectUsingExistingPosition
		{
			get
			{
				return m_ConnectUsingExistingPosition;
			}
			set
			{
				m_ConnectUsingExistingPosition = value;
			}
		}

		/// <summary>
		/// Directly connects to the host destination.
		/// </summary>
		public bool Reconnect()
		{
			// The finally-free order means that if GoHome throws, the flag stays false.
			m_CloseOnDisconnect = false;
			GoHome();
			m_CloseOnDisconnect = true;

			return true;
		}

		#endregion

		#region interface IClientControl
		/// <summary>
		/// Directly connects to the host with the specified parameters.
		/// </summary>
		public bool Connect(ConnectionParameter connParams, CredentialsParameter credParams)
		{
			m_ConnectionParams = connParams;
			m_CredentialsParams = credParams;

			// Takes the HttpConnectionProperties entry from the connection's property list by
			// type; the fields set below change that object.
			m_HttpProperties = (global::PlugInHttp.DataObjects.HttpConnectionProperties)PropertiesHelper.GetPropertyObjectFromList(connParams.Properties, typeof(global::PlugInHttp.DataObjects.HttpConnectionProperties));

			// A global kiosk setting overrides the connection; nothing in this method switches
			// kiosk mode off.
			if (global::PlugInHttp.Helper.HttpConfigDataAccessor.HttpSettings.KioskModeForAll)
			{
				m_HttpProperties.KioskMode = true;
			}


			// - a special connection parameter may force a browser engine --> overwrite default properties
			//
			if (m_ConnectionParams.SpecialParameters != null && m_ConnectionParams.SpecialParameters.ContainsKey("HTTP-BrowserEngine"))
			{
				// Compared in lower case, so "Gecko" and "GECKO" both match. Any value other than
				// default, webview2, gecko or chrome leaves the stored properties unchanged.
				string forcedBrowser = m_ConnectionParams.SpecialParameters["HTTP-BrowserEngine"].ToString();
				// "default" only sets UseStandardBrowser and leaves BrowserType alone;
				// InitializeBrowser then ignores BrowserType.
				if (forcedBrowser.ToLower() == "default") m_HttpProperties.UseStandardBrowser = true;
				if (forcedBrowser.ToLower() == "webview2")
                {
					m_HttpProperties.UseStandardBrowser = false;
					m_HttpProperties.BrowserType = BrowserTypes.WebView2;
                }
				if (forcedBrowser.ToLower() == "gecko")
				{
					m_HttpProperties.UseStandardBrowser = false;
					m_HttpProperties.BrowserType = BrowserTypes.GeckoFX;
				}
				if (forcedBrowser.ToLower() == "chrome")
				{
					m_HttpProperties.UseStandardBrowser = false;
					m_HttpProperties.BrowserType = BrowserTypes.Chrome;
				}
			}

			// Without the "_Edit_" right on the connection's base item, the field-capture button
			// is disabled; field filling stays available.
			if (!DataAccessor.SecurityItemIsAllowedForIdent(connParams.BaseItem, "_Edit_"))
			{
				btnAquireFields.Enabled = false;
			}

			bool success = true;

			// Only the first successful Connect builds the browser; later calls just repeat GoHome
			// with the new parameters.
			if (!m_BrowserInitialized)
			{
				success = InitializeBrowser();
			}

			// Navigation happens only after a successful build, so a failed build leaves the
			// browser unused.
			if (success)
			{
				// show current page from browser
				GoHome();
			}

			return success;
		}


		/// <summary>
		/// Navigates to the home location
		/// </summary>
		private void GoHome()
		{
			// In tab mode SizeX and SizeY keep their current values.
			if (!m_ConnectionParams.DisplayProperties.ShowInTab)
			{
				// if in docking mode take the resolution from connection params
				SizeX = m_ConnectionParams.DisplayProperties.ResolutionX;
				SizeY = m_ConnectionParams.DisplayProperties.ResolutionY;
			}

			// pass over authentication
			if (m_CredentialsParams != null)
			{
				// Both values start empty; that pair is the signal below that the dialog gave
				// nothing.
				string username = string.Empty;
				string password = string.Empty;


				// With prompting on, the dialog asks for the password, with the stored username
				// and domain filled in.
				if (m_CredentialsParams.CredentialsProperties.AlwaysPromptForPassword)
				{
					using (LoginDialog loginDialog = new LoginDialog(m_CredentialsParams.CredentialsProperties.Username, !m_CredentialsParams.CredentialsProperties.AlwaysPromptForPassword ? prileno.vSIT2.vSecureIT2.GetClearTextPassword(m_CredentialsParams.CredentialsProperties.Password) : string.Empty, m_CredentialsParams.CredentialsProperties.Domain, LoginDialog.ActiveFields.Password))
					{
						// A cancelled dialog leaves both values empty, so the stored credentials
						// below are used instead.
						if (loginDialog.ShowDialog() == DialogResult.OK)
						{
							// Example: domain "CORP" and user "admin" give "CORP\admin"; with an
							// empty domain the result is just "admin".
							username = loginDialog.Domain + (loginDialog.Domain != string.Empty ? "\\" : string.Empty) + loginDialog.Username;
							password = loginDialog.Password;
						}
					}
				}

				// Also reached when the dialog returned an empty username and password. The stored
				// password is decrypted only if it is present.
				if (username == string.Empty && password == string.Empty)
				{
					username = m_CredentialsParams.CredentialsProperties.Domain + (m_CredentialsParams.CredentialsProperties.Domain != string.Empty ? "\\" : string.Empty) + m_CredentialsParams.CredentialsProperties.Username;
					// With no stored password, the password stays empty and the authentication
					// call below is skipped.
					if (m_CredentialsParams.CredentialsProperties.Password != null)
					{
						password = prileno.vSIT2.vSecureIT2.GetClearTextPassword(m_CredentialsParams.CredentialsProperties.Password);
					}
				}

				// call authentication method
				if (username != string.Empty && password != string.Empty)
				{
					m_CustomBrowser.AuthenticateUsernamePwd(username, password);
				}
			}

			// not just launch url when opening in new session-tab -
            // some types have their own method of creating the new page!
            string url = this.m_ConnectionParams.ConnectionProperties.Url;
			// An empty Url falls back to the connection's Destination; CurrentUrl applies the same
			// fallback.
			if (url == string.Empty)
			{
				url = this.m_ConnectionParams.ConnectionProperties.Destination;
			}
			// A NewWindowOnly key skips navigation here, so no address is loaded by this method;
			// authentication above has still run.
			if ((m_ConnectionParams.SpecialParameters == null || !m_ConnectionParams.SpecialParameters.ContainsKey("NewWindowOnly")))
			{
				m_CustomBrowser.NavigateUrl((new UriBuilder(url)).Uri.ToString());
			}
		}

		public void GoTo(string url)
		{
			// Passes the address as given, with no Url/Destination fallback or UriBuilder step.
			m_CustomBrowser.NavigateUrl(url);
		}

		/// <summary>
		/// Disconnects from the host.
		/// </summary>
		public void Disconnect()
		{
			// bring down sub windows
			if(m_CustomBrowser.SubWindows != null)
			{
				// Null entries in the sub-window list are skipped; each other window is closed
				// before the main browser is disposed.
				foreach(IConnectionDocument currentConnection in m_CustomBrowser.SubWindows)
				{
					if(currentConnection != null)
					{
						currentConnection.CloseDocument();
					}
				}
			}

			// Kill the browser control window
			m_CustomBrowser.Dispose();
		}

		/// <summary>
		/// Switch to full screen mode.
		/// </summary>
		public void FullScreen()
		{
			// Only raises the event; with no subscriber nothing happens.
			OnRequestGoFullScreen?.Invoke();
		}

		/// <summary>
		/// Leaves full screen mode.
		/// </summary>
		public void LeaveFullScreen()
		{
			OnRequestLeaveFullScreen?.Invoke();
		}


		/// <summary>
		///  Get the width of the screen draw area.
		/// </summary>
		public int DesktopWidth
		{
			// Plain backing store; GoHome overwrites it from the connection's resolution when the
			// connection is not in a tab.
			get { return SizeX; }
			set { SizeX = value; }
		}

		/// <summary>
		///  Get the height of the screen draw area.
		/// </summary>
		public int DesktopHeight
		{
			get { return SizeY; }
			set { SizeY = value; }
		}

		/// <summary>
		///  FOR ASSISTENCE CONNECTIONS ONLY
		///  removes scrollbars if small winsize because of small assistence-widget
		/// </summary>
		public bool SizeAdjusted
		{
			get
			{
				// This control never adjusts its size for small windows.
				return false;
			}
		}
		#endregion



		#region interface IClientControlSaveProperties

		// allow changing the URL during session
		public string CurrentUrl
        {
            get
            {
				// The browser's live address; a blank or "about:blank" page is replaced by the
				// configured address so callers never get the placeholder.
				string tempUrl = m_CustomBrowser.GetCurrentUrl();

				// if we are on the very first page return the one that was passed in connection params
				if (tempUrl.ToLower().Trim().Contains("about:blank") || tempUrl.Trim() == string.Empty)
				{
					// Same Url-then-Destination fallback as GoHome, but without UriBuilder, so a
					// scheme-less Destination is returned unchanged.
					tempUrl = this.m_ConnectionParams.ConnectionProperties.Url;
					if (tempUrl == string.Empty)
					{
						tempUrl = this.m_ConnectionParams.ConnectionProperties.Destination;
					}
				}

				return tempUrl;

            }
			set
			{
				// Navigates directly; the toolbar text is updated later by FixHttpMenu when the
				// browser reports the new address.
				m_CustomBrowser.NavigateUrl(value);
			}
        }

        public bool CanGoBack
        {
            // Read straight from the browser each time; FixHttpMenu copies it into the Back
            // button's Enabled state.
            get { return m_CustomBrowser.CanGoBack; }
        }

        public bool CanGoForward
        {
            get { return m_CustomBrowser.CanGoForward; }
        }

		private void Back()
		{
			// Back, Forward and Home are reached only through the toolbar and context-menu
			// handlers.
			m_CustomBrowser.GoBack();
        }

		private void Forward()
        {
			m_CustomBrowser.GoForward();
        }

		private void Home()
        {
			GoHome();
        }


		#endregion

		#region Public menu helpers

		// Administration
		public List<BarItem> GetAdministrationBarItems(BarManager barManager)
		{
			// Builds fresh items, so the returned list always holds the items the rest of this
			// class updates. The order added below is the order handed to the caller.
			CreateMenuItems(barManager);

			List<BarItem> barItems = new List<BarItem>();
			barItems.Add(btnHttpBack);
			barItems.Add(btnHttpForward);
			barItems.Add(btnHttpRefresh);
			barItems.Add(btnHttpHome);
			barItems.Add(btnAquireFields);
			barItems.Add(btnFillFields);

			// Registers the editor once with the bar manager so the URL box can show it.
			if (!barManager.RepositoryItems.Contains(repositoryItemTextEdit1))
			{
				barManager.RepositoryItems.Add(repositoryItemTextEdit1);
			}
			barItems.Add(txtHttpUrl);

			return barItems;
		}


		public List<DevExpress.Utils.Menu.DXMenuItem> AdministrationContextMenuItems
		{
			get
			{
				// Built fresh on every read; Back and Forward copy the toolbar buttons' current
				// Enabled state, while the other entries are always enabled.
				List<DevExpress.Utils.Menu.DXMenuItem> adminMenuItems = new List<DevExpress.Utils.Menu.DXMenuItem>();

				DXSubMenuItem items = new DXSubMenuItem(Properties.Resources.MenuItem_Administration);
				items.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Protocol_Http;

				DevExpress.Utils.Menu.DXMenuItem menuBack = new DevExpress.Utils.Menu.DXMenuItem(Properties.Resources.Connection_MenuExtension_HTTPBack, new EventHandler(this.btnHttpBack_Click));
				// Depends on btnHttpBack existing, so GetAdministrationBarItems must have run
				// before this property is read.
				menuBack.Enabled = this.btnHttpBack.Enabled;
				DevExpress.Utils.Menu.DXMenuItem menuForward = new DevExpress.Utils.Menu.DXMenuItem(Properties.Resources.Connection_MenuExtension_HTTPForward, new EventHandler(this.btnHttpForward_Click));
				menuForward.Enabled = this.btnHttpForward.Enabled;
				DevExpress.Utils.Menu.DXMenuItem menuRefresh = new DevExpress.Utils.Menu.DXMenuItem(Properties.Resources.Connection_MenuExtension_HTTPRefresh, new EventHandler(this.btnHttpRefresh_Click));
				DevExpress.Utils.Menu.DXMenuItem menuHome = new DevExpress.Utils.Menu.DXMenuItem(Properties.Resources.Connection_MenuExtension_HTTPHome, new EventHandler(this.btnHttpHome_Click));
				DevExpress.Utils.Menu.DXMenuItem menuAquire = new DevExpress.Utils.Menu.DXMenuItem(Properties.Resources.Connection_MenuExtension_AquireFields, new EventHandler(this.btnAquireFields_Click));
				DevExpress.Utils.Menu.DXMenuItem menuFill = new DevExpress.Utils.Menu.DXMenuItem(Properties.Resources.Connection_MenuExtension_FillFields, new EventHandler(this.btnFillFields_Click));

				items.Items.Add(menuBack);
				items.Items.Add(menuForward);
				items.Items.Add(menuRefresh);
				items.Items.Add(menuHome);
				items.Items.Add(menuAquire);
				items.Items.Add(menuFill);

				adminMenuItems.Add(items);

				return adminMenuItems;
			}
		}

		#endregion

		#region Menu event handler

		private void btnHttpBack_Click(object sender, EventArgs e)
		{
			Back();
		}

		private void btnHttpForward_Click(object sender, EventArgs e)
		{
			Forward();
		}

		private void btnHttpRefresh_Click(object sender, EventArgs e)
		{
			m_CustomBrowser.BrowserControl.Refresh();
		}

		private void btnHttpHome_Click(object sender, EventArgs e)
		{
			Home();
		}

		private void btnAquireFields_Click(object sender, EventArgs e)
		{
			// Opened without blocking, owned by this control, with the live browser and the
			// connection's properties and item id.
			Dialogs.AquireHtmlFields aqForm = new Dialogs.AquireHtmlFields(m_CustomBrowser, this.m_HttpProperties, this.m_ConnectionParams.BaseItem.ItemId);
			aqForm.Show(this);
		}

		/// <summary>
		/// FillFields
		/// </summary>
		private async void btnFillFields_Click(object sender, EventArgs e)
		{
            // call async or non async version
            Interfaces.ICustomBrowserFieldAccess accessForm = m_CustomBrowser as Interfaces.ICustomBrowserFieldAccess;
			// If the engine implements both the plain and the async interface, both fill methods
			// run, the plain one first.
			if (accessForm != null)
            {
				accessForm.FillFields();
            }
			// The await lets the UI thread keep running while the async fill completes.
			Interfaces.ICustomBrowserFieldAccessAsync accessFormAsync = m_CustomBrowser as Interfaces.ICustomBrowserFieldAccessAsync;
			if (accessFormAsync != null)
            {
				await accessFormAsync.FillFields();
            }
		}

		/// <summary>
		/// Administrator feature for toolbar and menu actions
		/// </summary>
		private void FixHttpMenu()
		{
			// will login page be displayed?
			bool urlReadOnly = m_ConnectionParams.BaseItem.ItemId.Equals(Guid.Empty) || m_ConnectionParams.BaseItem.ItemId.Equals(ConnectionManager.ID_FOR_INTERNAL_WEBLINKS) || m_ConnectionParams.BaseItem.ItemId.Equals(ConnectionManager.ID_FOR_INTERNAL_HELPLINKS);
			// Kiosk mode makes the URL box read-only for any connection, adding to the unnamed and
			// internal web or help link items.
			if (m_HttpProperties.KioskMode)
			{
				urlReadOnly = true;
			}

			// DocumentCompleted may be called off the UI thread, so every control change here goes
			// through InvokeOnUiThreadIfRequired.
			this.InvokeOnUiThreadIfRequired(() => repositoryItemTextEdit1.ReadOnly = urlReadOnly);

			// check if past login possible
			string url = this.CurrentUrl;
			// Address and history state are read on the calling thread before marshalling, so the
			// queued actions use these captured values and not later ones.
			bool canGoBack = CanGoBack;
			bool canGoForward = CanGoForward;

			// When called off the UI thread these updates are queued with BeginInvoke and may run
			// after this method returns.
			this.InvokeOnUiThreadIfRequired(() => txtHttpUrl.EditValue = url);
			this.InvokeOnUiThreadIfRequired(() => btnHttpBack.Enabled = (canGoBack));
			this.InvokeOnUiThreadIfRequired(() => btnHttpForward.Enabled = (canGoForward));
		}

		#endregion

		public async Task<global::PlugInHttp.DataObjects.HtmlDocumentData> ParseDocument()
        {
			// Starts with an empty field list, so an engine with no field access interface yields
			// no fields rather than null.
			global::PlugInHttp.DataObjects.HtmlDocumentData openPage = new global::PlugInHttp.DataObjects.HtmlDocumentData();
			openPage.Fields = new List<string>();

            // non async field access
            Interfaces.ICustomBrowserFieldAccess accessForm = m_CustomBrowser as Interfaces.ICustomBrowserFieldAccess;
			// The plain interface takes precedence; the async one is tried only when the plain one
			// is missing.
			if (accessForm != null)
			{
				openPage.SubmitButton = accessForm.GetSubmitButtonFromDocument();

				// does page have input fields?
				openPage.Fields = accessForm.GetUsernamePwdFieldsFromDocument();
			}
			else
            {
				// An engine with neither interface returns the empty result built above.
				Interfaces.ICustomBrowser browser = m_CustomBrowser as Interfaces.ICustomBrowser;
				Interfaces.ICustomBrowserFieldAccessAsync accessFormAsync = browser as Interfaces.ICustomBrowserFieldAccessAsync;
				if (accessFormAsync != null)
				{
					openPage.SubmitButton = await accessFormAsync.GetSubmitButtonFromDocument();

					// does page have input fields?
					openPage.Fields = await accessFormAsync.GetUsernamePwdFieldsFromDocument();
				}
			}

			return openPage;
        }

		public void DockControlClosing()
        {
			// http control might have pending navigate event
			if (m_BrowserInitialized && m_CustomBrowser != null)
            {
				// Disposes only the hosted Windows Forms control; the engine object itself is
				// disposed in Disconnect.
				m_CustomBrowser.BrowserControl.Dispose();
			}
		}

	}
}

namespace PlugInHttp.Controls
{
	/// <summary>
	/// Extension to Control class
	/// </summary>
	public static class ControlExtensions
	{
		/// <summary>
		/// Invokes the action on the control's thread if required
		/// </summary>
		/// <param name="control"></param>
		/// <param name="action"></param>
		public static void InvokeOnUiThreadIfRequired(this Control control, Action action)
		{
			// CR: https://stackoverflow.com/questions/1535766/invokerequired-allways-returning-false
			if (control.InvokeRequired)
			{
				// BeginInvoke queues the action on the control's thread and returns at once
				// without waiting for it to run.
				control.BeginInvoke(action);
			}
			else
			{
				// Already on the control's thread, so the action runs at once, before this method
				// returns.
				action();
			}
		}
	}
}
