/*
 * Logs on with a user name and password through the Windows API and impersonates the resulting
 * token on the calling thread until Undo or Dispose. The constructor only splits the name, and
 * nothing touches Windows until Impersonate is called. Dispose both ends the impersonation and
 * closes the token handle, so a using block covers both.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Runs code under other Windows credentials ("DOMAIN\user", "user@domain" or a local
    /// "user"): the credentials are used for network access (LogonUser with new credentials)
    /// between Impersonate and Undo. Where the Windows logon API does not exist, Impersonate
    /// throws DllNotFoundException.
    /// </summary>
    public class ImpersonateUser : IDisposable
    {
        private const int LOGON32_LOGON_NEW_CREDENTIALS = 9;
        private const int LOGON32_PROVIDER_WINNT50 = 3;

        private readonly string m_Username;
        private readonly string m_Domain;
        private readonly string m_Password;
        private IntPtr m_Token = IntPtr.Zero;
        private WindowsImpersonationContext m_Context;

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LogonUser(string username, string domain, string password, int logonType, int logonProvider, out IntPtr token);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// "DOM\name" gives domain "DOM" and user "name". "name@dom" keeps the whole text as the
        /// user with a null domain, and a plain "name" gets domain "." for the local machine. A
        /// leading backslash (index 0) falls through to the later branches and stays in the user
        /// name. A null username throws here.
        /// </summary>
        public ImpersonateUser(string username, string password)
        {
            m_Password = password;
            int backslash = username.IndexOf('\\');
            if (backslash > 0)
            {
                m_Domain = username.Substring(0, backslash);
                m_Username = username.Substring(backslash + 1);
            }
            else if (username.Contains("@"))
            {
                m_Domain = null;
                m_Username = username;
            }
            else
            {
                m_Domain = ".";
                m_Username = username;
            }
        }

        public void Impersonate()
        {
            // A second call while impersonating keeps the first context and does not log on again.
            if (m_Context != null)
                return;
            // On a failed logon, the Windows error code is thrown as a Win32Exception and no
            // context is set.
            if (!LogonUser(m_Username, m_Domain, m_Password, LOGON32_LOGON_NEW_CREDENTIALS, LOGON32_PROVIDER_WINNT50, out m_Token))
                throw new Win32Exception(Marshal.GetLastWin32Error());
            m_Context = WindowsIdentity.Impersonate(m_Token);
        }

        public void Undo()
        {
            if (m_Context != null)
            {
                m_Context.Undo();
                m_Context = null;
            }
        }

        /// <summary>
        /// Undo runs first, so the thread returns to its own identity before the token handle is
        /// closed; a repeated call does nothing.
        /// </summary>
        public void Dispose()
        {
            Undo();
            if (m_Token != IntPtr.Zero)
            {
                CloseHandle(m_Token);
                m_Token = IntPtr.Zero;
            }
        }
    }
}
