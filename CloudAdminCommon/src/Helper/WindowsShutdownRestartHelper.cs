/*
 * Turns the server commands into operations for the shutdown manager. Each public method narrows
 * and deduplicates the target connections and asks the user where needed. For session-based
 * commands it has SessionWatcher re-read the sessions; the work then continues in the completion
 * callback, which picks sessions from the fresh data and hands all operations to DoOperation in
 * one call. Connections that cannot be resolved, that already have an operation running or whose
 * refresh reported an error are skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Interfaces;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// The server commands of connections (restart, shut down, log off all users, message to
    /// all users, log off the own session): asks the user, reads the sessions and hands the
    /// operations to the shutdown manager.
    /// </summary>
    public static class WindowsShutdownRestartHelper
    {
        /// <summary>Restarts (restart set) or shuts down the servers of the connections; with ask the user confirms first.</summary>
        public static void OnShutdownOrRestartServer(List<Guid> connIds, bool ask, bool restart)
        {
            List<SMConnectionItem> items = new List<SMConnectionItem>();
            foreach (Guid connId in connIds)
            {
                // A connection that cannot be resolved is skipped without a message.
                ConnectionParameter connParams = StandardItemHelper.GetConnection(connId, false);
                if (connParams == null)
                    continue;
                // A server already in a shutdown, restart or log off is reported as a warning and
                // left out, so no second operation is queued for it.
                if (ShutdownManagerAccessor.ShutdownManager.IsAlreadyRequested(connId))
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Warning, connParams.BaseItem.Text, "A shutdown, restart or log off of this server is already running.");
                    continue;
                }
                // With ask set, each server gets its own confirmation, and any answer but Yes
                // drops only that server.
                if (ask && XtraMessageBox.Show(string.Format(restart ? "Restart {0}?" : "Shut down {0}?", connParams.BaseItem.Text),
                        ProgramName.Fullname, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    continue;
                items.Add(new SMConnectionItem(connParams, 0, false, null, restart ? SMOperation.Restart : SMOperation.Shutdown));
            }
            // All confirmed servers go to the manager in one call; when none remain, nothing is
            // called.
            if (items.Count > 0)
                ShutdownManagerAccessor.ShutdownManager.DoOperation(items);
        }

        /// <summary>Logs off all users of the items' servers, or (sendMessage) sends them a message the user enters.</summary>
        public static void OnLogOffOrSendMessageAll(bool sendMessage, List<IBaseItem> items)
        {
            List<Guid> connIds = new List<Guid>();
            foreach (IBaseItem item in items)
            {
                // Several items can point to the same connection; each id is kept once, so no
                // server is processed twice.
                if (!connIds.Contains(item.ItemId))
                    connIds.Add(item.ItemId);
            }
            LogOffOrSendMessage(sendMessage, connIds);
        }

        /// <summary>The same for the servers of open connection documents.</summary>
        public static void OnLogOffOrSendMessageAll(bool sendMessage, List<IConnectionDocument> documents)
        {
            List<Guid> connIds = new List<Guid>();
            foreach (IConnectionDocument document in documents)
            {
                Guid id = document.ConnectionParameter.BaseItem.ItemId;
                // Documents whose base item has an empty id have no connection to look up and are
                // skipped, as are duplicates.
                if (id != Guid.Empty && !connIds.Contains(id))
                    connIds.Add(id);
            }
            LogOffOrSendMessage(sendMessage, connIds);
        }

        /// <summary>Reads the sessions of the connections' servers again; completed gets the result.</summary>
        public static void OnRefreshSessions(List<Guid> connIds, SessionWatcherRefreshCompletedDelegate completed)
        {
            SessionWatcher.Instance.RefreshMultiple(connIds, completed, true, null);
        }

        /// <summary>Logs off the session of the connection's own user on its server.</summary>
        public static void UserSessionLogOff(Guid connId, ConnectionParameter connParams)
        {
            // The user name comes from the connection's credentials when both levels are present,
            // otherwise from the local Windows user, and it is matched case-insensitively against
            // session user names.
            string username = connParams.CredentialsParameter != null && connParams.CredentialsParameter.CredentialsProperties != null
                ? connParams.CredentialsParameter.CredentialsProperties.Username : Environment.UserName;
            SessionWatcher.Instance.RefreshMultiple(new List<Guid> { connId }, (ids, errors, userParam) =>
            {
                // errors is indexed by connection id and holds text; a non-empty entry means the
                // sessions could not be read, and the log off is dropped without a message.
                if (!string.IsNullOrEmpty((string)errors[connId]))
                    return;
                // Only the first session whose user name matches is logged off, even when the user
                // has several.
                SessionItem session = SessionWatcher.Instance.GetSessions(connId).Find(cp => string.Equals(cp.UserName, username, StringComparison.OrdinalIgnoreCase));
                if (session == null)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, connParams.BaseItem.Text, "No session of " + username + " was found.");
                    return;
                }
                ShutdownManagerAccessor.ShutdownManager.DoOperation(new List<SMConnectionItem> { new SMConnectionItem(connParams, session.SessionID, false, null, SMOperation.LogOff) });
            }, true, null);
        }

        private static void LogOffOrSendMessage(bool sendMessage, List<Guid> connIds)
        {
            // An empty target list returns before any dialog is shown.
            if (connIds.Count == 0)
                return;
            string message = null;
            if (sendMessage)
            {
                // A cancelled or blank message ends the command here; otherwise the same text goes
                // to every session.
                message = AskMessage();
                if (message == null)
                    return;
            }
            else if (XtraMessageBox.Show("Log off all users of the server?", ProgramName.Fullname, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }
            // Sessions are re-read first, so the operations use current session ids; everything
            // after this runs in the completion callback.
            SessionWatcher.Instance.RefreshMultiple(connIds, (ids, errors, userParam) =>
            {
                List<SMConnectionItem> operations = new List<SMConnectionItem>();
                foreach (Guid connId in ids)
                {
                    if (!string.IsNullOrEmpty((string)errors[connId]))
                        continue;
                    // The connection is resolved again inside the callback, and ids that no longer
                    // resolve are skipped.
                    ConnectionParameter connParams = StandardItemHelper.GetConnection(connId, false);
                    if (connParams == null)
                        continue;
                    foreach (SessionItem session in SessionWatcher.Instance.GetSessions(connId))
                    {
                        // Only active and disconnected sessions are targeted; sessions in any
                        // other state get neither a message nor a log off.
                        if (session.SessionState == SessionState.Active || session.SessionState == SessionState.Disconnected)
                            operations.Add(new SMConnectionItem(connParams, session.SessionID, false, message, sendMessage ? SMOperation.SendMessage : SMOperation.LogOff));
                    }
                }
                // One DoOperation call covers all servers; nothing is called when no session
                // qualified.
                if (operations.Count > 0)
                    ShutdownManagerAccessor.ShutdownManager.DoOperation(operations);
            }, true, null);
        }

        /// <summary>The message text the user enters; null when cancelled or empty.</summary>
        private static string AskMessage()
        {
            using (XtraForm form = new XtraForm())
            using (MemoEdit text = new MemoEdit())
            using (SimpleButton ok = new SimpleButton())
            using (SimpleButton cancel = new SimpleButton())
            {
                form.Text = "Message to all users";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.ClientSize = new Size(360, 170);
                text.SetBounds(12, 12, 336, 110);
                ok.Text = CloudAdminResources.Resources.ButtonOK;
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(192, 135, 75, 23);
                cancel.Text = CloudAdminResources.Resources.ButtonCancel;
                cancel.DialogResult = DialogResult.Cancel;
                cancel.SetBounds(273, 135, 75, 23);
                form.Controls.AddRange(new Control[] { text, ok, cancel });
                form.CancelButton = cancel;
                // Whitespace-only text counts as empty, so the caller gets null just as on Cancel,
                // and no message is sent.
                if (form.ShowDialog() != DialogResult.OK || string.IsNullOrWhiteSpace(text.Text))
                    return null;
                return text.Text;
            }
        }
    }
}
