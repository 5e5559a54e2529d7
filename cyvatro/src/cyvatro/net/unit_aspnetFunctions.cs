/*
 * Static helpers used by the pages: account checks against the domain or local machine, Win32
 * logon and impersonation through advapi32 imports, WinNT group membership, event log writing,
 * markup builders that replace a caller's StringBuilder, setting reads, permission demands,
 * embedded resource reads and DNS lookups. ImpersonateUser starts impersonation on the current
 * thread, and UndoImpersonation ends it with RevertToSelf. ImpersonateUser and IsUserInGroup
 * report failures through LogEvent and return false instead of throwing.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.DirectoryServices;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Security;
using System.Security.Principal;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.DirectoryServices.AccountManagement;
using System.Configuration;
using System.Configuration.Install;

namespace cyvatro.net {
  public static class unit_aspnetFunctions {
    
    [DllImport("advapi32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern bool LogonUser(
        [MarshalAs(UnmanagedType.LPWStr)] string lpszUserName,
        [MarshalAs(UnmanagedType.LPWStr)] string lpszDomain,
        [MarshalAs(UnmanagedType.LPWStr)] string lpszPassword,
        int dwLogonType, int dwLogonProvider, ref IntPtr phToken);
    [DllImport("advapi32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public static extern bool DuplicateToken(IntPtr hToken, int ImpersonationLevel, ref IntPtr hNewToken);
    [DllImport("advapi32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public static extern bool RevertToSelf();
    [DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public static extern bool CloseHandle(IntPtr Handle);
    
    // Local Function for validating against Local User and Domainusers
    // AD
    static internal string ValidateUserCredentials(string UserDomain, string Username, string Password) {
      PrincipalContext oPrinContext = null;
      String OutString = string.Empty;
      bool credentialsValid = false;

      try {
        try {
          if (UserDomain.Length > 0) {
            oPrinContext = new PrincipalContext(ContextType.Domain);
            UserDomain = UserDomain + "\\";
          }
          else {
            oPrinContext = new PrincipalContext(ContextType.Machine);
          }
          credentialsValid = oPrinContext.ValidateCredentials(UserDomain + Username, Password);

          if (!credentialsValid) {
            OutString = MESSAGES.WRONG_USER_PASSWORD;
          }
          else {
            UserPrincipal oUserPrincipal = UserPrincipal.FindByIdentity(oPrinContext, Username);

            if (oUserPrincipal.IsAccountLockedOut() == true) {
              OutString = MESSAGES.LOCKED_USER + oUserPrincipal.AccountLockoutTime.Value.ToString();
            }
            else {
              OutString = credentialsValid.ToString();
            }
          }
        }
        finally {
          oPrinContext.Dispose();
        }
      }
      catch {
        // Any exception, including one from Dispose in the finally, lands here; the result is
        // "False" if it came before ValidateCredentials succeeded and "True" if after.
        OutString = credentialsValid.ToString();
      }
      return (OutString);
    }

    /// <summary>
    /// Example: "abcdefgh" with maxWordLength 5 and WordBreak "&lt;br /&gt;" matches "abcde" once
    /// and gives "abcde&lt;br /&gt;fgh"; the three leftover letters are too short to match.
    /// </summary>
    public static string BreakLongWords(string input, int maxWordLength, string WordBreak) {

      MatchEvaluator matchEvaluator = delegate(Match m) {
        string value = m.Value;
        int length = value.Length;

        // Looks backwards over the last min(7, length) characters for '&'; if one is found, the
        // break goes before it, so an entity at the end of the run stays whole; otherwise the
        // break is appended.
        int index = value.LastIndexOf('&', length - 1, Math.Min(7, length));

        if (index == -1) {
          return value + WordBreak;
        }

        return value.Insert(index, WordBreak);
      };

      // Braces are doubled for string.Format, so maxWordLength 5 gives ((&#?[0-9a-z]{2,7})?\w{5}).
      string pattern = string.Format(@"((&#?[0-9a-z]{{2,7}})?\w{{{0}}})", maxWordLength);

      string val = Regex.Replace(input, pattern, matchEvaluator);

      if (val.Trim().EndsWith("<br />"))
        val = val.Substring(0, val.Length - 2);

      return val;
    }

    // Local Function for validating against Local User and Domainusers
    // Local
    static internal bool ImpersonateUser(string sDomain, string UserName, string password) {

      // Stays true only if RevertToSelf, LogonUser and DuplicateToken all succeed; a failed
      // RevertToSelf still lets logon and impersonation go ahead, but the result is false.
      bool logonResult = true;
      IntPtr tokenHandle = new IntPtr(0);
      IntPtr dupTokenHandle = new IntPtr(0);

      try {
        // Revert to self first, otherwise the following call may fail if the
        // current user doesn't have rights to log on a normal user.
        if (!RevertToSelf()) {
          logonResult = false;
        }

        // Log on with the new user's credentials
        int logon32ProviderDefault = 0;
        int logon32LogonInteractive = 2;
        if (!LogonUser(UserName, sDomain, password, logon32LogonInteractive, logon32ProviderDefault, ref tokenHandle)) {
          logonResult = false;
          return (logonResult);
        }

        // Get an impersonation token
        if (DuplicateToken(tokenHandle, 2, ref dupTokenHandle)) {
          WindowsIdentity newId = new WindowsIdentity(dupTokenHandle);
          WindowsImpersonationContext impersonatedUser = newId.Impersonate();
        }
        else {
          logonResult = false;
        }

        CloseHandle(tokenHandle);
        CloseHandle(dupTokenHandle);
        

        return (logonResult);

      }
      catch (Exception e) {
        LogEvent(MESSAGES.ERROR_VALIDATING_USER, MESSAGES.ERROR_VALIDATING_USER, "Error Validating user +" + UserName + ", Error Description: " + e.Message, EventLogEntryType.Error, 801);
        logonResult = false;
        return (logonResult);
      }
    }

    /// <summary>
    /// Replaces rather than appends; "blue.css" yields &lt;link rel="stylesheet"
    /// href="css/blue.css" type="text/css" /&gt;.
    /// </summary>
    public static void ChangeStyleSheet(ref StringBuilder sbStyleSheet, string NewStyleSheetHRef) {
      sbStyleSheet = new StringBuilder();
      sbStyleSheet.Append("<link rel=\"stylesheet\" href=\"");
      sbStyleSheet.Append("css/" + NewStyleSheetHRef + "\"");
      sbStyleSheet.Append(" type=\"text/css\"");
      sbStyleSheet.Append(" />");
    }

    public static void JSActiveX(ref StringBuilder ActiveXobj) {
      ActiveXobj = new StringBuilder();
      ActiveXobj.Append("<object");
      ActiveXobj.Append(" id=\"objClipBoard\"");
      ActiveXobj.Append(" classid=\"clsid:A52FA4E6-39AD-4255-BE20-BE5C832A9772\"");
      ActiveXobj.Append(" codeBase=\"mycontrol.cab#version=1,0,0,10\"");
      ActiveXobj.Append('>');
      ActiveXobj.Append("</Object>");
    }

    public static bool IsUserInGroup(string Domain, string Username, string Groupname) {
      try {
        DirectoryEntry domainEntry;
        DirectoryEntry userEntry;
        DirectoryEntry groupEntry;
        // Uses the WinNT provider and asks the group whether the user's ADsPath is a member; an
        // unknown user or group lands in the catch and gives false.
        domainEntry = new DirectoryEntry("WinNT://" + Domain + ",domain");
        userEntry = domainEntry.Children.Find(Username, "user");
        groupEntry = domainEntry.Children.Find(Groupname, "group");
        return (bool)groupEntry.Invoke("IsMember", new object[] { userEntry.Path.ToString() });
      }
      catch (Exception E) {
        LogEvent(MESSAGES.ERROR_CHECKING_IS_MEMBER_OF, MESSAGES.ERROR_CHECKING_IS_MEMBER_OF, "Error Checking if user name+" + Username + ", Error Description: " + E.Message, EventLogEntryType.Warning, 741);
        return false;
      }
    }

    public static void UndoImpersonation() {

      RevertToSelf();
    }

    public static void LogEvent(string LogName, string Source, string Msg,
            EventLogEntryType EventType, int EventId) {

      // The instance uses the plain LogName, but a missing source is registered under "HIT_" plus
      // LogName; the static WriteEntry writes to whichever log the source belongs to, and errors
      // are not caught here.
      EventLog eventLog = new EventLog(LogName);
      LogName = "HIT_" + LogName;

      try {
        if (!EventLog.SourceExists(Source)) {
          EventLog.CreateEventSource(Source, LogName);
        }

        eventLog.Source = Source;
        EventLog.WriteEntry(Source, Msg, EventType, EventId);
      }
      finally {
        eventLog.Dispose();
      }
    }

    /// <summary>
    /// AppSettingsReader.GetValue throws InvalidOperationException when the key is absent.
    /// </summary>
    public static string GetApplicationSetting(string Key) {
      string strReturn;

      System.Configuration.AppSettingsReader settingsReader =
             new AppSettingsReader();
      strReturn = settingsReader.GetValue(Key, typeof(string)).ToString();
      return (strReturn);
    }

    public static void CheckSecurity() {
      SecurityPermission SecPerm = new SecurityPermission(PermissionState.Unrestricted);
      try {
        SecPerm.Demand();
      }
      catch (SecurityException) {
        throw new InvalidOperationException(MESSAGES.NO_PERMISSIONS);
      }
    }

    public static void RequestFileIOPermission() {
      FileIOPermission fileIOPerm = new FileIOPermission(PermissionState.Unrestricted);
      fileIOPerm.AllFiles = FileIOPermissionAccess.AllAccess;
      fileIOPerm.Demand();
    }

    public static string GetEmbeddedResource(string filename) {
      Assembly a = Assembly.GetExecutingAssembly();
      // An unknown resource name gives a null stream, and the StreamReader constructor then throws
      // ArgumentNullException.
      Stream s = a.GetManifestResourceStream("HitWaitControl." + filename);
      StreamReader r = new StreamReader(s);
      return r.ReadToEnd();
    }

    public static string DnsQuery(string HostOrIP) {
      IPHostEntry DnsRecord;
      string ret;
      try {
        IPAddress ip;
        // An IP string is resolved in reverse and anything else forward; any failure returns the
        // input unchanged.
        if (IPAddress.TryParse(HostOrIP.Trim(), out ip)) {
          DnsRecord = Dns.GetHostByAddress(ip);
        }
        else {
          DnsRecord = Dns.GetHostByName(HostOrIP);
        }
        string HostName = DnsRecord.HostName;
        ret = HostName;
      }
      catch {
        ret = HostOrIP;
      }
      return ret;
    }
  }
}
