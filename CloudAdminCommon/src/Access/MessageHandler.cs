/*
 * Every overload passes its arguments to one private Handle method. Handle records the message in
 * an in-memory list and writes errors to the error log when asked. It then builds the display text
 * and either writes a line to the silent-mode file, shows nothing, or shows a modal message box
 * and returns the button pressed. The overloads differ only in which header, details, exception,
 * show and log values they pass; those returning DialogResult always show and let the caller
 * choose the buttons and whether to log. The recorded list keeps growing until ClearAllMessages,
 * and GetAllMessages hands out snapshots of it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CommonHelper.Helper;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;

namespace CloudAdminCommon.Access
{
    /// <summary>
    /// The program's IMessageHandler (MessagesAccessor.Messages). Messages are shown in a
    /// message box; in silent mode nothing is shown and each message is appended as a line to
    /// ConfigDataAccessor.SilentModeOutputFile. Errors are written to the error log of the
    /// environment when its log settings ask for it.
    /// </summary>
    public class MessageHandler : IMessageHandler
    {
        /// <summary>
        /// Every handled message is added here, including those not shown, Debug messages and those
        /// handled in silent mode.
        /// </summary>
        private readonly List<MessageData> m_Messages = new List<MessageData>();

        public void AddMessage(IWin32Window owner, MessageTypes type, string text)
        {
            Handle(owner, type, string.Empty, text, null, null, true, true, MessageBoxButtons.OK);
        }

        public void AddMessage(IWin32Window owner, MessageTypes type, string header, string text)
        {
            Handle(owner, type, header, text, null, null, true, true, MessageBoxButtons.OK);
        }

        public void AddMessage(IWin32Window owner, MessageTypes type, string header, string text, bool showMessage)
        {
            Handle(owner, type, header, text, null, null, showMessage, true, MessageBoxButtons.OK);
        }

        public void AddMessage(IWin32Window owner, MessageTypes type, string header, string text, Exception ex)
        {
            Handle(owner, type, header, text, null, ex, true, true, MessageBoxButtons.OK);
        }

        public void AddMessage(IWin32Window owner, MessageTypes type, string header, Exception ex)
        {
            // With an exception and no text, its message becomes the text; Handle then leaves it
            // out of the appended lines because it equals the text, so it is not shown twice.
            Handle(owner, type, header, ex != null ? ex.Message : string.Empty, null, ex, true, true, MessageBoxButtons.OK);
        }

        public void AddMessage(IWin32Window owner, MessageTypes type, string header, Exception ex, bool showMessage)
        {
            Handle(owner, type, header, ex != null ? ex.Message : string.Empty, null, ex, showMessage, true, MessageBoxButtons.OK);
        }

        public void AddMessage(IWin32Window owner, MessageTypes type, string header, string text, string details)
        {
            Handle(owner, type, header, text, details, null, true, true, MessageBoxButtons.OK);
        }

        public DialogResult AddMessage(IWin32Window owner, MessageTypes messageType, string content, Exception exception, bool logError, MessageBoxButtons buttons)
        {
            return Handle(owner, messageType, string.Empty, content, null, exception, true, logError, buttons);
        }

        public DialogResult AddMessage(IWin32Window owner, MessageTypes messageType, string content, string details, bool logError, MessageBoxButtons buttons)
        {
            return Handle(owner, messageType, string.Empty, content, details, null, true, logError, buttons);
        }

        public DialogResult AddMessage(IWin32Window owner, MessageTypes messageType, string content, string details, Exception exception, bool logError, MessageBoxButtons buttons)
        {
            return Handle(owner, messageType, string.Empty, content, details, exception, true, logError, buttons);
        }

        public List<MessageData> GetAllMessages()
        {
            // A copy, so callers can iterate or change the result while new messages keep being
            // added to the internal list.
            return new List<MessageData>(m_Messages);
        }

        public void ClearAllMessages()
        {
            m_Messages.Clear();
        }

        private DialogResult Handle(IWin32Window owner, MessageTypes type, string header, string text, string details, Exception ex, bool show, bool logError, MessageBoxButtons buttons)
        {
            // a header with a place for it ("…: {0}") takes the exception's message
            if (ex != null && header != null)
                header = header.Replace("{0}", ex.Message);
            // Recording comes before the silent-mode and show checks, so the history is complete
            // whatever happens to the message afterwards.
            m_Messages.Add(new MessageData { Timestamp = DateTime.Now, Type = type, Header = header, Text = text, Details = details, Exception = ex });

            // Only errors are logged, and only when the caller did not turn logging off; the
            // overloads with a logError parameter are the only way to skip it.
            if (logError && type == MessageTypes.Error)
                WriteErrorLog(header, text, ex);

            // Example: text "Open failed", details "path x" and exception message "Access denied"
            // give three lines in that order; with no details and an exception message equal to
            // the text, only the text remains.
            string message = text ?? string.Empty;
            if (!string.IsNullOrEmpty(details))
                message += Environment.NewLine + details;
            if (ex != null && ex.Message != text)
                message += Environment.NewLine + ex.Message;

            if (ConfigDataAccessor.RunInSilentMode)
            {
                if (!string.IsNullOrEmpty(ConfigDataAccessor.SilentModeOutputFile))
                {
                    // Line breaks become spaces so each message takes exactly one line: a sortable
                    // timestamp, the type name, then the header followed by " - " only when there
                    // is one.
                    string line = string.Format("{0:s} {1}: {2}{3}", DateTime.Now, type, string.IsNullOrEmpty(header) ? string.Empty : header + " - ", message.Replace(Environment.NewLine, " "));
                    // AppendAllText creates the file when it is missing; an I/O error here
                    // propagates to the caller of AddMessage.
                    File.AppendAllText(ConfigDataAccessor.SilentModeOutputFile, line + Environment.NewLine);
                }
                // Silent mode returns None even for Yes/No questions, so callers get no answer
                // from the user in that mode.
                return DialogResult.None;
            }

            // Debug messages are never shown, whatever show says.
            if (!show || type == MessageTypes.Debug)
                return DialogResult.None;

            // The header becomes the caption; without one, the program's full name is used.
            return XtraMessageBox.Show(owner, message, string.IsNullOrEmpty(header) ? ProgramName.Fullname : header, buttons, GetIcon(type));
        }

        private static MessageBoxIcon GetIcon(MessageTypes type)
        {
            switch (type)
            {
                case MessageTypes.Error: return MessageBoxIcon.Error;
                case MessageTypes.Warning: return MessageBoxIcon.Warning;
                case MessageTypes.Question: return MessageBoxIcon.Question;
                // Debug, Information and any other type get the information icon.
                default: return MessageBoxIcon.Information;
            }
        }

        /// <summary>
        /// Writes the error to the environment's error log when the log settings switch it on.
        /// Without an open environment there is no log; that is no reason for a second error.
        /// </summary>
        private static void WriteErrorLog(string header, string text, Exception ex)
        {
            try
            {
                if (!ConfigDataAccessor.LogSettings.ActivateErrorLog)
                    return;
                ErrorLogDetails details = new ErrorLogDetails
                {
                    ErrorLogType = ErrorLogTypes.Error,
                    Message = (string.IsNullOrEmpty(header) ? string.Empty : header + ": ") + text,
                    StackTrace = ex != null ? ex.ToString() : string.Empty
                };
                DataAccessor.LogItemAdd(new LogItem
                {
                    LogType = LogTypes.Error,
                    Timestamp = DateTime.Now,
                    Username = Environment.UserName,
                    Computername = Environment.MachineName,
                    Details = SerializerFunctions.GetXmlStringForObject(typeof(ErrorLogDetails), details)
                });
            }
            catch (Exception)
            {
            }
        }
    }
}
