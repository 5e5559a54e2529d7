/*
 * Turns a connect request into an open connection document and tracks that document until it
 * closes. Requests by item id are turned into connection parameters. The core Connect applies the
 * options, runs the credential and property plug-in hooks, enforces the single-instance and
 * maximum-count settings, and calls Open. Open adds the document through the panel and subscribes
 * to its events. After that, the document's own events drive the state: Connected writes history
 * and starts the post application, Disconnected writes history, and Closing removes the document
 * from the list and the overview.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminDataAccess;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Access
{
    /// <summary>
    /// The connecting: opens connection documents through the connection panel (the desktop),
    /// applies the connect options, lets plug-ins resolve external credentials and override
    /// connection properties, keeps the list of open documents, writes the connection history
    /// and tells the desktop and the overview about connects and disconnects.
    /// </summary>
    public partial class ConnectionManager
    {
        /// <summary>
        /// Null until Initialize is called; the core Connect returns false while it is null.
        /// </summary>
        private IConnectionPanel m_ConnectionPanel;
        /// <summary>
        /// Optional; every use checks for null, so connections work before the overview exists.
        /// </summary>
        private IOverviewDocument m_OverviewDocument;
        /// <summary>
        /// Documents that Open added and that have not yet raised DocumentClosing. Open adds to
        /// this list, and Document_Closing and a failed Open remove from it.
        /// </summary>
        private readonly List<IConnectionDocument> m_ConnectionDocuments = new List<IConnectionDocument>();
        /// <summary>
        /// Requests queued by DelayConnect, each with the dock panel it was given. Their options
        /// have already been applied to the parameters.
        /// </summary>
        private readonly List<KeyValuePair<ConnectionParameter, DockPanel>> m_DelayedConnections = new List<KeyValuePair<ConnectionParameter, DockPanel>>();

        /// <summary>Sets the window the connection documents are opened in.</summary>
        public void Initialize(IConnectionPanel connectionPanel)
        {
            m_ConnectionPanel = connectionPanel;
        }

        internal IConnectionPanel ConnectionPanel
        {
            get { return m_ConnectionPanel; }
        }

        /// <summary>Sets the overview that shows a thumbnail of each open connection.</summary>
        public void InitOverviewDocument(IOverviewDocument overviewDocument)
        {
            m_OverviewDocument = overviewDocument;
            // Clicking a thumbnail brings its document to the front.
            overviewDocument.ThumbnailSelected = connDoc => connDoc.SelectDocument();
            // Documents opened before the overview existed get their thumbnails here.
            foreach (IConnectionDocument connDoc in m_ConnectionDocuments)
            {
                overviewDocument.RefreshThumbnail(connDoc);
            }
        }

        /// <summary>The open connection documents.</summary>
        public List<IConnectionDocument> ConnectionDocuments
        {
            // Returns a copy, so DisconnectAll, ReconnectAll and other callers can loop over it
            // while Document_Closing removes documents from the inner list.
            get { return new List<IConnectionDocument>(m_ConnectionDocuments); }
        }

        #region connect

        public bool Connect(Guid itemId)
        {
            return Connect(itemId, new ConnectionOptions());
        }

        public bool Connect(Guid itemId, ConnectionOptions options)
        {
            IConnectionDocument connDoc;
            return Connect(itemId, options, out connDoc, null);
        }

        public void Connect(List<Guid> itemIds, ConnectionOptions options)
        {
            // Each item connects on its own; a failed item is not reported here and does not stop
            // the rest.
            foreach (Guid itemId in itemIds)
            {
                Connect(itemId, options);
            }
        }

        /// <summary>
        /// Connects the item: a connection opens a document (in dockPanel when given), an
        /// application is started. False when the item cannot be opened.
        /// </summary>
        public bool Connect(Guid itemId, ConnectionOptions options, out IConnectionDocument connDoc, DockPanel dockPanel)
        {
            connDoc = null;
            IBaseItem item = DataAccessor.BaseItemGet(itemId);
            // An id with no stored item gives false.
            if (item == null)
                return false;
            if (item.NodeTypeId == NodeTypeIds.Application)
                return ExtAppManagerAccessor.ExtAppManager.Start(itemId, Guid.Empty, false);
            if (item.NodeTypeId != NodeTypeIds.Connection)
                return false;
            // If no connection parameters come back, the core Connect returns false because they
            // are null.
            return Connect(StandardItemHelper.GetConnection(itemId, false), options, out connDoc, dockPanel);
        }

        public bool Connect(ConnectionParameter connParams)
        {
            IConnectionDocument connDoc;
            return Connect(connParams, new ConnectionOptions(), out connDoc, null);
        }

        public bool Connect(ConnectionParameter connParams, ref IConnectionDocument connDoc)
        {
            // a connection a plug-in opens (e.g. a browser's new window) names its protocol in its connection properties
            if (connParams != null)
                connParams.Protocol = connParams.ConnectionProperties.Protocol;
            return Connect(connParams, new ConnectionOptions(), out connDoc, null);
        }

        public bool Connect(ConnectionParameter connParams, ConnectionOptions options, DockPanel dockPanel)
        {
            IConnectionDocument connDoc;
            return Connect(connParams, options, out connDoc, dockPanel);
        }

        /// <summary>
        /// Connects with the parameters changed by the options. With DelayConnect the connect
        /// waits for StartDelayedConnections (connDoc stays null); with StartPseudoConnApp the
        /// application ExtAppId is started for the connection instead.
        /// </summary>
        public bool Connect(ConnectionParameter connParams, ConnectionOptions options, out IConnectionDocument connDoc, DockPanel dockPanel)
        {
            connDoc = null;
            if (connParams == null || m_ConnectionPanel == null)
                return false;
            // Options go onto the parameters before any branch, so a queued connection is stored
            // already changed and the pseudo application sees the changed parameters. Null options
            // are treated as a new default ConnectionOptions.
            ApplyOptions(connParams, options ?? new ConnectionOptions());
            if (options != null && options.StartPseudoConnApp)
                return ExtAppManagerAccessor.ExtAppManager.Start(options.ExtAppId, connParams.BaseItem.ItemId, false);
            if (options != null && options.DelayConnect)
            {
                // Queued without resolving credentials, running overrides, writing quick connect
                // history or checking the single-instance and maximum settings.
                // StartDelayedConnections later calls Open directly. Returns true even though
                // nothing is open yet.
                m_DelayedConnections.Add(new KeyValuePair<ConnectionParameter, DockPanel>(connParams, dockPanel));
                return true;
            }
            if (options != null && options.SetCreds && options.CredentialsId != Guid.Empty)
                ContextMenuBuilder.AddLastUsedCredentials(options.CredentialsId);
            // Evaluation short-circuits: when credential resolution fails, the override plug-ins
            // are not asked.
            if (!ResolveExternalCredentials(connParams) || !OverrideConnectProperties(connParams))
                return false;
            // The history is written before the limit checks, so a quick connection that the
            // maximum refuses still appears in the history.
            if (connParams.QuickConnect && !connParams.DoNotAddQCItem)
                AddQuickConnectItem(connParams);

            ConnectionSettings settings = ConfigDataAccessor.ConnectionSettings;
            // Parameters without an item id (Guid.Empty) never match an open document.
            if (settings.PreventMultipleConnections && connParams.BaseItem.ItemId != Guid.Empty)
            {
                List<IConnectionDocument> opened = GetOpenedConnections(connParams.BaseItem.ItemId);
                if (opened.Count > 0)
                {
                    // The existing document is selected and returned with true, as if it had just
                    // connected.
                    connDoc = opened[0];
                    connDoc.SelectDocument();
                    return true;
                }
            }
            // A value of zero or less means no limit. For example, with a maximum of 5 and 5
            // documents open, 5 >= 5 refuses the sixth with a warning.
            if (settings.MaximumOpenConnections > 0 && m_ConnectionDocuments.Count >= settings.MaximumOpenConnections)
            {
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Warning, connParams.BaseItem.Text,
                    string.Format("The maximum of {0} open connections is reached.", settings.MaximumOpenConnections));
                return false;
            }
            // Open returns null after cleaning up a failed start, so a non-null result means
            // success.
            connDoc = Open(connParams, dockPanel);
            return connDoc != null;
        }

        /// <summary>Connects the connections queued with DelayConnect.</summary>
        public void StartDelayedConnections()
        {
            // The queue is copied and cleared first, so the loop runs on a snapshot and the queue
            // is empty afterwards whatever happens.
            List<KeyValuePair<ConnectionParameter, DockPanel>> delayed = new List<KeyValuePair<ConnectionParameter, DockPanel>>(m_DelayedConnections);
            m_DelayedConnections.Clear();
            foreach (KeyValuePair<ConnectionParameter, DockPanel> connection in delayed)
            {
                // A connection whose credential or override step fails is dropped, not queued
                // again.
                if (ResolveExternalCredentials(connection.Key) && OverrideConnectProperties(connection.Key))
                    Open(connection.Key, connection.Value);
            }
        }

        public void ClearDelayedConnections()
        {
            m_DelayedConnections.Clear();
        }

        /// <summary>Opens the address in a browser tab (e.g. the order page of the licence).</summary>
        public void OpenUrlInTab(string url, string title)
        {
            ConnectionParameter connParams = new ConnectionParameter(ID_FOR_INTERNAL_WEBLINKS);
            connParams.BaseItem.Text = title;
            // Protocol is set both on the parameters and on their connection properties, because
            // the Connect overload called below does not copy one to the other.
            connParams.Protocol = ConnectionProtocols.HTTP;
            connParams.ConnPlace = ConnectionPlace.Tab;
            connParams.ConnectionProperties.Protocol = ConnectionProtocols.HTTP;
            connParams.ConnectionProperties.Url = url;
            // The result is ignored; a refused or failed tab shows only through the messages the
            // Connect path writes.
            Connect(connParams);
        }

        #endregion

        #region disconnect and reconnect

        public void Disconnect(IConnectionDocument connDoc)
        {
            try
            {
                connDoc.Disconnect();
            }
            catch (Exception ex)
            {
                // a document whose client never started has nothing to disconnect: it is closed
                TraceHelper.LogTraceEntry("Disconnect failed - " + connDoc.Title + " - " + ex.Message);
                connDoc.CloseDocument();
            }
        }

        /// <summary>Disconnects every open connection; with confirm set the user is asked first.</summary>
        public void DisconnectAll(bool confirm)
        {
            // The dialog is owned by the main window when a desktop exists and has no owner
            // otherwise; any answer but Yes cancels.
            if (confirm && XtraMessageBox.Show(DesktopAccessor.DesktopInterface != null ? DesktopAccessor.DesktopInterface.MainWindow : null,
                    "Disconnect all open connections?", ProgramName.Fullname, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            foreach (IConnectionDocument connDoc in ConnectionDocuments)
            {
                Disconnect(connDoc);
            }
        }

        /// <summary>
        /// Connects the document again: with the given credentials, otherwise (when the settings
        /// say so) with the credentials assigned to the item now, and with the options applied.
        /// A client that reconnects itself (IClientControlReconnect) does so in its window, with
        /// the credentials, when the settings keep the window (ReconnectUseSameWindow); otherwise
        /// its document is closed and the connection opened anew.
        /// </summary>
        public void Reconnect(IConnectionDocument connDoc, CredentialsParameter credentials, ConnectionOptions options)
        {
            ConnectionParameter connParams = connDoc.ConnectionParameter;
            // Explicit credentials take precedence. With neither explicit credentials nor the
            // setting, the parameters keep the credentials they had.
            if (credentials != null)
            {
                connParams.CredentialsParameter = credentials;
            }
            else if (ConfigDataAccessor.ConnectionSettings.OnReconnectUseAssignedCreds && connParams.BaseItem.ItemId != Guid.Empty)
            {
                // Read again from storage so that credentials changed on the item since the
                // connect are used. If the item is gone (null), the old credentials stay.
                ConnectionParameter stored = StandardItemHelper.GetConnection(connParams.BaseItem.ItemId, false);
                if (stored != null)
                    connParams.CredentialsParameter = stored.CredentialsParameter;
            }
            if (options != null)
            {
                // The options change the open document's own parameters object, so the changes are
                // kept for later reconnects and for the saved state.
                ApplyOptions(connParams, options);
                if (options.SetCreds && options.CredentialsId != Guid.Empty)
                    ContextMenuBuilder.AddLastUsedCredentials(options.CredentialsId);
            }
            // Only credential resolution runs here; the override plug-ins run again only on the
            // reopen path, because it goes through Connect.
            if (!ResolveExternalCredentials(connParams))
                return;
            try
            {
                IClientControlReconnect client = connDoc.ClientControl as IClientControlReconnect;
                // There are three paths: the client reconnects in place, the document is
                // disconnected and a new one is opened, or the same document connects again with
                // the parameters.
                if (client != null && ConfigDataAccessor.ConnectionSettings.ReconnectUseSameWindow)
                {
                    // Only clients that accept credentials receive them; other clients reconnect
                    // with what they already hold.
                    if (connDoc.ClientControl is IClientControlReconnectSetCreds)
                        ((IClientControlReconnectSetCreds)connDoc.ClientControl).ReconnectCredentials = connParams.CredentialsParameter;
                    client.Reconnect();
                    return;
                }
                if (client != null)
                {
                    connDoc.Disconnect();
                    IConnectionDocument reopened;
                    // Null options are passed because the options were already applied above; the
                    // new document is not returned to the caller.
                    Connect(connParams, null, out reopened, null);
                    return;
                }
                connDoc.Disconnect();
                // Clients without reconnect support reuse the same document object.
                connDoc.Connect(connParams);
            }
            catch (Exception ex)
            {
                // A failure on any path is reported as a message, not thrown.
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, connParams.BaseItem.Text, ex.Message, ex);
            }
        }

        public void ReconnectAll()
        {
            foreach (IConnectionDocument connDoc in ConnectionDocuments)
            {
                // With null credentials and options, each document picks up assigned credentials
                // only when OnReconnectUseAssignedCreds is set.
                Reconnect(connDoc, null, null);
            }
        }

        #endregion

        #region open connections

        /// <summary>True when a connection (or, with includeApplications, also an application) is open.</summary>
        public bool HasOpenedConnection(bool includeApplications)
        {
            return m_ConnectionDocuments.Count > 0 || (includeApplications && ExtAppManagerAccessor.ExtAppManager.OpenApplications.Count > 0);
        }

        public List<IConnectionDocument> GetOpenedConnections(Guid itemId)
        {
            return m_ConnectionDocuments.FindAll(cp => cp.ConnectionParameter.BaseItem.ItemId == itemId);
        }

        public List<IConnectionDocument> GetOpenedConnections(ConnectionProtocols protocol)
        {
            return m_ConnectionDocuments.FindAll(cp => cp.ConnectionParameter.Protocol == protocol);
        }

        /// <summary>Ids of the items that have an open connection (each once).</summary>
        public List<Guid> GetOpenedConnIds()
        {
            List<Guid> ids = new List<Guid>();
            foreach (IConnectionDocument connDoc in m_ConnectionDocuments)
            {
                Guid id = connDoc.ConnectionParameter.BaseItem.ItemId;
                // Empty ids are skipped, and Contains keeps each id once. For example, two
                // documents of item A and one of item B give [A, B].
                if (id != Guid.Empty && !ids.Contains(id))
                    ids.Add(id);
            }
            return ids;
        }

        /// <summary>Brings the first open connection of the item to the front.</summary>
        public void Select(Guid itemId)
        {
            List<IConnectionDocument> opened = GetOpenedConnections(itemId);
            if (opened.Count > 0)
                opened[0].SelectDocument();
        }

        /// <summary>What is needed to open the document's connection again (e.g. when the program starts).</summary>
        public ConnStateParams GetConnStateParamsFromConnectionDocument(IConnectionDocument connDoc)
        {
            ConnectionParameter connParams = connDoc.ConnectionParameter;
            ConnStateParams state = new ConnStateParams
            {
                ItemId = connParams.BaseItem.ItemId,
                TabId = connDoc.DockPanel != null ? connDoc.DockPanel.ID : Guid.Empty,
                CredId = connParams.CredentialsParameter != null && connParams.CredentialsParameter.BaseItem != null ? connParams.CredentialsParameter.BaseItem.ItemId : Guid.Empty,
                Monitor = connParams.MonitorId,
                Place = connParams.ConnPlace,
                Protocol = connParams.Protocol
            };
            // Quick connections also store the destination and whether custom credentials were
            // used.
            if (connParams.QuickConnect)
            {
                state.QcServer = connParams.ConnectionProperties.Destination;
                state.QcUseCustomCreds = connParams.UseCustomCredsInQuickConnect;
                if (connParams.UseCustomCredsInQuickConnect)
                {
                    CredentialsProperties creds = connParams.CredentialsParameter.CredentialsProperties;
                    state.QcUser = string.IsNullOrEmpty(creds.Domain) ? creds.Username : creds.Domain + "\\" + creds.Username;
                }
            }
            return state;
        }

        /// <summary>The open connections and applications, to be opened again on the next start.</summary>
        public List<ConnStateParams> GetRestoreConnectionExtAppOptions()
        {
            List<ConnStateParams> list = new List<ConnStateParams>();
            foreach (IConnectionDocument connDoc in m_ConnectionDocuments)
            {
                // Quick connections are left out unless RestoreQcSessions is set.
                if (connDoc.ConnectionParameter.QuickConnect && !ConfigDataAccessor.ConnectionSettings.RestoreQcSessions)
                    continue;
                list.Add(GetConnStateParamsFromConnectionDocument(connDoc));
            }
            foreach (KeyValuePair<IExtAppDocument, ExtAppParameter> application in ExtAppManagerAccessor.ExtAppManager.OpenApplications)
            {
                // Each application document must be a Control for this cast. Its tab is the id of
                // the dock panel holding it, or Guid.Empty when there is none.
                DockPanel panel = DockHelper.GetDockPanelOfControl((Control)application.Key);
                list.Add(new ConnStateParams
                {
                    ItemId = application.Value.BaseItem.ItemId,
                    TabId = panel != null ? panel.ID : Guid.Empty,
                    ExtApp = true,
                    Protocol = ConnectionProtocols.ExtApp
                });
            }
            return list;
        }

        public void CloseAllExtApps()
        {
            ExtAppManagerAccessor.ExtAppManager.CloseAll();
        }

        #endregion

        private IConnectionDocument Open(ConnectionParameter connParams, DockPanel dockPanel)
        {
            // The panel creates the document; a null result means nothing is recorded and no
            // events are subscribed.
            IConnectionDocument connDoc = m_ConnectionPanel.AddNewConnectionDocument(connParams, dockPanel);
            if (connDoc == null)
                return null;
            // The document is listed and subscribed before Connect, so events raised while
            // connecting already find it in the list.
            m_ConnectionDocuments.Add(connDoc);
            connDoc.DocumentClosing += Document_Closing;
            connDoc.OnConnected += Document_Connected;
            connDoc.OnDisconnected += Document_Disconnected;
            connDoc.DocumentRefreshThumbnail += Document_RefreshThumbnail;
            // The pre-start application runs before the client connects; the post-start one runs
            // from Document_Connected.
            StartPrePostApp(connParams, false);
            try
            {
                // A false result and an exception lead to the same message and the same clean-up
                // below.
                if (connDoc.Connect(connParams))
                    return connDoc;
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, connParams.BaseItem.Text,
                    string.Format("The connection could not be started (protocol {0}).", connParams.Protocol));
            }
            catch (Exception ex)
            {
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, connParams.BaseItem.Text,
                    string.Format("The connection could not be started (protocol {0}).", connParams.Protocol), ex);
            }
            if (connParams.OnExtendedDisconnect != null)
            {
                // The parameters' extended-disconnect callback, if set, is invoked with them
                // before the document is closed.
                connParams.OnExtendedDisconnect(connParams);
            }
            connDoc.CloseDocument();
            // The document is also removed here; if closing already raised DocumentClosing, Remove
            // finds nothing and changes nothing.
            m_ConnectionDocuments.Remove(connDoc);
            return null;
        }

        private void Document_Closing(IConnectionDocument connDoc)
        {
            // Once removed, the document no longer counts toward the maximum-connections check or
            // the restore list.
            m_ConnectionDocuments.Remove(connDoc);
            if (m_OverviewDocument != null)
                m_OverviewDocument.RemoveThumbnail(connDoc);
        }

        private void Document_Connected(IConnectionDocument connDoc)
        {
            // The flag false writes a connect entry; Document_Disconnected writes the same item
            // with true.
            DataAccessor.AddConnectionHistoryItem(connDoc.ConnectionParameter, false);
            StartPrePostApp(connDoc.ConnectionParameter, true);
            if (DesktopAccessor.DesktopInterface != null)
                DesktopAccessor.DesktopInterface.AddLastConnectedDisconnected(connDoc, true);
            if (m_OverviewDocument != null)
                m_OverviewDocument.RefreshThumbnail(connDoc);
        }

        /// <summary>
        /// Starts the application set to start before the connection (or, with post, once it is
        /// connected): the one of its pre/post applications page, else the one of its connection page.
        /// </summary>
        private static void StartPrePostApp(ConnectionParameter connParams, bool post)
        {
            ConnectionPrePostAppProperties prePost = connParams.ConnectionPrePostAppProperties;
            // The pre/post page takes precedence. When it is missing or its id is Guid.Empty, the
            // connection page is used; for example, an empty PostStartAppId on the pre/post page
            // with one set on the connection page starts the latter.
            Guid appId = prePost == null ? Guid.Empty : post ? prePost.PostStartAppId : prePost.PreStartAppId;
            if (appId == Guid.Empty && connParams.ConnectionProperties != null)
                appId = post ? connParams.ConnectionProperties.PostStartAppId : connParams.ConnectionProperties.PreStartAppId;
            if (appId != Guid.Empty)
                ExtAppManagerAccessor.ExtAppManager.Start(appId, connParams.BaseItem.ItemId, false);
        }

        private void Document_Disconnected(IConnectionDocument connDoc)
        {
            DataAccessor.AddConnectionHistoryItem(connDoc.ConnectionParameter, true);
            if (DesktopAccessor.DesktopInterface != null)
                DesktopAccessor.DesktopInterface.AddLastConnectedDisconnected(connDoc, false);
        }

        private void Document_RefreshThumbnail(IConnectionDocument connDoc)
        {
            if (m_OverviewDocument != null)
                m_OverviewDocument.RefreshThumbnail(connDoc);
        }

        /// <summary>
        /// Puts the quick connection first in the quick connect history (when the history is
        /// kept); an entry with the same server, protocol and credentials moves up. The desktop's
        /// quick connect panel then offers the list again.
        /// </summary>
        private void AddQuickConnectItem(ConnectionParameter connParams)
        {
            if (!ConfigDataAccessor.QuickConnectSettings.SaveQuickConnectHistory)
                return;
            QuickConnectItem item = new QuickConnectItem
            {
                Server = connParams.CustomPort > 0 ? connParams.ConnectionProperties.Destination + ":" + connParams.CustomPort : connParams.ConnectionProperties.Destination,
                Protocol = connParams.Protocol,
                ConnectionPlace = connParams.ConnPlace,
                CredentialsId = connParams.ConnectionCredentialsProperties != null ? connParams.ConnectionCredentialsProperties.CredentialsId : Guid.Empty
            };
            if (connParams.UseCustomCredsInQuickConnect)
            {
                item.CustomUsername = connParams.CustomCredsUserName;
                // The password bytes are stored as Base64 text.
                item.CustomPassword = Convert.ToBase64String(connParams.CredentialsParameter.CredentialsProperties.Password);
            }
            InternalSettings settings = ConfigDataAccessor.InternalSettings;
            // Entries match on server, protocol and credentials id only, so an entry with a
            // different place or custom user name is still replaced.
            settings.QuickConnectItems.RemoveAll(cp => cp.Server == item.Server && cp.Protocol == item.Protocol && cp.CredentialsId == item.CredentialsId);
            settings.QuickConnectItems.Insert(0, item);
            // The edited settings object is assigned back through the accessor before the panel
            // refreshes its list.
            ConfigDataAccessor.InternalSettings = settings;
            m_ConnectionPanel.RefreshQuickConnect();
        }

        private static void ApplyOptions(ConnectionParameter connParams, ConnectionOptions options)
        {
            // Each value is applied only when its Set flag is on. DoNotSetLocation and
            // SpecialParams apply whenever they are given.
            if (options.SetPlace)
                connParams.ConnPlace = options.Place;
            if (options.SetMonitor)
                connParams.MonitorId = options.Monitor;
            if (options.SetProtocol)
                connParams.Protocol = options.Protocol;
            if (options.SetCreds)
                connParams.CredentialsParameter = options.CredentialsId == Guid.Empty ? null : StandardItemHelper.GetCredentials(options.CredentialsId);
            if (options.DoNotSetLocation)
                connParams.DoNotSetLocation = true;
            if (options.SpecialParams != null)
            {
                foreach (KeyValuePair<string, object> param in options.SpecialParams)
                {
                    // Special parameters are added or overwritten by key; keys not in the options
                    // keep their values.
                    connParams.SpecialParameters[param.Key] = param.Value;
                }
            }
        }

        /// <summary>
        /// Credentials synced from a password store (ExternalSystem set) are read from it by the
        /// plug-in of that store. False (with a message) when the store reports an error.
        /// </summary>
        private static bool ResolveExternalCredentials(ConnectionParameter connParams)
        {
            CredentialsParameter credentials = connParams.CredentialsParameter;
            // There is nothing to resolve when there are no credentials or no external system is
            // named.
            if (credentials == null || credentials.CredentialsProperties == null || string.IsNullOrEmpty(credentials.CredentialsProperties.ExternalSystem))
                return true;
            foreach (IPlugInResolveCredExternal plugIn in PlugInAccessor.GetPlugIns<IPlugInResolveCredExternal>())
            {
                CredentialsProperties props = credentials.CredentialsProperties;
                string errorMessage = string.Empty;
                // props is passed by ref so the plug-in can replace the credential properties.
                string result = plugIn.GetCredentials(props.ExternalSystem, credentials.BaseItem, ref props, ref errorMessage);
                // An empty result means this plug-in did not handle the store, so the next one is
                // asked; the first plug-in that returns a result decides.
                if (string.IsNullOrEmpty(result))
                    continue;
                // The returned properties are kept even when an error message comes back.
                credentials.CredentialsProperties = props;
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, connParams.BaseItem.Text, errorMessage);
                    return false;
                }
                return true;
            }
            // When no plug-in handles the store, the connection goes on with the credentials as
            // they are.
            return true;
        }

        /// <summary>Lets the plug-ins change the connection (e.g. a tunnel); false when the responsible plug-in fails.</summary>
        private static bool OverrideConnectProperties(ConnectionParameter connParams)
        {
            foreach (IPlugInConnectPropertiesOverride plugIn in PlugInAccessor.GetPlugIns<IPlugInConnectPropertiesOverride>())
            {
                // The first plug-in that reports it was used decides the outcome, and later
                // plug-ins are not asked; if none is used, the connection goes on.
                bool pluginUsed = false;
                bool result = plugIn.ConnectPropertiesOverride(connParams, ref pluginUsed);
                if (pluginUsed)
                    return result;
            }
            return true;
        }
    }
}
