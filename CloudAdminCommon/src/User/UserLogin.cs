using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CommonHelper.Helper;
using prileno.vSIT2;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;

namespace CloudAdminCommon.User
{
    /// <summary>
    /// Logs the user on to the opened environment: checks who the user is (Windows account,
    /// internal user, Entra ID account chosen in the login dialog), keys the password store to
    /// that user and makes the user DataAccessor's current user.
    /// </summary>
    public class UserLogin
    {
        /// <summary>No dialog may be shown (command line, PowerShell); a failed login returns Abort.</summary>
        public static bool SilentLogin { get; set; }

        /// <summary>The last pass-through login failed because the environment needs a password.</summary>
        public static bool EnforcePwd { get; private set; }

        /// <summary>SID (or Entra ID object id) of the user who logs on.</summary>
        public static string LastSid { get; set; } = string.Empty;

        /// <summary>
        /// Logs on with the current Windows account without asking for anything.
        /// </summary>
        public static bool InitPassThrough()
        {
            EnforcePwd = false;
            LastSid = GetCurrentSid();
            vSecureIT2.Initialize();
            if (DataAccessor.InitializeUser(Environment.UserName, Environment.UserDomainName, LastSid, EnvironmentProtectionTypes.WindowsAccount, string.Empty))
                return true;
            EnforcePwd = DataAccessor.PwdReadError;
            return false;
        }

        /// <summary>
        /// The computer's domain and the domains set up in the environment.
        /// </summary>
        public static List<DsDomainTrust> GetDomainList()
        {
            List<DsDomainTrust> domains = new List<DsDomainTrust>();
            domains.Add(new DsDomainTrust { NetbiosDomainName = Environment.UserDomainName, DnsDomainName = Environment.UserDomainName });
            try
            {
                foreach (DomainInfo info in ConfigDataAccessor.DomainSettings.Domains)
                {
                    if (!domains.Exists(cp => string.Equals(cp.DnsDomainName, info.Domain, StringComparison.OrdinalIgnoreCase)))
                        domains.Add(new DsDomainTrust { NetbiosDomainName = info.Domain, DnsDomainName = info.Domain });
                }
            }
            catch (NullReferenceException)
            {
                // no environment opened yet: only the computer's domain
            }
            return domains;
        }

        /// <summary>
        /// Logs the user on. Returns OK; a failed login throws with the reason, or in silent
        /// mode returns Abort.
        /// </summary>
        public static DialogResult Login(IWin32Window owner, EnvironmentProtectionTypes environmentProtection, string username, string password, bool integrated,
            EnvironmentProtectionTypes loginType, string domain, DsDomainTrust selectedDomain, List<DsDomainTrust> domainList, bool useProfileWithoutDomain)
        {
            string error = null;
            string userDomain = selectedDomain != null ? selectedDomain.DnsDomainName : domain ?? string.Empty;

            if (loginType == EnvironmentProtectionTypes.UsernamePassword)
            {
                // internal user of the environment: the check value in ExtraTag is the user name
                // encrypted with a key of name and password
                vSecureIT2.InitializeWithUserPwd(username, password);
                LastSid = string.Empty;
                string check = Convert.ToBase64String(vSecureIT2.SetClearTextPassword(username));
                if (!DataAccessor.InitializeUser(username, string.Empty, string.Empty, loginType, check))
                    error = "The user could not be logged on to the environment.";
                else if (!string.IsNullOrEmpty(DataAccessor.User.ExtraTag) && !IsCheckValue(DataAccessor.User.ExtraTag, username))
                    error = "Wrong user name or password.";
                else if (string.IsNullOrEmpty(DataAccessor.User.ExtraTag) && !DataAccessor.TryFirstLogin)
                    error = "Wrong user name or password.";
            }
            else if (loginType == EnvironmentProtectionTypes.EntraID)
            {
                // the login dialog has signed the user in and set LastSid to the account's id
                if (string.IsNullOrEmpty(LastSid))
                    error = "No Microsoft Entra ID account is signed in.";
                else
                {
                    vSecureIT2.InitializeUntrustedUser(Encoding.UTF8.GetBytes(LastSid));
                    if (!DataAccessor.InitializeUser(username, string.Empty, LastSid, loginType, string.Empty))
                        error = "The user could not be logged on to the environment.";
                }
            }
            else if (integrated)
            {
                if (!InitPassThrough())
                    error = "The Windows user could not be logged on to the environment.";
            }
            else
            {
                // Windows account given by name and password: the directory checks the password
                System.Security.Principal.IdentityReferenceCollection groups;
                byte[] sid = null;
                try
                {
                    sid = DirectoryHelper.GetSIDForUser(userDomain, username, password, out groups, false);
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                }
                if (sid == null)
                    error = error ?? "Wrong user name or password.";
                else
                {
                    LastSid = Win32API.ConvertByteToStringSid(sid);
                    vSecureIT2.InitializeUntrustedUser(sid);
                    string loginDomain = useProfileWithoutDomain ? string.Empty : userDomain;
                    if (!DataAccessor.InitializeUser(username, loginDomain, LastSid, loginType, string.Empty))
                        error = "The user could not be logged on to the environment.";
                }
            }

            if (error == null)
                return DialogResult.OK;
            if (SilentLogin)
                return DialogResult.Abort;
            throw new ApplicationException(error);
        }

        /// <summary>
        /// Shows the environment's login message, if it has one, for the user to accept.
        /// Returns false when the user declines it.
        /// </summary>
        public static bool CheckLoginMessage()
        {
            LoginMessageSettings settings = SerializerFunctions.GetObjectFromXmlString(typeof(LoginMessageSettings),
                DataAccessor.PropertiesGet(DataAccessor.GlobalSettingsBaseItem, NodeTypeIds.Settings, NodeRolePropertyIds.EnvironmentSettings_LoginMessage)) as LoginMessageSettings;
            if (settings == null || !settings.ShowMessage || SilentLogin)
                return true;
            return XtraMessageBox.Show(settings.Message, string.IsNullOrEmpty(settings.Title) ? ProgramName.Fullname : settings.Title,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK;
        }

        private static string GetCurrentSid()
        {
            try
            {
                SecurityIdentifier sid = WindowsIdentity.GetCurrent().User;
                return sid != null ? sid.Value : string.Empty;
            }
            catch (NotImplementedException)
            {
                // Mono outside Windows knows no SIDs: the user is known by name only
                return string.Empty;
            }
        }

        private static bool IsCheckValue(string check, string username)
        {
            try
            {
                return vSecureIT2.GetClearTextPassword(Convert.FromBase64String(check)) == username;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
