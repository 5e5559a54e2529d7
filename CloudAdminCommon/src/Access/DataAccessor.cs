using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Security;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;
using CloudAdminDataAccess;

namespace CloudAdminCommon.Access
{
    /// <summary>
    /// Static facade over the data back end of the current environment (FileDataAccessor for a
    /// file environment, SqlDataAccessor for a database). It keeps the current user, a cache of
    /// all items with their properties, usages and roles, the security data, and records the
    /// changes made while offline.
    /// </summary>
    public static partial class DataAccessor
    {
        public static readonly Guid ID_DEFAULT_CONNECTION = GlobalIds.ID_DEFAULT_CONNECTION;

        private static IDataAccessor m_DataAccessor;
        private static bool m_NewFile;
        private static int m_TransactionLevel;

        #region flags set by the program start and the dialogs

        public static string StartEnvironment { get; set; } = string.Empty;
        public static bool StartEnvironmentCommandLine { get; set; }
        public static bool StartPassThrough { get; set; }
        public static bool StartPassThroughArgs { get; set; }
        public static bool ResetUserLayout { get; set; }
        public static bool TryFirstLogin { get; set; }
        public static bool PerformSyncAfterProgramStart { get; set; }

        /// <summary>
        /// Set while data of an old (2012) environment is imported: stored credentials are then
        /// written as they come, without changing their encryption.
        /// </summary>
        public static bool UpgradeFrom2012 { get; set; }

        /// <summary>
        /// A password was given but the environment file could not be read with it.
        /// </summary>
        public static bool PwdReadError { get; private set; }

        /// <summary>
        /// The data source could not be opened during the last login.
        /// </summary>
        public static bool ErrorOnOpenConnection { get; private set; }

        #endregion

        #region initialize and check

        /// <summary>
        /// Creates the back end of the current environment. An encrypted file environment opened
        /// without a password is only opened for its version; InitializeWithPassword reads it.
        /// Returns false when there is no environment or the file cannot be read with the password.
        /// </summary>
        public static bool Initialize(string password)
        {
            if (Offline && m_OfflineFile != null && ReferenceEquals(m_DataAccessor, m_OfflineFile))
            {
                return true;
            }

            var env = EnvironmentAccessor.CurrentEnvironment;
            if (env == null)
            {
                return false;
            }

            PwdReadError = false;
            ErrorOnOpenConnection = false;
            m_TransactionLevel = 0;
            ClearCache();

            if (env.EnvironmentType == EnvironmentTypes.Database)
            {
                m_DataAccessor = new SqlDataAccessor(env.ConnectionString);
                return true;
            }

            if (string.IsNullOrEmpty(password) && System.IO.File.Exists(env.ConnectionString))
            {
                SettingsData settings = SettingsHelper.LoadSettingsData(null, env.ConnectionString);
                if (settings != null && settings.Encrypted)
                {
                    m_NewFile = false;
                    m_DataAccessor = new FileDataAccessor(env.ConnectionString, true);
                    return true;
                }
            }

            return OpenFile(env.ConnectionString, password);
        }

        /// <summary>
        /// Reads the file environment with the password the user entered.
        /// </summary>
        public static bool InitializeWithPassword(string password)
        {
            var env = EnvironmentAccessor.CurrentEnvironment;
            if (env == null)
            {
                return false;
            }
            PwdReadError = false;
            ClearCache();
            return OpenFile(env.ConnectionString, password);
        }

        private static bool OpenFile(string fileLocation, string password)
        {
            m_NewFile = !System.IO.File.Exists(fileLocation);
            FileDataAccessor fileDataAccessor = new FileDataAccessor(fileLocation, password ?? string.Empty);
            if (!fileDataAccessor.InitializedSuccessfully || fileDataAccessor.NoFileRead || fileDataAccessor.PwdReadError || fileDataAccessor.m_ReadXmlException != null)
            {
                PwdReadError = fileDataAccessor.PwdReadError;
                m_DataAccessor = null;
                return false;
            }
            m_DataAccessor = fileDataAccessor;
            return true;
        }

        /// <summary>
        /// Checks that the data source answers and compares its version with the one this
        /// program needs. The versions found are handed back.
        /// </summary>
        public static VersionCheck CheckDataSourceAndVersion(ref Exception connectionException, ref int currentVersion, ref int currentStoredProcVersion)
        {
            if (m_DataAccessor == null || !m_DataAccessor.CheckDataSourceAvailable(ref connectionException))
            {
                return VersionCheck.NoConnection;
            }

            if (m_DataAccessor is FileDataAccessor fileDataAccessor)
            {
                // A file created just now is written in the current version.
                currentVersion = m_NewFile ? FileDataAccessor.FileVersion : fileDataAccessor.EnvironmentVersion;
                currentStoredProcVersion = 0;
            }
            else
            {
                var settings = ConfigDataAccessor.EnvironmentSettings;
                currentVersion = settings.CurrentSchemeVersion;
                currentStoredProcVersion = settings.CurrentStoredProcVersion;
            }
            return m_DataAccessor.CheckVersion(currentVersion, currentStoredProcVersion);
        }

        /// <summary>
        /// Upgrades the data of a file environment from the given version to the current one.
        /// </summary>
        public static void RunUpgradeForFile(int currentVersion)
        {
            if (m_DataAccessor is FileDataAccessor fileDataAccessor)
            {
                fileDataAccessor.UpgradeFile(currentVersion);
            }
        }

        public static bool CheckDatabaseAvailability()
        {
            Exception ex = null;
            bool available = m_DataAccessor != null && m_DataAccessor.CheckDataSourceAvailable(ref ex);
            ErrorOnOpenConnection = !available;
            return available;
        }

        public static DateTime GetCurrentDate()
        {
            return m_DataAccessor != null ? m_DataAccessor.GetCurrentDate() : DateTime.Now;
        }

        /// <summary>
        /// Changes (or with an empty string removes) the password of the file environment and
        /// writes the file with it.
        /// </summary>
        public static void ChangeEnvPassword(string password)
        {
            if (m_DataAccessor is FileDataAccessor fileDataAccessor)
            {
                fileDataAccessor.ChangeEnvironmentPassword(password);
                fileDataAccessor._SaveXml();
            }
        }

        #endregion

        #region user

        /// <summary>
        /// The user logged on to the environment.
        /// </summary>
        public static ConsoleUser User { get; private set; }

        public static Guid UserId { get; private set; }

        /// <summary>
        /// Security groups the current user belongs to.
        /// </summary>
        public static List<Guid> AssignedGroups { get; private set; } = new List<Guid>();

        /// <summary>
        /// Registers the logged-on user with the data source (adding it when new), makes it the
        /// current user and reads the security groups it belongs to. A file environment keeps no
        /// user table, so there the user id is derived from the user's name and SID.
        /// </summary>
        public static bool InitializeUser(string username, string domain, string sid, EnvironmentProtectionTypes type, string extraTag)
        {
            if (m_DataAccessor == null)
            {
                return false;
            }
            if (!m_DataAccessor.OpenConnection())
            {
                ErrorOnOpenConnection = true;
                return false;
            }
            ConsoleUser user = m_DataAccessor.InitializeUser(username, domain, sid, type, extraTag);
            if (user == null)
            {
                return false;
            }
            if (user.Id == Guid.Empty)
            {
                user.Id = GetStableUserId(user.Domain, user.Username, user.Sid);
            }
            User = user;
            UserId = user.Id;
            m_DataAccessor.InitGlobalItems(UserId);
            ReadAssignedGroups();
            return true;
        }

        private static Guid GetStableUserId(string domain, string username, string sid)
        {
            using (MD5 md5 = MD5.Create())
            {
                string key = (domain + "\\" + username + "\\" + sid).ToUpperInvariant();
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(key)));
            }
        }

        private static void ReadAssignedGroups()
        {
            List<Guid> groups = null;
            if (m_DataAccessor is SqlDataAccessor sqlDataAccessor)
            {
                groups = sqlDataAccessor.GetAllAssignedGroupsForUsername(GetUserFullname());
            }
            else if (m_DataAccessor is FileDataAccessor fileDataAccessor)
            {
                groups = fileDataAccessor.GetAssignedGroups();
            }
            AssignedGroups = groups ?? new List<Guid>();
        }

        public static string GetUserFullname()
        {
            if (User == null) return Environment.UserName;
            return string.IsNullOrEmpty(User.Domain) ? User.Username : User.Domain + "\\" + User.Username;
        }

        /// <summary>
        /// Makes the stored user with this name (DOMAIN\name or name) the current user id.
        /// </summary>
        public static void SetUserIdByName(string username)
        {
            foreach (ConsoleUser user in ConsoleUserGetAll())
            {
                string fullname = string.IsNullOrEmpty(user.Domain) ? user.Username : user.Domain + "\\" + user.Username;
                if (string.Equals(fullname, username, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(user.Username, username, StringComparison.OrdinalIgnoreCase))
                {
                    UserId = user.Id;
                    return;
                }
            }
        }

        /// <summary>Removes the console user from the environment.</summary>
        public static void UserDelete(Guid userId)
        {
            m_DataAccessor.UserDelete(userId);
        }

        public static List<ConsoleUser> ConsoleUserGetAll()
        {
            List<ConsoleUser> users = m_DataAccessor != null ? m_DataAccessor.ConsoleUserGetAll() : null;
            if (users == null)
            {
                users = new List<ConsoleUser>();
                if (User != null) users.Add(User);
            }
            return users;
        }

        public static int CountForConsoleUsers
        {
            get { return ConsoleUserGetAll().Count; }
        }

        public static List<string> UserGetSingleUsernames()
        {
            if (m_DataAccessor is SqlDataAccessor sqlDataAccessor)
            {
                return sqlDataAccessor.UserGetSingleUsernames();
            }
            List<string> names = new List<string>();
            foreach (ConsoleUser user in ConsoleUserGetAll())
            {
                if (!names.Contains(user.Username)) names.Add(user.Username);
            }
            return names;
        }

        public static bool User2FAUpdate(ConsoleUser user)
        {
            if (User != null && user.Id == User.Id)
            {
                User.Extension = user.Extension;
                User.ExtraTag = user.ExtraTag;
                User.Use2FA = user.Use2FA;
            }
            bool result = m_DataAccessor.UserSet2FA(user);
            SaveFileIfNeeded();
            return result;
        }

        /// <summary>
        /// Adds a user taken over from an old environment, with its old id.
        /// </summary>
        public static void AddUserMigration(Guid userId, string username, string sid)
        {
            string domain = string.Empty;
            int pos = username.IndexOf('\\');
            if (pos >= 0)
            {
                domain = username.Substring(0, pos);
                username = username.Substring(pos + 1);
            }
            m_DataAccessor.InitializeUser(userId, username, domain, sid, (int)SecurityUserTypes.ActiveDirectory);
        }

        /// <summary>
        /// Gives the current user a new login (name, domain, SID and type). Refused when another
        /// stored user already has this login.
        /// </summary>
        public static ChangeLoginUserResult ChangeLoginUser(string username, System.Security.Principal.IPrincipal principal, bool internalUser, bool entraId)
        {
            if (User == null || m_DataAccessor == null)
            {
                return ChangeLoginUserResult.Failed;
            }
            string domain = string.Empty;
            string name = username ?? string.Empty;
            int pos = name.IndexOf('\\');
            if (pos >= 0)
            {
                domain = name.Substring(0, pos);
                name = name.Substring(pos + 1);
            }
            string sid = internalUser ? string.Empty : (global::CloudAdminCommon.User.UserLogin.LastSid ?? string.Empty);
            SecurityUserTypes type = internalUser ? SecurityUserTypes.InternalUsername :
                entraId ? SecurityUserTypes.EntraId : SecurityUserTypes.ActiveDirectory;
            try
            {
                if (m_DataAccessor is SqlDataAccessor sqlDataAccessor)
                {
                    if (!sqlDataAccessor.UserCheckUpdate(name, domain, sid, type))
                    {
                        return ChangeLoginUserResult.AlreadyExists;
                    }
                    sqlDataAccessor.UserUpdate(UserId, domain, sid, name, type);
                }
                else
                {
                    foreach (ConsoleUser user in ConsoleUserGetAll())
                    {
                        if (user.Id != UserId && string.Equals(user.Username, name, StringComparison.OrdinalIgnoreCase) &&
                            string.Equals(user.Domain, domain, StringComparison.OrdinalIgnoreCase))
                        {
                            return ChangeLoginUserResult.AlreadyExists;
                        }
                    }
                    SaveFileIfNeeded();
                }
                User.Username = name;
                User.Domain = domain;
                User.Sid = sid;
                User.UserType = type;
                return ChangeLoginUserResult.Successful;
            }
            catch (Exception)
            {
                return ChangeLoginUserResult.Failed;
            }
        }

        #endregion

        #region transactions

        public static void StartTransaction()
        {
            if (m_TransactionLevel++ == 0)
            {
                m_DataAccessor.StartTransaction();
            }
        }

        public static void EndTransaction(bool transactionSucessful)
        {
            if (m_TransactionLevel == 0) return;
            if (--m_TransactionLevel == 0)
            {
                m_DataAccessor.EndTransaction(transactionSucessful);
            }
        }

        /// <summary>
        /// The file back end keeps some changes (usage, sort, order, removed properties) in
        /// memory only; outside a transaction they are written at once.
        /// </summary>
        private static void SaveFileIfNeeded()
        {
            if (m_TransactionLevel == 0 && m_DataAccessor is FileDataAccessor fileDataAccessor)
            {
                fileDataAccessor._SaveXml();
            }
        }

        #endregion

        /// <summary>
        /// Removes all items, properties and logs of the environment (used before importing an
        /// old environment).
        /// </summary>
        public static void ClearAll()
        {
            m_DataAccessor.ClearAll(UserId);
            SaveFileIfNeeded();
            ClearCache();
        }
    }
}
