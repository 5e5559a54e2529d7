/*
 * Queues one thread-pool work item per requested operation. The connection ids of running work are
 * kept in a list guarded by its own lock, so IsAlreadyRequested can be asked from any thread. Run
 * impersonates the connection's credentials, opens the server, runs the operation through Execute
 * and closes the handle. It then drops the id again, whether the work succeeded, failed or threw.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using CloudAdminAPI.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using prileno.vSIT2;

namespace CloudAdminCommon.Access
{
    /// <summary>
    /// Logs off sessions, sends messages to them and shuts down or restarts servers through
    /// the Terminal Services API, under the connection's credentials, on a worker thread. A
    /// server has one request at a time; results and errors are reported as messages.
    /// </summary>
    public class ShutdownManager
    {
        /// <summary>
        /// May hold an id more than once, because log-offs and messages are queued without the
        /// duplicate check; each finished run removes one occurrence, so the id stays until the
        /// last run ends.
        /// </summary>
        private readonly List<Guid> m_Requested = new List<Guid>();

        /// <summary>True while an operation for the connection's server runs.</summary>
        public bool IsAlreadyRequested(Guid connId)
        {
            lock (m_Requested)
            {
                return m_Requested.Contains(connId);
            }
        }

        public void DoOperation(List<SMConnectionItem> items)
        {
            foreach (SMConnectionItem item in items)
            {
                Guid connId = item.ConnectionParameter.BaseItem.ItemId;
                lock (m_Requested)
                {
                    // Only shutdown and restart are refused for a connection that already has work
                    // running, and they are dropped without any message.
                    if (item.Operation != SMOperation.LogOff && item.Operation != SMOperation.SendMessage && m_Requested.Contains(connId))
                        continue;
                    // The id is added before queueing so that a call made right after this one
                    // already sees it.
                    m_Requested.Add(connId);
                }
                ThreadPool.QueueUserWorkItem(state => Run(item));
            }
        }

        private void Run(SMConnectionItem item)
        {
            ConnectionParameter connParams = item.ConnectionParameter;
            string server = connParams.ConnectionProperties.Destination;
            try
            {
                using (ImpersonateUser impersonation = CreateImpersonation(connParams))
                {
                    // Without credentials the work runs under the process's own account; using
                    // accepts the null and skips Dispose.
                    if (impersonation != null)
                        impersonation.Impersonate();
                    IntPtr handle = WtsApiWrapper.WTSOpenServer(server);
                    try
                    {
                        if (!Execute(handle, item))
                        {
                            MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, connParams.BaseItem.Text,
                                string.Format("{0} on {1} failed (error {2}).", item.Operation, server, Marshal.GetLastWin32Error()));
                            // Returning here still closes the handle, ends the impersonation and
                            // removes the id through the finally blocks, and it skips the success
                            // message.
                            return;
                        }
                    }
                    finally
                    {
                        WtsApiWrapper.WTSCloseServer(handle);
                    }
                }
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, connParams.BaseItem.Text,
                    string.Format("{0} on {1} done.", item.Operation, server));
            }
            catch (Exception ex)
            {
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, connParams.BaseItem.Text,
                    string.Format("{0} on {1} failed.", item.Operation, server), ex);
            }
            finally
            {
                lock (m_Requested)
                {
                    // Uses the same ItemId that DoOperation added, so additions and removals stay
                    // balanced.
                    m_Requested.Remove(connParams.BaseItem.ItemId);
                }
            }
        }

        private static bool Execute(IntPtr handle, SMConnectionItem item)
        {
            switch (item.Operation)
            {
                case SMOperation.LogOff:
                    return WtsApiWrapper.WTSLogoffSession(handle, item.SessionId, item.Wait);
                case SMOperation.SendMessage:
                    int response;
                    string title = ProgramName.Fullname;
                    string message = item.Message ?? string.Empty;
                    // The lengths are in bytes, two per UTF-16 character, so a title of 10
                    // characters passes 20; style and timeout are passed as 0.
                    return WtsApiWrapper.WTSSendMessage(handle, item.SessionId, title, title.Length * 2, message, message.Length * 2, 0, 0, out response, item.Wait);
                case SMOperation.Shutdown:
                    return WtsApiWrapper.WTSShutdownSystem(handle, WtsApiWrapper.WTS_WSD_POWEROFF);
                // Any operation other than log-off, message and shutdown restarts the server.
                default:
                    return WtsApiWrapper.WTSShutdownSystem(handle, WtsApiWrapper.WTS_WSD_REBOOT);
            }
        }

        /// <summary>The credentials of the connection as impersonation; null when it has none.</summary>
        private static ImpersonateUser CreateImpersonation(ConnectionParameter connParams)
        {
            CredentialsParameter credentials = connParams.CredentialsParameter;
            if (credentials == null || credentials.CredentialsProperties == null || string.IsNullOrEmpty(credentials.CredentialsProperties.Username))
                return null;
            CredentialsProperties props = credentials.CredentialsProperties;
            string user = string.IsNullOrEmpty(props.Domain) ? props.Username : props.Domain + "\\" + props.Username;
            // The stored password is turned into clear text only here, and a null password becomes
            // an empty string.
            return new ImpersonateUser(user, props.Password != null ? vSecureIT2.GetClearTextPassword(props.Password) : string.Empty);
        }
    }
}
