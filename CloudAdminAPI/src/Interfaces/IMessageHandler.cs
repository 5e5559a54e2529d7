/*
 * Contract for reporting messages. Overloads of AddMessage take an owner window, a MessageTypes
 * value and various mixes of header, text, details and exception. The last three overloads also
 * take a logError flag and MessageBoxButtons, and they return the DialogResult. GetAllMessages
 * returns MessageData entries, and ClearAllMessages takes no arguments.
 */
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CloudAdminAPI.Interfaces
{
    public interface IMessageHandler
    {
        void AddMessage(IWin32Window owner, MessageTypes type, string text);
        void AddMessage(IWin32Window owner, MessageTypes type, string header, string text);
        void AddMessage(IWin32Window owner, MessageTypes type, string header, string text, bool showMessage);
        void AddMessage(IWin32Window owner, MessageTypes type, string header, string text, Exception ex);
        /// <summary>
        /// A null literal as the fourth argument is ambiguous between this overload and the
        /// string-text one above, so a null must be cast to string or Exception. The same applies
        /// to the two DialogResult overloads that differ only in string details versus Exception.
        /// </summary>
        void AddMessage(IWin32Window owner, MessageTypes type, string header, Exception ex);
        void AddMessage(IWin32Window owner, MessageTypes type, string header, Exception ex, bool showMessage);
        void AddMessage(IWin32Window owner, MessageTypes type, string header, string text, string details);
        DialogResult AddMessage(IWin32Window owner, MessageTypes messageType, string content, Exception exception, bool logError, MessageBoxButtons buttons);
        DialogResult AddMessage(IWin32Window owner, MessageTypes messageType, string content, string details, bool logError, MessageBoxButtons buttons);
        DialogResult AddMessage(IWin32Window owner, MessageTypes messageType, string content, string details, Exception exception, bool logError, MessageBoxButtons buttons);
        List<MessageData> GetAllMessages();

        void ClearAllMessages();
    }
}
