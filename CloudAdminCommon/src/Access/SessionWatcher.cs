using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;

namespace CloudAdminCommon.Access
{
    /// <summary>
    /// Keeps the user sessions of the remote desktop servers of the open RDP connections, read
    /// through the Terminal Services API, and reports changes (SessionListChanged). Where the API
    /// does not exist the read fails with an error message per connection.
    /// </summary>
    public class SessionWatcher
    {
        private readonly Dictionary<Guid, List<SessionItem>> m_Sessions = new Dictionary<Guid, List<SessionItem>>();
        private readonly object m_Lock = new object();
        private Timer m_Timer;

        public static SessionWatcher Instance { get; } = new SessionWatcher();

        /// <summary>Raised (on a worker thread) with the connection id when its session list changed.</summary>
        public event Action<Guid> SessionListChanged;

        /// <summary>Forgets all sessions and stops watching (a new environment starts).</summary>
        public void Reset()
        {
            lock (m_Lock)
            {
                m_Sessions.Clear();
            }
            if (m_Timer != null)
            {
                m_Timer.Dispose();
                m_Timer = null;
            }
        }

        /// <summary>
        /// Reads the sessions of the open connections every SessionRefreshInterval seconds of the
        /// connection settings; an interval of 0 turns the watching off.
        /// </summary>
        public void StartWatching()
        {
            int seconds = ConfigDataAccessor.ConnectionSettings.SessionRefreshInterval;
            if (m_Timer != null)
                m_Timer.Dispose();
            m_Timer = null;
            if (seconds <= 0)
                return;
            m_Timer = new Timer(state => Refresh(ConnectionManagerAccessor.ConnectionManager.GetOpenedConnIds()), null, seconds * 1000, seconds * 1000);
        }

        /// <summary>The last read sessions of the connection (an empty list when none were read).</summary>
        public List<SessionItem> GetSessions(Guid connId)
        {
            lock (m_Lock)
            {
                List<SessionItem> sessions;
                return m_Sessions.TryGetValue(connId, out sessions) ? new List<SessionItem>(sessions) : new List<SessionItem>();
            }
        }

        /// <summary>
        /// Reads the sessions of the connections on a worker thread, then calls completed with
        /// the error text per connection; with showErrors the errors are also reported as messages.
        /// </summary>
        public void RefreshMultiple(List<Guid> connIds, SessionWatcherRefreshCompletedDelegate completed, bool showErrors, object userParam)
        {
            List<Guid> ids = new List<Guid>(connIds);
            ThreadPool.QueueUserWorkItem(state =>
            {
                Hashtable errors = Refresh(ids);
                if (showErrors)
                {
                    foreach (Guid id in ids)
                    {
                        string error = (string)errors[id];
                        if (!string.IsNullOrEmpty(error))
                            CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(null, CloudAdminAPI.Access.MessageTypes.Warning, error);
                    }
                }
                if (completed != null)
                    completed(ids, errors, userParam);
            });
        }

        /// <summary>
        /// Reads the sessions of one connection, as RefreshMultiple does; userParam (e.g. the id of
        /// the session to show) is handed on to completed. With showErrors set the error is also
        /// reported as a message. The sessions are always read with their details (client,
        /// state, protocol), so detailed asks for nothing more.
        /// </summary>
        public void RefreshOne(Guid connId, SessionWatcherRefreshCompletedDelegate completed, bool showErrors, object userParam, bool detailed)
        {
            RefreshMultiple(new List<Guid> { connId }, completed, showErrors, userParam);
        }

        private Hashtable Refresh(List<Guid> connIds)
        {
            Hashtable errors = new Hashtable();
            foreach (Guid connId in connIds)
            {
                string error;
                List<SessionItem> sessions = ReadSessions(connId, out error);
                errors[connId] = error;
                if (sessions == null)
                    continue;
                bool changed;
                lock (m_Lock)
                {
                    List<SessionItem> old;
                    changed = !m_Sessions.TryGetValue(connId, out old) || !SameSessions(old, sessions);
                    m_Sessions[connId] = sessions;
                }
                if (changed && SessionListChanged != null)
                    SessionListChanged(connId);
            }
            return errors;
        }

        private static bool SameSessions(List<SessionItem> a, List<SessionItem> b)
        {
            if (a.Count != b.Count)
                return false;
            for (int i = 0; i < a.Count; i++)
            {
                if (a[i].SessionID != b[i].SessionID || a[i].SessionState != b[i].SessionState || a[i].UserName != b[i].UserName)
                    return false;
            }
            return true;
        }

        /// <summary>The user sessions on the server of the RDP connection; null with the reason when they cannot be read.</summary>
        private static List<SessionItem> ReadSessions(Guid connId, out string error)
        {
            error = string.Empty;
            ConnectionParameter connParams = StandardItemHelper.GetConnectionOnlyWithConnectionProps(connId);
            if (connParams == null || connParams.Protocol != ConnectionProtocols.RDP)
                return new List<SessionItem>();
            string server = connParams.ConnectionProperties.Destination;
            try
            {
                IntPtr handle = WtsApiWrapper.WTSOpenServer(server);
                try
                {
                    IntPtr buffer = IntPtr.Zero;
                    int count = 0;
                    if (!WtsApiWrapper.WTSEnumerateSessions(handle, 0, 1, ref buffer, ref count))
                    {
                        error = string.Format("The sessions of {0} could not be read (error {1}).", server, Marshal.GetLastWin32Error());
                        return null;
                    }
                    List<SessionItem> sessions = new List<SessionItem>();
                    int size = Marshal.SizeOf(typeof(WtsApiWrapper.WTS_SESSION_INFO));
                    for (int i = 0; i < count; i++)
                    {
                        WtsApiWrapper.WTS_SESSION_INFO info = (WtsApiWrapper.WTS_SESSION_INFO)Marshal.PtrToStructure(buffer + i * size, typeof(WtsApiWrapper.WTS_SESSION_INFO));
                        string user = WtsApiWrapper.QuerySessionInformation(handle, info.SessionID, WtsApiWrapper.WTS_INFO_CLASS.WTSUserName);
                        if (string.IsNullOrEmpty(user))
                            continue;
                        string protocol = WtsApiWrapper.QuerySessionInformation(handle, info.SessionID, WtsApiWrapper.WTS_INFO_CLASS.WTSClientProtocolType);
                        int protocolNumber;
                        sessions.Add(new SessionItem
                        {
                            SessionID = info.SessionID,
                            UserName = user,
                            ClientName = WtsApiWrapper.QuerySessionInformation(handle, info.SessionID, WtsApiWrapper.WTS_INFO_CLASS.WTSClientName) ?? string.Empty,
                            SessionState = (SessionState)info.State,
                            ClientProtocolType = int.TryParse(protocol, out protocolNumber) ? (SessionItem.ProtocolType)protocolNumber : SessionItem.ProtocolType.Console
                        });
                    }
                    WtsApiWrapper.WTSFreeMemory(buffer);
                    return sessions;
                }
                finally
                {
                    WtsApiWrapper.WTSCloseServer(handle);
                }
            }
            catch (DllNotFoundException)
            {
                error = string.Format("The sessions of {0} cannot be read here: the Terminal Services API is not available.", server);
                return null;
            }
            catch (EntryPointNotFoundException)
            {
                error = string.Format("The sessions of {0} cannot be read here: the Terminal Services API is not available.", server);
                return null;
            }
        }
    }
}
