/*
 * Reads a legacy SQL store of connections, folders, credentials, external applications, connection
 * history, server log entries and icons, and turns result rows into the application's parameter
 * objects. Most readers run stored procedures on one shared provider, which OpenConnection creates
 * lazily and CloseConnection releases by reference count, so a caller has to open it before using
 * those readers. GetServerLogEntries, GetIcons and GetSubItemsWithoutSecurity create their own
 * provider from the connection string instead. ReadBackupTables fills the in-memory backup lists
 * and the id-to-parent index, and GetSubCredentials answers only from those lists, so
 * ReadBackupTables has to run first. Tab colours and effective credentials are worked out by
 * climbing parent folders through repeated GetFolder calls.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using System.Collections.Generic;
using System.Data;

using CommonHelper.Helper;
using CloudAdminAPI.User;
using CloudAdminCommon.Storage;
using prileno.vSIT2;



namespace UpgradeHelper2012.OldClasses
{
    /// <summary>
    /// SQLStoreProvider
    /// </summary>
    public class SQLStoreProvider2012 : IStoreProvider
    {
        #region Fields

        /// <summary>
        /// DbControl
        /// </summary>
        private IDbProvider m_DbProvider;

        /// <summary>
        /// UserFullName
        /// </summary>
        private string m_UserFullName;

        private string m_UserFullNameNT4;

        /// <summary>
        /// ConnCount
        /// </summary>
        private int m_ConnCount;

        /// <summary>
        /// GetAllCredentialsForPwdChange
        /// </summary>
        private bool m_GetAllCredentialsForPwdChange;

        /// <summary>
        /// GetAllCredentialsForPwdChange
        /// </summary>
        public bool GetAllCredentialsForPwdChange
        {
            set {
                m_GetAllCredentialsForPwdChange = value;
            }
        }
        #endregion

        /// <summary>
        /// ConnectionString
        /// </summary>
        public string ConnectionString
        {
            // Returns the string given to the constructor. Besides the shared provider, this
            // string also creates the separate providers used by the server-log, icon and sub-item
            // readers.
            get
            {
                return m_ConnectionString;
            }
        }

        /// <summary>
        /// m_ConnectionString
        /// </summary>
        private string m_ConnectionString = string.Empty;


        /// <summary>
        /// backupCredentials
        /// </summary>
        private List<CredentialsParams> backupCredentials = new List<CredentialsParams>();

        /// <summary>
        /// backupOldCredUsage
        /// </summary>
        public List<OldCredUsageData> backupOldCredUsage = new List<OldCredUsageData>();

        /// <summary>
        /// backupOldItemOrder
        /// </summary>
        public List<OldItemOrder> backupOldItemOrder = new List<OldItemOrder>();

        /// <summary>
        /// backupOldItemSort
        /// </summary>
        public List<OldItemSort> backupOldItemSort = new List<OldItemSort>();

        /// <summary>
        /// backupOldConfig
        /// </summary>
        public List<OldConfigData> backupOldConfig = new List<OldConfigData>();

        /// <summary>
        /// backupIndex
        /// </summary>
        public Dictionary<int, int> backupIndex = new Dictionary<int, int>();

        #region Private Methods

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionString">connectionString</param>
        public SQLStoreProvider2012(string connectionString)
        {
            // Only the string is stored here. No provider exists until the first OpenConnection,
            // so calling a shared-provider reader before that finds m_DbProvider unset.
            m_ConnectionString = connectionString;

            // USE PLAIN TEXT USERNAMES IN SQL TABLES
            if ((vCCUser.GetUserIdentity() as CloudAdminCommon.User.vCCIdentity)?.vCCAuthType == CloudAdminCommon.User.vCCAuthType.NT4)
            {
                // NT4-authenticated identities keep their full name with its casing unchanged, and
                // the NT4 form is that same value.
                m_UserFullName = vCCUser.GetUserIdentity().FullName;
                m_UserFullNameNT4 = m_UserFullName;
            }
            else
            {
                // Other identities send the lower-cased full name as @UserN in every query of this
                // class, while the NT4 form comes unchanged from the identity's FullNameNT4. The
                // identity is fetched again for each value rather than held in a local.
                m_UserFullName = vCCUser.GetUserIdentity().FullName.ToLower();
                m_UserFullNameNT4 = vCCUser.GetUserIdentity().FullNameNT4;
            }
        }

        /// <summary>
        /// Method GetTabColorFromParent
        /// </summary>
        /// <param name="parentItemId">parentItemId</param>
        /// <returns>string</returns>
        private string GetTabColorFromParent(Int32 parentItemId) {
            // Starts at the given parent and climbs one folder per GetFolder call until a folder's
            // style is not Inherit or the root (ParentId 0 and Id 0) is reached. Example: a
            // connection in folder 7 (Inherit) whose parent 3 has a non-Inherit style and TabColor
            // "X" yields "X" after two lookups. If a lookup returns null, the loop ends and the
            // empty string is returned.
            FolderParams parentFolderParams = GetFolder(parentItemId);
            while (parentFolderParams != null) {
                // The root stops the climb even when its own style is Inherit, so in that case the
                // root's TabColor is returned.
                if (parentFolderParams.TabColorStyle != TabColorStyle.Inherit ||
                    (parentFolderParams.ParentId == 0 && parentFolderParams.Id == 0)) {
                    break;
                }
                parentFolderParams = GetFolder(parentFolderParams.ParentId);
            }

            if (parentFolderParams != null) {
                // A Random style comes back as the literal "Random" instead of a colour. GetFolder
                // and GetConnection test InheritedTabColor against the same marker text.
                if (parentFolderParams.TabColorStyle == TabColorStyle.Random) {
                    return "Random";
                }
                return parentFolderParams.TabColor;
            }

            return string.Empty;
        }

        #region New from V2 Methods

        /// <summary>
        /// Method GetObjectTypeFromvRDType
        /// </summary>
        /// <param name="type">type</param>
        /// <returns>ObjectTypes</returns>
        private static ObjectTypes GetObjectTypeFromvRDType(string type) {
            // Maps the text Type column of the item index to an ObjectTypes value. Matching is
            // exact and case-sensitive, and any other text, including null, falls through the
            // switch to ObjectTypes.All.
            ObjectTypes result = ObjectTypes.All;

            switch (type)
            {
                case "Connection":
                    result = ObjectTypes.vRD_Connection;
                    break;

                case "Credential":
                    result = ObjectTypes.vRD_CredentialsPublic;
                    break;

                case "CredentialPrivate":
                    result = ObjectTypes.vRD_CredentialsPrivate;
                    break;

                case "ExternalApp":
                    result = ObjectTypes.vRD_ExternalApplications;
                    break;

                case "Folder":
                    result = ObjectTypes.vRD_Folder;
                    break;

                case "CredFolder":
                    result = ObjectTypes.vRD_CredentialsFolder;
                    break;

                case "AppFolder":
                    result = ObjectTypes.vRD_ExternalApplicationsFolder;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Method GetObjectTypeFromvRDFolderType
        /// </summary>
        /// <param name="type">type</param>
        /// <returns>ObjectTypes</returns>
        private static ObjectTypes GetObjectTypeFromvRDFolderType(FolderTypes type) {
            // Maps one of the three folder kinds to its object type. Any other FolderTypes value
            // keeps the ObjectTypes.All default.
            ObjectTypes result = ObjectTypes.All;

            switch (type)
            {
                case FolderTypes.ConnectionFolder:
                    result = ObjectTypes.vRD_Folder;
                    break;

                case FolderTypes.CredFolder:
                    result = ObjectTypes.vRD_CredentialsFolder;
                    break;

                case FolderTypes.AppFolder:
                    result = ObjectTypes.vRD_ExternalApplicationsFolder;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Method ReadIndexTable
        /// </summary>
        public void ReadIndexTable()
        {
            try
            {
                // Uses the reference-counted shared connection. The finally block calls
                // CloseConnection whether or not the query throws, and an exception from the query
                // does not leave the method.
                OpenConnection();
                m_DbProvider.SetCommand("vRDReadIndexTable");
                DataSet dsIndex = m_DbProvider.ExecuteDataSet();

                foreach (DataRow dr in dsIndex.Tables[0].Rows)
                {
                    Int32 id = dr.GetIntFromDataRow("Id");
                    Int32 parentId = dr.GetIntFromDataRow("ParentItemId");
                    string type = dr.GetStringFromDataRow("Type");
                    string parentType = dr.GetStringFromDataRow("ParentType");
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                CloseConnection();
            }
        }

        #endregion New from V2 Methods

        /// <summary>
        /// LoginUsername
        /// </summary>
        public string UserFullName
        {
            // The setter replaces the name sent as @UserN by every later query, but it leaves the
            // NT4 form read by Initialize as it was.
            get { return m_UserFullName; }
            set { m_UserFullName = value; }
        }

        /// <summary>
        /// OpenConnection
        /// </summary>
        /// <returns>SPResult</returns>
        public SPResult OpenConnection()
        {
            // Connections are reference-counted. Only the first call creates a provider, and later
            // calls add to the count. Example: Open, Open, Close, Close creates one provider, and
            // only the second Close releases it.
            if (m_ConnCount > 0)
            {
                m_ConnCount++;
                return SPResult.Ok;
            }

            // This provider is the shared state used by nearly every reader below. It stays
            // assigned until the last balancing CloseConnection.
            m_DbProvider = GetDbProvider.GetProvider(m_ConnectionString);
            m_ConnCount++;
            return SPResult.Ok;
        }

        /// <summary>
        /// CloseConnection
        /// </summary>
        /// <returns>SPResult</returns>
        public SPResult CloseConnection()
        {
            // Close Transaction Connection

            if (m_ConnCount > 1)
            {
                // Other holders still need the provider, so only the count drops and the provider
                // stays open.
                m_ConnCount--;
                return SPResult.Ok;
            }

            // In offline mode the provider's connection is not closed. The reference is dropped
            // and the count reset in both modes.
            if (!GetXmlConfiguration.OfflineMode)
            {
                m_DbProvider.CloseConnection();
            }
            // The count is set to zero rather than decremented, so the next OpenConnection builds
            // a new provider from the connection string.
            m_DbProvider = null;
            m_ConnCount = 0;
            return SPResult.Ok;
        }

        /// <summary>
        /// Method Initialize
        /// </summary>
        /// <param name="rootFolderParams">rootFolderParams</param>
        /// <param name="rootCredFolderParams">rootCredFolderParams</param>
        /// <param name="rootAppFolderParams">rootAppFolderParams</param>
        public void Initialize(FolderParams rootFolderParams, FolderParams rootCredFolderParams,
                               FolderParams rootAppFolderParams) {
            // In offline mode nothing is sent and no connection is opened.
            if (GetXmlConfiguration.OfflineMode) {
                return;
            }
            // Brackets its own Open/Close pair, so it works whether or not the caller already
            // holds the connection. The three root folder arguments must be non-null because their
            // Name is read.
            OpenConnection();
            m_DbProvider.SetCommand("vRDInitialize");
            // Both forms of the user name are sent, together with the names of the connection,
            // credential and application root folders.
            m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
            m_DbProvider.AddParameter("@UserNT4", DbType.String, 255, m_UserFullNameNT4);
            m_DbProvider.AddParameter("@Name", DbType.String, 255, rootFolderParams.Name);
            m_DbProvider.AddParameter("@CredName", DbType.String, 255, rootCredFolderParams.Name);
            m_DbProvider.AddParameter("@AppName", DbType.String, 255, rootAppFolderParams.Name);
            m_DbProvider.ExecuteNonQuery();
            CloseConnection();
        }
        #endregion

        #region Connection
        /// <summary>
        /// GetDefaultConnection
        /// </summary>
        /// <returns>ConnectionParams</returns>
        public ConnectionParams GetDefaultConnection() {
            // Uses the shared provider without opening it, so the caller must hold an open
            // connection. An empty result gives null, as does any exception, and only the first
            // row is mapped.
            try {
                m_DbProvider.SetCommand("vRDGetDefaultConnection");
                m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
                DataSet ds = m_DbProvider.ExecuteDataSet();
                if (ds.Tables[0].Rows.Count == 0) {
                    return null;
                }

                DataRow dr = ds.Tables[0].Rows[0];
                return GetConnectionParamsFromDataRow(dr);
            }
            catch (Exception) {
                return null;
            }
        }
        #endregion

        #region Credentials

        #region New from V2 Methods
        /// <summary>
        /// Method GetCredentialsParamsFromDataRow
        /// </summary>
        /// <param name="dr">dr</param>
        /// <returns>CredentialsParams</returns>
        private CredentialsParams GetCredentialsParamsFromDataRow(DataRow dr) {
            // A row whose Id is zero or negative gives null. ReadBackupTables relies on this to
            // skip such rows before looking up their parent.
            if (dr.GetIntFromDataRow("Id") <= 0) {
                return null;
            }

            CredentialsParams credParams = new CredentialsParams();

            credParams.Id = dr.GetIntFromDataRow("Id");
            // ToLocalTime treats a DateTime of Unspecified kind as UTC, so stored times are taken
            // as UTC and shifted to the local zone.
            credParams.LastUpdate = dr.GetDateTimeFromDataRow("LastUpdate").ToLocalTime();
            credParams.LastUpdateBy = dr.GetStringFromDataRow("LastUpdateBy");
            credParams.Name = dr.GetStringFromDataRow("Name");
            credParams.Description = dr.GetStringFromDataRow("Description");
            credParams.UserName = dr.GetStringFromDataRow("UserName");
            credParams.Domain = dr.GetStringFromDataRow("Domain");
            credParams.PasswordPrompt = dr.GetBooleanFromDataRow("PasswordPrompt");
            credParams.UseLocalComputer = dr.GetBooleanFromDataRow("UseLocalComputer");
            credParams.OwnerName = dr.GetStringFromDataRow("OwnerName");
            credParams.Private = dr.GetBooleanFromDataRow("Private");
            // PasswordOrg keeps the raw column text whatever happens to decoding below.
            credParams.PasswordOrg = dr.GetStringFromDataRow("Password");

            try
            {
                // With PasswordPrompt set, no decoding is attempted and Password keeps its
                // default.
                if (!credParams.PasswordPrompt)
                {
                    // For private credentials the column is Base64 and is decoded straight to
                    // bytes. For public ones it goes through vSecureIT2.Decrypt, and the result is
                    // passed to vSecureIT2.SetClearTextPassword.
                    if (credParams.Private) {
                        credParams.Password = Convert.FromBase64String(dr.GetStringFromDataRow("Password"));
                    }
                    else
                        credParams.Password = vSecureIT2.SetClearTextPassword(vSecureIT2.Decrypt(dr.GetStringFromDataRow("Password")));
                }
            }
            catch (Exception)
            {
                // A decoding failure, such as a FormatException from bad Base64, only sets
                // DecryptionError. The remaining columns are still read and the object is still
                // returned.
                credParams.DecryptionError = true;
            }


            // ParentItemId, OrderNum and SortAlpha are read only when the result set has them, so
            // one mapper serves queries with different column lists.
            if (dr.Table.Columns.Contains("ParentItemId")) {
                credParams.ParentId = dr.GetIntFromDataRow("ParentItemId");
            }

            if (dr.Table.Columns.Contains("OrderNum"))
            {
                credParams.OrderNum = dr.GetIntFromDataRow("OrderNum");
            }

            if (dr.Table.Columns.Contains("SortAlpha"))
            {
                credParams.SortAlpha = dr.GetBooleanFromDataRow("SortAlpha");
            }

            return credParams;
        }

        #endregion New from V2 Methods

        /// <summary>
        /// GetCredentials
        /// </summary>
        /// <param name="itemId">itemId</param>
        /// <returns>CredentialsParams</returns>
        public CredentialsParams GetCredentials(Int32 itemId)
        {

                // Ids of zero or below return null without a query. A missing row makes Rows[0]
                // throw, which is caught and also gives null, as does a call without an open
                // shared provider.
                try {
                    if (itemId <= 0) {
                        return null;
                    }
                    m_DbProvider.SetCommand("vRDGetCredentials");
                    m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
                    m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
                    DataSet ds = m_DbProvider.ExecuteDataSet();
                    DataRow dr = ds.Tables[0].Rows[0];
                    return GetCredentialsParamsFromDataRow(dr);
                }
                catch (Exception) {
                    return null;
                }
        }
        #endregion

        #region Sub Items

        /// <summary>
        /// GetSubCredentials
        /// </summary>
        /// <param name="parentItemId">parentItemId</param>
        /// <returns>List CredentialsParams</returns>
        public List<CredentialsParams> GetSubCredentials(int parentItemId)
        {
            // No database access: this filters the list filled by ReadBackupTables, whose ParentId
            // values came from the backup index. Before ReadBackupTables runs, the result is
            // empty.
            return backupCredentials.FindAll(cp => cp.ParentId == parentItemId);
        }

        /// <summary>
        /// GetSubFolders
        /// </summary>
        /// <param name="parentItemId">parentItemId</param>
        /// <param name="folderType">folderType</param>
        /// <returns>List FolderParams</returns>
        public List<FolderParams> GetSubFolders(int parentItemId, FolderTypes folderType)
        {
            List<FolderParams> folderParamsList = null;

            if (folderParamsList == null) {
                folderParamsList = new List<FolderParams>();
            }

            // The data set is cleared after the command is set, and the folder type is sent as its
            // integer value with the parent id and user name.
            m_DbProvider.SetCommand("vRDGetSubFolders");
            m_DbProvider.ClearDataSet();
            m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, parentItemId);
            m_DbProvider.AddParameter("@FolderType", DbType.Int32, 4, (Int32)folderType);
            m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
            DataSet ds = m_DbProvider.ExecuteDataSet();
            // Iterates over a deep copy of the data set, so the rows stay independent of later
            // commands on the shared provider.
            foreach (DataRow dr in ds.Copy().Tables[0].Rows) {
                FolderParams folderParams = GetFolderParamsFromDataRow(dr);
                folderParamsList.Add(folderParams);
            }
            return folderParamsList;
        }

        /// <summary>
        /// GetSubExternalApps
        /// </summary>
        /// <param name="parentItemId">parentItemId</param>
        /// <returns>List ExternalAppParams</returns>
        public List<ExternalAppParams> GetSubExternalApps(int parentItemId)
        {

            List<ExternalAppParams> exAppParamsList = null;

            if (exAppParamsList == null)
            {
                exAppParamsList = new List<ExternalAppParams>();
            }

            // Relies on the open shared provider. Each row goes through ReadExAppFromProvider,
            // which reads OrderNum unconditionally, so this procedure's result must carry that
            // column.
            m_DbProvider.SetCommand("vRDGetSubExternalApps");
            m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, parentItemId);
            m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
            DataSet ds = m_DbProvider.ExecuteDataSet();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                ExternalAppParams exAppParams = ReadExAppFromProvider(dr);
                exAppParamsList.Add(exAppParams);
            }

            return exAppParamsList;
        }

        /// <summary>
        /// GetSubConnections
        /// </summary>
        /// <param name="parentItemId">parentItemId</param>
        /// <returns>List ConnectionParams</returns>
        public List<ConnectionParams> GetSubConnections(int parentItemId)
        {
            // Delegates with loadStructureDataOnly set to false.
            return GetSubConnections(parentItemId, false);
        }

        /// <summary>
        /// GetSubConnections
        /// </summary>
        /// <param name="parentItemId">parentItemId</param>
        /// <param name="loadStructureDataOnly">loadStructureDataOnly</param>
        /// <returns>List ConnectionParams</returns>
        public List<ConnectionParams> GetSubConnections(Int32 parentItemId, bool loadStructureDataOnly) {
            List<ConnectionParams> connParamsList = null;

            if (connParamsList == null) {
                connParamsList = new List<ConnectionParams>();
            }

            m_DbProvider.SetCommand("vRDGetSubConnections");
            m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, parentItemId);
            m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
            DataSet ds = m_DbProvider.ExecuteDataSet();

            // The copy is needed here because GetTabColorFromParent calls GetFolder inside this
            // loop, and GetFolder clears and reruns the shared provider.
            foreach (DataRow dr in ds.Copy().Tables[0].Rows) {
                ConnectionParams connParams = GetConnectionParamsFromDataRow(dr);

                // Rows with Id 0 are left out of the result.
                if (connParams.Id == 0) {
                    continue;
                }

                // Every kept connection gets its inherited tab colour by climbing its parent
                // chain, so the number of queries grows with both the number of connections and
                // the folder depth.
                connParams.GeneralParams.InheritedTabColor =
                        GetTabColorFromParent(connParams.ParentId);

                connParamsList.Add(connParams);
            }
            return connParamsList;
        }
        #endregion

        #region Folders
        /// <summary>
        /// GetFolderParamsFromDataRow
        /// </summary>
        /// <param name="dr">dr</param>
        /// <returns>FolderParams</returns>
        private FolderParams GetFolderParamsFromDataRow(DataRow dr)
        {
            // The Id, update stamp, names, tab colour, folder type and all synchronisation columns
            // are read unconditionally, so every folder result set must contain them.
            // ParentItemId, CredUsage, CredId, OrderNum, SortAlpha and ParentSortAlpha are
            // optional.
            FolderParams folderParams = new FolderParams();

            folderParams.Id = dr.GetIntFromDataRow("Id");

            if (dr.Table.Columns.Contains("ParentItemId"))
            {
                folderParams.ParentId = dr.GetIntFromDataRow("ParentItemId");
            }

            folderParams.LastUpdate = dr.GetDateTimeFromDataRow("LastUpdate").ToLocalTime();
            folderParams.LastUpdateBy = dr.GetStringFromDataRow("LastUpdateBy");

            folderParams.Name = dr.GetStringFromDataRow("Name");
            folderParams.Description = dr.GetStringFromDataRow("Description");
            folderParams.ImageId = dr.GetStringFromDataRow("ImageId");

            // Integer columns are cast straight to enums. An unexpected number becomes an unnamed
            // enum value rather than an error.
            folderParams.TabColorStyle = (TabColorStyle)dr.GetIntFromDataRow("TabColorStyle");
            folderParams.TabColor = dr.GetStringFromDataRow("TabColor");

            folderParams.FolderType = (FolderTypes)dr.GetIntFromDataRow("FolderType");

            folderParams.SyncParams.Type = (FolderSyncType)dr.GetIntFromDataRow("SynchType");
            folderParams.SyncParams.Method = (FolderSyncMethod)dr.GetIntFromDataRow("SynchMethod");
            folderParams.SyncParams.CredId = dr.GetIntFromDataRow("SynchCredId");
            folderParams.SyncParams.Field = dr.GetStringFromDataRow("SynchField");
            folderParams.SyncParams.Source = dr.GetStringFromDataRow("SynchSource");
            folderParams.SyncParams.Excludes = dr.GetStringFromDataRow("SynchExclude");
            folderParams.SyncParams.DeleteOption = (FolderSyncDeleteOptions)dr.GetIntFromDataRow("SynchDeleteOption");
            folderParams.SyncParams.FolderStructure = dr.GetBooleanFromDataRow("SynchStructure");

            folderParams.ExternalIdent = dr.GetStringFromDataRow("ExternalIdent");

            // Credential settings are read only for connection folders. Credential and application
            // folders keep their defaults.
            if (folderParams.FolderType == FolderTypes.ConnectionFolder)
            {
                folderParams.DefaultCredId = dr.GetIntFromDataRow("DefaultCredId");

                if (dr.Table.Columns.Contains("CredUsage"))
                {
                    folderParams.CredentialsUsage = (CredentialsUsage)dr.GetIntFromDataRow("CredUsage");
                }

                if (dr.Table.Columns.Contains("CredId"))
                {
                    folderParams.CredentialsId = dr.GetIntFromDataRow("CredId");
                }
            }

            if (dr.Table.Columns.Contains("OrderNum"))
            {
                // A NULL order becomes Int32.MaxValue, which places the folder after every
                // numbered folder in an ascending sort.
                if (dr["OrderNum"] == DBNull.Value)
                {
                    folderParams.OrderNum = Int32.MaxValue;
                }
                else
                {
                    folderParams.OrderNum = dr.GetIntFromDataRow("OrderNum");
                }
            }

            if (dr.Table.Columns.Contains("SortAlpha"))
            {
                // A NULL SortAlpha counts as true. ParentSortAlpha below follows the same rule.
                if (dr["SortAlpha"] == DBNull.Value)
                {
                    folderParams.SortAlpha = true;
                }
                else
                {
                    folderParams.SortAlpha = dr.GetBooleanFromDataRow("SortAlpha");
                }
            }

            if (dr.Table.Columns.Contains("ParentSortAlpha")) {
                if (dr["ParentSortAlpha"] == DBNull.Value) {
                    folderParams.ParentSortAlpha = true;
                }
                else {
                    folderParams.ParentSortAlpha = dr.GetBooleanFromDataRow("ParentSortAlpha");
                }
            }
            return folderParams;
        }

        /// <summary>
        /// GetFolder
        /// </summary>
        /// <param name="itemId">itemId</param>
        /// <returns>FolderParams</returns>
        public FolderParams GetFolder(Int32 itemId)
        {
            // Delegates with loadStructureDataOnly set to false.
            return GetFolder(itemId, false);
        }

        /// <summary>
        /// GetFolder
        /// </summary>
        /// <param name="itemId">itemId</param>
        /// <param name="loadStructureDataOnly">loadStructureDataOnly</param>
        /// <returns>FolderParams</returns>
        public FolderParams GetFolder(Int32 itemId, bool loadStructureDataOnly)
        {
            try {
                // The id -100 returns null before any query. This ends the tab-colour climb and
                // the credential walks that pass such a parent id.
                if (itemId == -100) {
                    return null;
                }

                // Clears parameters and results left on the shared provider by the previous
                // command. This matters because GetFolder is called in the middle of other
                // readers, which mostly only call SetCommand before adding parameters.
                m_DbProvider.ClearAllParameters();
                m_DbProvider.ClearDataSet();

                m_DbProvider.SetCommand("vRDGetFolder");
                m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
                m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
                DataSet ds = m_DbProvider.ExecuteDataSet();
                // An empty first table means the folder was not returned for this user, and the
                // result is null.
                if (ds.Tables[0].Rows.Count == 0) {
                    return null;
                }

                DataRow dr = ds.Tables[0].Rows[0];

                FolderParams folderParams = GetFolderParamsFromDataRow(dr);

                // An optional second table may carry InheritedTabColor, and only its first row is
                // read.
                if (ds.Tables.Count > 1 &&
                    ds.Tables[1].Rows[0].Table.Columns.Contains("InheritedTabColor")) {
                    folderParams.InheritedTabColor =
                        ds.Tables[1].Rows[0].GetStringFromDataRow("InheritedTabColor");

                    // The "Random" marker switches the folder's style to Random even when its own
                    // style was Inherit.
                    if (folderParams.InheritedTabColor == "Random") {
                        folderParams.TabColorStyle = TabColorStyle.Random;
                    }
                }
                return folderParams;
            }
            catch (Exception) {
                return null;
            }
        }
        #endregion


        #region Connection
        /// <summary>
        /// Method GetConnectionParamsFromDataRow
        /// </summary>
        /// <param name="dr">dr</param>
        /// <returns>ConnectionParams</returns>
        private ConnectionParams GetConnectionParamsFromDataRow(DataRow dr)
        {
            // Almost every column is read unconditionally, so connection result sets must include
            // the full column list. ParentItemId, CredUsage, CredId and OrderNum are optional.
            ConnectionParams connParams = new ConnectionParams();

            connParams.Id = dr.GetIntFromDataRow("Id");

            if (dr.Table.Columns.Contains("ParentItemId"))
            {
                connParams.ParentId = dr.GetIntFromDataRow("ParentItemId");
            }

            // An Id of -1 forces ParentId to -1, overriding whatever the ParentItemId column held.
            if (connParams.Id == -1)
            {
                connParams.ParentId = -1;
            }

            connParams.LastUpdate = dr.GetDateTimeFromDataRow("LastUpdate").ToLocalTime();
            connParams.LastUpdateBy = dr.GetStringFromDataRow("LastUpdateBy");

            connParams.GeneralParams.ExternalIdent = dr.GetStringFromDataRow("ExternalIdent");
            connParams.GeneralParams.ConnectionName = dr.GetStringFromDataRow("ConnectionName");
            connParams.GeneralParams.ServerName = dr.GetStringFromDataRow("ServerName");
            connParams.GeneralParams.MACAddress = dr.GetStringFromDataRow("MACAddress");
            connParams.GeneralParams.MgmtBoardUrl = dr.GetStringFromDataRow("MgmtBoardUrl");

            connParams.GeneralParams.Description = dr.GetStringFromDataRow("Description");
            connParams.GeneralParams.ConnectionPlace = (ConnectionPlace)dr.GetIntFromDataRow("ConnectionPlace");
            connParams.GeneralParams.AutoSize = dr.GetBooleanFromDataRow("AutoSize");
            connParams.GeneralParams.ResolutionX = dr.GetIntFromDataRow("ResolutionX");
            connParams.GeneralParams.ResolutionY = dr.GetIntFromDataRow("ResolutionY");
            connParams.GeneralParams.DefaultProtocol = (ConnectionProtocol)dr.GetIntFromDataRow("DefaultProtocol");
            connParams.GeneralParams.IconId = dr.GetStringFromDataRow("IconId");

            connParams.GeneralParams.PreExtAppId = dr.GetIntFromDataRow("PreExtAppId");
            connParams.GeneralParams.PostExtAppId = dr.GetIntFromDataRow("PostExtAppId");

            connParams.GeneralParams.Monitor = dr.GetIntFromDataRow("Monitor");
            connParams.GeneralParams.TabColorStyle = (TabColorStyle)dr.GetIntFromDataRow("TabColorStyle");
            connParams.GeneralParams.TabColor = dr.GetStringFromDataRow("TabColor");

            connParams.CredentialsParams.DefaultCredId = dr.GetIntFromDataRow("DefaultCredId");

            connParams.RDPParams.Port = dr.GetStringFromDataRow("Port");
            connParams.RDPParams.Console = dr.GetBooleanFromDataRow("Console");
            connParams.RDPParams.Compression = dr.GetBooleanFromDataRow("Compression");
            connParams.RDPParams.UseMultimon = dr.GetBooleanFromDataRow("UseMultimon");

            connParams.RDPParams.DisableCredSspSupport = dr.GetBooleanFromDataRow("DisableCredSspSupport");
            connParams.RDPParams.ClipBoard = dr.GetBooleanFromDataRow("ClipBoard");
            connParams.RDPParams.Printer = dr.GetBooleanFromDataRow("Printer");
            connParams.RDPParams.Serial = dr.GetBooleanFromDataRow("Serial");
            connParams.RDPParams.LocalDrives = dr.GetBooleanFromDataRow("LocalDrives");
            connParams.RDPParams.PlugAndPlayDevices = dr.GetBooleanFromDataRow("PlugAndPlayDevices");
            connParams.RDPParams.SmartCard = dr.GetBooleanFromDataRow("SmartCard");

            connParams.RDPParams.DesktopBackground = dr.GetBooleanFromDataRow("DesktopBackground");
            connParams.RDPParams.WindowDrag = dr.GetBooleanFromDataRow("WindowDrag");
            connParams.RDPParams.Themes = dr.GetBooleanFromDataRow("Themes");

            connParams.RDPParams.BitmapCaching = dr.GetBooleanFromDataRow("BitmapCaching");
            connParams.RDPParams.ReconnectIfDropped = dr.GetBooleanFromDataRow("ReconnectIfDropped");
            connParams.RDPParams.DirectX = dr.GetBooleanFromDataRow("DirectX");
            connParams.RDPParams.EnableDesktopComposition = dr.GetBooleanFromDataRow("DesktopComposition");
            connParams.RDPParams.SmartSizing = dr.GetBooleanFromDataRow("SmartSizing");
            connParams.RDPParams.EnableFontSmoothing = dr.GetBooleanFromDataRow("FontSmoothing");
            connParams.RDPParams.DisplayConnectionBar = dr.GetBooleanFromDataRow("DisplayConnBar");
            connParams.RDPParams.RemoteAudioPlayback = (RDPRemoteAudioPlayback)dr.GetIntFromDataRow("RemoteAudio");
            connParams.RDPParams.RemoteAudioRecording = (RDPRemoteAudioRecording)dr.GetIntFromDataRow("RemoteAudioRecording");
            connParams.RDPParams.KeyboardMode = (RDPKeyboardMode)dr.GetIntFromDataRow("KeyboardMode");

            connParams.RDPParams.ColorDepth = (RDPColorDepth)dr.GetIntFromDataRow("RDPColorDepth");

            connParams.RDPAdvancedParams.TSGUsageMethod = (TSGUsageMethod)dr.GetIntFromDataRow("TSGUsageMethod");
            connParams.RDPAdvancedParams.TSGServerName = dr.GetStringFromDataRow("TSGServerName");

            connParams.RDPAdvancedParams.TSGBypass = dr.GetBooleanFromDataRow("TSGBypass");
            connParams.RDPAdvancedParams.TSGCredentialsId = dr.GetIntFromDataRow("TSGCredId");
            connParams.RDPAdvancedParams.TSGCredMode = (TSGCredMode)dr.GetIntFromDataRow("TSGCredMode");
            connParams.RDPAdvancedParams.AuthenticationLevel = (AuthenticationLevel)dr.GetIntFromDataRow("AuthenticationLevel");
            connParams.RDPAdvancedParams.UseStartProgram = dr.GetBooleanFromDataRow("UseStartProgram");
            connParams.RDPAdvancedParams.StartProgram = dr.GetStringFromDataRow("StartProgram");
            connParams.RDPAdvancedParams.WorkDir = dr.GetStringFromDataRow("WorkDir");

            connParams.ICAParams.Port = dr.GetStringFromDataRow("ICAPort");
            connParams.ICAParams.Encryption = (ICAEncryption)dr.GetIntFromDataRow("ICAEncryption");
            connParams.ICAParams.LocalDrives = dr.GetBooleanFromDataRow("ICALocalDrives");
            connParams.ICAParams.Printer = dr.GetBooleanFromDataRow("ICAPrinter");
            connParams.ICAParams.LPTPort = dr.GetBooleanFromDataRow("ICALPTPort");
            connParams.ICAParams.COMPort = dr.GetBooleanFromDataRow("ICACOMPort");
            connParams.ICAParams.SmartSizing = dr.GetBooleanFromDataRow("ICASmartSizing");
            connParams.ICAParams.Compression = dr.GetBooleanFromDataRow("ICACompression");
            connParams.ICAParams.BitmapCaching = dr.GetBooleanFromDataRow("ICABitmapCaching");
            connParams.ICAParams.Queue = dr.GetBooleanFromDataRow("ICAQueue");
            connParams.ICAParams.SessionReliability = dr.GetBooleanFromDataRow("ICASessionReliability");
            connParams.ICAParams.RemoteAudio = (ICARemoteAudio)dr.GetIntFromDataRow("ICARemoteAudio");
            connParams.ICAParams.ColorDepth = (ICAColorDepth)dr.GetIntFromDataRow("ICAColorDepth");

            connParams.VNCParams.Port = dr.GetStringFromDataRow("VNCPort");
            connParams.VNCParams.Authentication = (VNCAuthentication)dr.GetIntFromDataRow("VNCAuthentication");
            connParams.VNCParams.Encoding = (VNCEncoding)dr.GetIntFromDataRow("VNCEncoding");

            connParams.VNCParams.CopyRect = dr.GetBooleanFromDataRow("VNCCopyRect");
            connParams.VNCParams.SharedConnection = dr.GetBooleanFromDataRow("VNCSharedConnection");
            connParams.VNCParams.ViewOnly = dr.GetBooleanFromDataRow("VNCViewOnly");
            connParams.VNCParams.Cursor = (VNCCursor)dr.GetIntFromDataRow("VNCCursor");
            connParams.VNCParams.CursorShape = (VNCCursorShape)dr.GetIntFromDataRow("VNCCursorShape");
            connParams.VNCParams.AutoSizeMode = (VNCAutoSizeMode)dr.GetIntFromDataRow("VNCAutoSizeMode");

            connParams.VNCParams.CustomCompression = dr.GetBooleanFromDataRow("VNCCustomCompression");
            connParams.VNCParams.CustomCompressionValue = dr.GetIntFromDataRow("VNCCustomCompressionValue");
            // A stored custom compression of 0 is raised to 1, and other values pass through.
            // Example: 0 gives 1, and 5 stays 5.
            if (connParams.VNCParams.CustomCompressionValue == 0) {
                connParams.VNCParams.CustomCompressionValue = 1;
            }
            connParams.VNCParams.JPEGCompression = dr.GetBooleanFromDataRow("VNCJPEGCompression");
            connParams.VNCParams.JPEGCompressionValue = dr.GetIntFromDataRow("VNCJPEGCompressionValue");
            connParams.VNCParams.Enable8BitColor = dr.GetBooleanFromDataRow("VNCEnable8BitColor");
            connParams.VNCParams.Emulate3Button = dr.GetBooleanFromDataRow("VNCEmulate3Button");
            connParams.VNCParams.SwapButtons = dr.GetBooleanFromDataRow("VNCSwapButtons");
            connParams.VNCParams.Clipboard = dr.GetBooleanFromDataRow("VNCClipboard");

            connParams.VNCParams.ProxyType = (VNCProxyType)dr.GetIntFromDataRow("VNCProxyType");
            connParams.VNCParams.ProxyIP = dr.GetToStringFromDataRow("VNCProxyIP");
            connParams.VNCParams.ProxyPort = dr.GetIntFromDataRow("VNCProxyPort");
            connParams.VNCParams.ProxyCredentialsId = dr.GetIntFromDataRow("VNCProxyCredId");

            connParams.VNCParams.DSMKeyStorage = (VNCDSMKeyStorage)dr.GetIntFromDataRow("VNCDSMKeyStorage");
            connParams.VNCParams.DSMKeyPath = dr.GetStringFromDataRow("VNCDSMKeyPath");
            connParams.VNCParams.DSMKeyHex = dr.GetStringFromDataRow("VNCDSMKeyHex");

            connParams.SSHParams.PuTTYSession = dr.GetStringFromDataRow("SSHPuTTYSession");
            connParams.SSHParams.Port = dr.GetStringFromDataRow("SSHPort");
            connParams.SSHParams.Compression = dr.GetBooleanFromDataRow("SSHCompression");

            connParams.TelnetParams.PuTTYSession = dr.GetStringFromDataRow("TelnetPuTTYSession");
            connParams.TelnetParams.Port = dr.GetStringFromDataRow("TelnetPort");

            connParams.ExtAppParams.ExternalAppId = dr.GetIntFromDataRow("ExtAppId");
            connParams.ExtAppParams.Port = dr.GetIntFromDataRow("ExtAppPort");

            // Every connection read by this mapper is marked as not private.
            connParams.GeneralParams.Private = false;

            if (dr.Table.Columns.Contains("CredUsage"))
            {
                connParams.CredentialsParams.CredentialsUsage = (CredentialsUsage)dr.GetIntFromDataRow("CredUsage");
            }

            if (dr.Table.Columns.Contains("CredId"))
            {
                connParams.CredentialsParams.CredentialsId = dr.GetIntFromDataRow("CredId");
            }

            if (dr.Table.Columns.Contains("OrderNum"))
            {
                connParams.OrderNum = dr.GetIntFromDataRow("OrderNum");

            }
            var xmlDefined = GetXmlConfiguration.GetValueAsBoolean(PreferencesTypes.vRD_ActivateAuthentication.ToString());

            return connParams;
        }

        /// <summary>
        /// method GetConnection
        /// </summary>
        /// <param name="itemId"> itemId</param>
        /// <returns> ConnectionParams</returns>
        public ConnectionParams GetConnection(Int32 itemId)
        {
            // Delegates with loadStructureDataOnly set to false.
            return GetConnection(itemId, false);
        }

        /// <summary>
        /// method GetConnection
        /// </summary>
        /// <param name="itemId"> itemId</param>
        /// <param name="loadStructureDataOnly"> loadStructureDataOnly</param>
        /// <returns> ConnectionParams</returns>
        public ConnectionParams GetConnection(Int32 itemId, bool loadStructureDataOnly)
        {
            // Needs an open shared provider. A missing row makes Rows[0] throw, and that
            // exception, like any other, gives null.
            try
            {
                m_DbProvider.SetCommand("vRDGetConnection");

                m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
                m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);

                DataSet ds = m_DbProvider.ExecuteDataSet();
                DataRow dr = ds.Tables[0].Rows[0];
                ConnectionParams connParams = GetConnectionParamsFromDataRow(dr);

                // Same optional second table as in GetFolder. A "Random" inherited colour switches
                // the connection's style to Random.
                if (ds.Tables.Count > 1 &&
                    ds.Tables[1].Rows[0].Table.Columns.Contains("InheritedTabColor"))
                {
                    connParams.GeneralParams.InheritedTabColor =
                        ds.Tables[1].Rows[0].GetStringFromDataRow("InheritedTabColor");

                    if (connParams.GeneralParams.InheritedTabColor == "Random")
                    {
                        connParams.GeneralParams.TabColorStyle = TabColorStyle.Random;
                    }
                }

                return connParams;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region Item


        /// <summary>
        /// method GetItemOrderNum
        /// </summary>
        /// <param name="itemId"> itemId</param>
        /// <param name="itemType"> itemType</param>
        /// <returns> int</returns>
        public int GetItemOrderNum(int itemId, ObjectTypes itemType)
        {
            // Reads OrderNum from the first row of vRDGetParentItemId, which takes the user as
            // @Username. Any failure gives 0, so a real order of 0 and a failed lookup cannot be
            // told apart.
            try
            {
                m_DbProvider.SetCommand("vRDGetParentItemId");
                m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
                m_DbProvider.AddParameter("@Username", DbType.String, 255, m_UserFullName);
                DataSet ds = m_DbProvider.ExecuteDataSet();
                DataRow dr = ds.Tables[0].Rows[0];
                return dr.GetIntFromDataRow("OrderNum");
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// method GetIndexTableParams
        /// </summary>
        /// <param name="itemId"> itemId</param>
        /// <returns> IndexTableParams</returns>
        public IndexTableParams GetIndexTableParams(int itemId)
        {
            // Reads through a data reader instead of a data set. When no row comes back, the
            // result is an IndexTableParams with default values, and null is returned only when an
            // exception is raised.
            try
            {
                m_DbProvider.SetCommand("vRDGetParentItemId");
                m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
                m_DbProvider.ExecuteReader();

                var result = new IndexTableParams();

                if (m_DbProvider.ReadNextRow())
                {
                    result.Id = m_DbProvider.GetInt32FromReader("Id");
                    result.OrderNum = m_DbProvider.GetInt32FromReader("OrderNum");
                    result.ParentId = m_DbProvider.GetInt32FromReader("ParentItemId");
                    result.Type = m_DbProvider.GetStringFromReader("Type");
                }

                m_DbProvider.CloseReader();

                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// method GetParentItemId
        /// </summary>
        /// <param name="itemId"> itemId</param>
        /// <returns> int</returns>
        public int GetParentItemId(int itemId)
        {
            // Runs the same procedure without a user name and returns the parent of the first row.
            // Any failure, including no row, gives -1.
            try
            {
                m_DbProvider.SetCommand("vRDGetParentItemId");
                m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
                DataSet ds = m_DbProvider.ExecuteDataSet();
                DataRow dr = ds.Tables[0].Rows[0];
                return dr.GetIntFromDataRow("ParentItemId");
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// method GetHistory
        /// </summary>
        /// <returns> List HistoryParams</returns>
        public List<HistoryParams> GetHistory()
        {
            // Has no exception handling, so query failures reach the caller. It needs an open
            // shared provider, and rows are returned in the order the procedure gives them.
            List<HistoryParams> historyParamsList = new List<HistoryParams>();

            m_DbProvider.SetCommand("vRDGetHistory");

            DataSet ds = m_DbProvider.ExecuteDataSet();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                HistoryParams historyParams = new HistoryParams();
                historyParams.Id = dr.GetIntFromDataRow("Id");
                historyParams.ServerName = dr.GetStringFromDataRow("ServerName");
                historyParams.ConnectionName = dr.GetStringFromDataRow("ConnectionName");
                historyParams.Disconnect = dr.GetBooleanFromDataRow("Disconnect");
                // Connection dates are converted to local time the same way as update stamps.
                historyParams.ConnectionDate = dr.GetDateTimeFromDataRow("ConnectionDate").ToLocalTime();
                historyParams.Protocol = (ConnectionProtocol)dr.GetIntFromDataRow("Protocol");
                historyParams.UserName = dr.GetStringFromDataRow("UserName");
                historyParams.ServerName = dr.GetStringFromDataRow("ServerName");
                historyParams.ConsoleUser = dr.GetStringFromDataRow("ConsoleUser");
                historyParams.ClientName = dr.GetStringFromDataRow("ClientName");
                historyParamsList.Add(historyParams);
            }
            return historyParamsList;
        }

        #region Move & Sort

        /// <summary>
        /// method GetAffectedConnections
        /// </summary>
        /// <param name="credentialsId"> credentialsId</param>
        /// <param name="parentItemId"> parentItemId</param>
        /// <returns> List int</returns>
        private List<int> GetAffectedConnections(int credentialsId, int parentItemId)
        {
            // Collects the HostId of every row. The public wrappers send one id as 0:
            // GetConnectionsOfCredentials passes parent 0, and GetInheritedSubConnections passes
            // credential 0. Rows repeated by the query stay repeated in the list.
            List<int> affectedConnections = new List<int>();

            m_DbProvider.SetCommand("vRDGetAffectedConnections");
            m_DbProvider.AddParameter("@CredentialsId", DbType.Int32, 4, credentialsId);
            m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, parentItemId);
            m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);

            DataSet ds = m_DbProvider.ExecuteDataSet();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                affectedConnections.Add(dr.GetIntFromDataRow("HostId"));
            }
            return affectedConnections;
        }

        /// <summary>
        /// method GetConnectionsOfCredentials
        /// </summary>
        /// <param name="credentialsId"> credentialsId</param>
        /// <returns> List int</returns>
        public List<int> GetConnectionsOfCredentials(int credentialsId)
        {
            // Looks up connections by credential id, with the parent id sent as 0.
            return GetAffectedConnections(credentialsId, 0);
        }

        #region New from V2 Methods

        /// <summary>
        /// method GetInheritedSubConnections
        /// </summary>
        /// <param name="parentItemId"> parentItemId</param>
        /// <returns> List int</returns>
        public List<int> GetInheritedSubConnections(int parentItemId)
        {
            // Looks up connections under a folder, with the credential id sent as 0.
            return GetAffectedConnections(0, parentItemId);
        }
        #endregion New from V2 Methods

        /// <summary>
        /// method GetCredentialsUsedByHost
        /// </summary>
        /// <param name="connParam"> connParam</param>
        /// <returns> int</returns>
        public int GetCredentialsUsedByHost(ConnectionParams connParam)
        {
            // Resolution order: Own returns CredentialsId; Default, or None with a positive
            // DefaultCredId, returns DefaultCredId; otherwise the parent folder is asked. Example:
            // connection 12 with Inherit and ParentId 4, where folder 4 is Own with CredentialsId
            // 9, returns 9. A null argument returns 0.
            CredentialsUsage credUsage = CredentialsUsage.None;
            int credId = 0;
            int defCredId = 0;

            if (connParam == null)
            {
                return 0;
            }

            credUsage = connParam.CredentialsParams.CredentialsUsage;
            credId = connParam.CredentialsParams.CredentialsId;
            defCredId = connParam.CredentialsParams.DefaultCredId;

            if (credUsage == CredentialsUsage.Own)
            {
                return credId;
            }

            if (credUsage == CredentialsUsage.Default || (credUsage == CredentialsUsage.None && defCredId > 0))
            {
                return defCredId;
            }

            // The climb also happens without Inherit whenever ParentId is positive, or ParentId is
            // 0 and Id positive. Example: usage None, DefaultCredId 0, ParentId 0, Id 5 asks
            // GetFolder(0).
            if (credUsage == CredentialsUsage.Inherit || connParam.ParentId > 0 ||
                (connParam.ParentId == 0 && connParam.Id > 0))
            {
                return GetCredentialsUsedByHost(GetFolder(connParam.ParentId));
            }

            return 0;
        }

        /// <summary>
        /// method GetCredentialsUsedByHost
        /// </summary>
        /// <param name="folderParams"> folderParams</param>
        /// <returns> int</returns>
        public int GetCredentialsUsedByHost(FolderParams folderParams)
        {
            // Applies the same three rules to a folder's own credential fields. Because GetFolder
            // returns FolderParams, the climb continues in this overload until a folder resolves
            // it, a lookup returns null (giving 0), or none of the conditions hold.
            CredentialsUsage credUsage = CredentialsUsage.None;
            int credId = 0;
            int defCredId = 0;

            if (folderParams == null)
            {
                return 0;
            }

            credUsage = folderParams.CredentialsUsage;
            credId = folderParams.CredentialsId;
            defCredId = folderParams.DefaultCredId;

            if (credUsage == CredentialsUsage.Own)
            {
                return credId;
            }

            if (credUsage == CredentialsUsage.Default || (credUsage == CredentialsUsage.None && defCredId > 0))
            {
                return defCredId;
            }

            if (credUsage == CredentialsUsage.Inherit || folderParams.ParentId > 0 ||
                (folderParams.ParentId == 0 && folderParams.Id > 0))
            {
                return GetCredentialsUsedByHost(GetFolder(folderParams.ParentId));
            }

            return 0;
        }

        /// <summary>
        /// method GetCredentialsUsedByHost
        /// </summary>
        /// <param name="itemId"> itemId</param>
        /// <param name="isConnection"> isConnection</param>
        /// <returns> int</returns>
        public int GetCredentialsUsedByHost(int itemId, bool isConnection)
        {
            // Clears the shared provider's parameters and results first, then loads the item
            // itself with loadStructureDataOnly true. A missing item gives 0.
            m_DbProvider.ClearAllParameters();
            m_DbProvider.ClearDataSet();

            CredentialsUsage credUsage = CredentialsUsage.None;
            int credId = 0;
            int defCredId = 0;
            int parentItemId = -1;

            if (isConnection)
            {
                ConnectionParams connParams = GetConnection(itemId, true);
                if (connParams == null)
                {
                    return 0;
                }

                credUsage = connParams.CredentialsParams.CredentialsUsage;
                credId = connParams.CredentialsParams.CredentialsId;
                defCredId = connParams.CredentialsParams.DefaultCredId;
                parentItemId = connParams.ParentId;
            }
            else
            {
                FolderParams folderParams = GetFolder(itemId, true);
                if (folderParams == null)
                {
                    return 0;
                }

                credUsage = folderParams.CredentialsUsage;
                credId = folderParams.CredentialsId;
                defCredId = folderParams.DefaultCredId;
                parentItemId = folderParams.ParentId;
            }

            if (credUsage == CredentialsUsage.Own)
            {
                return credId;
            }

            if (credUsage == CredentialsUsage.Default || (credUsage == CredentialsUsage.None && defCredId > 0))
            {
                return defCredId;
            }

            if (credUsage == CredentialsUsage.Inherit || parentItemId > 0 || (parentItemId == 0 && itemId > 0))
            {
                // Ancestors are resolved by the FolderParams overload, so only the starting item
                // is loaded through this method's own branch.
                return GetCredentialsUsedByHost(GetFolder(parentItemId));
            }

            return 0;
        }

        #endregion Move & Sort
        #endregion

        #region ServerLog

        /// <summary>
        /// method GetServerLogEntries
        /// </summary>
        /// <param name="serverId"> serverId</param>
        /// <returns> List ServerLogData</returns>
        public List<ServerLogData> GetServerLogEntries(int serverId)
        {
            // Uses a provider of its own, so it needs no OpenConnection and leaves the shared
            // provider's command and counter untouched. That provider's connection is closed after
            // the rows are read.
            List<ServerLogData> entries = new List<ServerLogData>();

            IDbProvider dbProvider = GetDbProvider.GetProvider(m_ConnectionString);
            dbProvider.SetCommand("vRDGetServerLogEntries");
            dbProvider.AddParameter("@ServerId", DbType.Int32, 4, serverId);
            dbProvider.ExecuteReader();

            while (dbProvider.ReadNextRow())
            {
                ServerLogData entry = new ServerLogData();
                // ServerId is copied from the argument rather than read from the row.
                entry.ServerId = serverId;
                entry.ServerLogDate = dbProvider.GetDateTimeFromReader("LogDateTime");
                entry.Username = dbProvider.GetStringFromReader("Username");
                entry.Details = dbProvider.GetStringFromReader("Details");
                entry.LogId = dbProvider.GetInt32FromReader("LogId");
                entries.Add(entry);
            }
            dbProvider.CloseConnection();

            return entries;
        }

        #endregion ServerLog

        

        #region ExternalApplications

        /// <summary>
        /// Method ReadExAppFromProvider
        /// </summary>
        /// <param name="dr">dr</param>
        /// <returns>ExternalAppParams</returns>
        private ExternalAppParams ReadExAppFromProvider(DataRow dr)
        {
            // Unlike the other mappers, OrderNum is read unconditionally here, so every result set
            // passed in must contain it. ParentItemId and SortAlpha are optional.
            ExternalAppParams extAppParams = new ExternalAppParams();

            extAppParams.Id = dr.GetIntFromDataRow("Id");

            if (dr.Table.Columns.Contains("ParentItemId"))
            {
                extAppParams.ParentId = dr.GetIntFromDataRow("ParentItemId");
            }

            extAppParams.DisplayName = dr.GetStringFromDataRow("DisplayName");
            extAppParams.FileName = dr.GetStringFromDataRow("FileName");
            extAppParams.Arguments = dr.GetStringFromDataRow("Arguments");

            extAppParams.ImageId = dr.GetStringFromDataRow("ImageId");

            extAppParams.WaitForExit = dr.GetBooleanFromDataRow("WaitForExit");
            extAppParams.TryToIntegrate = dr.GetBooleanFromDataRow("TryToIntegrate");
            extAppParams.UseShellExecute = dr.GetBooleanFromDataRow("UseShellExecute");

            extAppParams.MaximumWaitIntegrate = dr.GetIntFromDataRow("MaximumWaitIntegrate");
            extAppParams.MinimumWaitIntegrate = dr.GetIntFromDataRow("MinimumWaitIntegrate");
            extAppParams.MaximumWaitExit = dr.GetIntFromDataRow("MaximumWaitExit");

            extAppParams.WorkDir = dr.GetStringFromDataRow("WorkDir");

            extAppParams.OrderNum = dr.GetIntFromDataRow("OrderNum");

            if (dr.Table.Columns.Contains("SortAlpha"))
            {
                extAppParams.SortAlpha = dr.GetBooleanFromDataRow("SortAlpha");
            }

            return extAppParams;
        }

        /// <summary>
        /// GetExternalApplication
        /// </summary>
        /// <param name="itemId">itemId</param>
        /// <returns>ExternalAppParams</returns>
        public ExternalAppParams GetExternalApplication(Int32 itemId)
        {
            try
            {
                // Sends only the item id, with no user name. A missing row or any other failure
                // gives null.
                m_DbProvider.SetCommand("vRDGetExternalApplication");
                m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);

                DataSet ds = m_DbProvider.ExecuteDataSet();

                return ReadExAppFromProvider(ds.Tables[0].Rows[0]);
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region Icons

        /// <summary>
        /// method GetIcons
        /// </summary>
        /// <returns> List IconParams</returns>
        public List<IconParams> GetIcons() {
            // The icon list is kept in preferences as Base64 text of an XML-serialized
            // List<IconParams>. A missing or empty preference gives an empty list without touching
            // the database.
            List<IconParams> iconParamslist = null;

            MemoryStream memStream = null;
            try {
                string encodedIcons = GetPreferences.GetValueAsString(PreferencesTypes.vRD_Icons);
                if (String.IsNullOrEmpty(encodedIcons)) {
                    return new List<IconParams>();
                }

                memStream = new MemoryStream(Convert.FromBase64String(encodedIcons));
                XmlSerializer serializer = new XmlSerializer(typeof(List<IconParams>));
                iconParamslist = (List<IconParams>)serializer.Deserialize(memStream);
                foreach (IconParams iconParams in iconParamslist) {
                    // Icons not marked custom have their bytes loaded from the file table, keyed
                    // by FileTypes.None and the icon Id as text. A new provider is created for
                    // each such icon, and only the first returned row is used.
                    if (!iconParams.CustomIcon) {
                        IDbProvider dbProvider = GetDbProvider.GetProvider(m_ConnectionString);
                        DataRow dr = FilesDb.GetFile(dbProvider, FileTypes.None, iconParams.Id.ToString()).Tables[0].Rows[0];
                        iconParams.BinaryData = (byte[])dr["FileData"];
                        iconParams.CreateFromPath = false;
                    }
                }
            }
            catch (Exception)
            {
                // A failure at any stage (Base64 decoding, deserialization or a file lookup)
                // discards the icons loaded so far and returns an empty list.
                return new List<IconParams>();
            }
            finally {
                // The finally block closes the stream on every exit path. On the early
                // empty-preference return it is still null and is skipped.
                if (memStream != null) {
                    memStream.Close();
                }
                memStream = null;
            }
            return iconParamslist;
        }

        #endregion Icons


        #region vCMS

        /// <summary>
		/// Method GetSubItemsWithoutSecurity
		/// </summary>
        /// <param name="deleteItem"> deleteItem </param>
        /// <returns> List of Items </returns>
        public List<ITreeNodeItem> GetSubItemsWithoutSecurity(ITreeNodeItem deleteItem)
        {
            // Uses its own provider and sends only the item's Id, with no user name, so deleteItem
            // must be non-null. Each row becomes a TreeNodeItem whose ObjectType comes from the
            // text Type column, with unknown types mapped to All.
            List<ITreeNodeItem> result = new List<ITreeNodeItem>();

            IDbProvider dbProvider = GetDbProvider.GetProvider(m_ConnectionString);
            dbProvider.SetCommand("vRDGetAllSubItems");
            dbProvider.AddParameter("@Id", DbType.Int32, 4, deleteItem.Id);
            dbProvider.ExecuteReader();

            while (dbProvider.ReadNextRow())
            {
                TreeNodeItem item = new TreeNodeItem();
                item.Id = dbProvider.GetInt32FromReader("Id");
                item.ParentId = dbProvider.GetInt32FromReader("ParentItemId");
                item.ObjectType = GetObjectTypeFromvRDType(dbProvider.GetStringFromReader("Type"));
                result.Add(item);
            }
            // Closes the separate provider's connection. The shared provider and its counter are
            // not involved.
            dbProvider.CloseConnection();

            return result;
        }

        #endregion vCMS

        #region New from V2 Code

        #region Backups
        /// <summary>
        /// Method ReadBackupTables
        /// </summary>
        /// <returns>SPResult</returns>
        public SPResult ReadBackupTables()
        {
            // One procedure returns many tables, read by position: 0 is the id-to-parent index, 2
            // credentials, 4 credential usage, 8 configuration, 10 item order and 11 item sort.
            // Changing the table order in the procedure would map the wrong data. Results are
            // appended, so a second call duplicates every list entry except in backupIndex.
            SPResult spResult = SPResult.Ok;
            // The Open here is balanced by the CloseConnection after the try block, which runs on
            // success and failure alike because the catch does not rethrow.
            OpenConnection();
            try
            {
                m_DbProvider.SetCommand("vRDBackupGetTables");
                DataSet ds = m_DbProvider.ExecuteDataSet();

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    Int32 id = dr.GetIntFromDataRow("Id");
                    Int32 parentId = dr.GetIntFromDataRow("ParentItemId");
                    // The first parent seen for an id wins. Later duplicates are ignored, which
                    // also avoids the ArgumentException that Dictionary.Add raises for a repeated
                    // key.
                    if (!backupIndex.ContainsKey(id))
                    {
                        backupIndex.Add(id, parentId);
                    }
                }

                foreach (DataRow dr in ds.Tables[2].Rows)
                {
                    // Rows with an Id of zero or below come back null and are skipped, so no index
                    // lookup is made for them.
                    CredentialsParams credParams = GetCredentialsParamsFromDataRow(dr);
                    if (credParams != null)
                    {
                        // The parent comes from the index built above, not from the credential
                        // row. Example: index row (15, 3) gives credential 15 ParentId 3, so
                        // GetSubCredentials(3) returns it. An id missing from the index throws
                        // KeyNotFoundException, which ends the whole read as Fail.
                        credParams.ParentId = backupIndex[credParams.Id];
                        backupCredentials.Add(credParams);
                    }
                }

                foreach (DataRow dr in ds.Tables[4].Rows)
                {
                    // Each credential-usage row keeps its user name, so the list holds entries for
                    // every user returned, not only the current one.
                    OldCredUsageData cud = new OldCredUsageData();
                    cud.Username = dr.GetStringFromDataRow("UserN");
                    cud.HostId = dr.GetIntFromDataRow("HostId");
                    cud.CredId = dr.GetIntFromDataRow("CredId");
                    cud.CredUsage = (CredentialsUsage)dr.GetIntFromDataRow("CredUsage");
                    backupOldCredUsage.Add(cud);
                }

                foreach (DataRow dr in ds.Tables[8].Rows)
                {
                    OldConfigData cfg = new OldConfigData();
                    cfg.Username = dr.GetStringFromDataRow("Username");
                    cfg.ConfigKey = dr.GetStringFromDataRow("ConfigKey");
                    cfg.ConfigValue = dr.GetStringFromDataRow("ConfigValue");
                    backupOldConfig.Add(cfg);
                }

                foreach (DataRow dr in ds.Tables[9].Rows)
                {
                }

                // Item order rows are stored per user with the item id and its OrderNum.
                foreach (DataRow dr in ds.Tables[10].Rows)
                {
                    OldItemOrder itemOrder = new OldItemOrder();
                    itemOrder.Username = dr.GetStringFromDataRow("Username");
                    itemOrder.Id = dr.GetIntFromDataRow("Id");
                    itemOrder.Order = dr.GetIntFromDataRow("OrderNum");
                    backupOldItemOrder.Add(itemOrder);
                }

                foreach (DataRow dr in ds.Tables[11].Rows)
                {
                    // Item sort rows are stored per user with the item id and its SortAlpha flag.
                    OldItemSort itemSort = new OldItemSort();
                    itemSort.Username = dr.GetStringFromDataRow("Username");
                    itemSort.Id = dr.GetIntFromDataRow("Id");
                    itemSort.Sort = dr.GetBooleanFromDataRow("SortAlpha");
                    backupOldItemSort.Add(itemSort);
                }

                // Clears the data set from the procedure before the shared provider is reused for
                // a raw SQL reader.
                m_DbProvider.ClearDataSet();
                // Adds the UPConfig rows of every user to backupOldConfig, after the configuration
                // rows from table 8.
                m_DbProvider.SetSqlCommand("SELECT * FROM vCCConfiguration WHERE ConfigKey = 'UPConfig'");
                m_DbProvider.ExecuteReader();
                while (m_DbProvider.ReadNextRow())
                {
                    OldConfigData cfg = new OldConfigData();
                    cfg.Username = m_DbProvider.GetStringFromReader("Username");
                    cfg.ConfigKey = m_DbProvider.GetStringFromReader("ConfigKey");
                    cfg.ConfigValue = m_DbProvider.GetStringFromReader("ConfigValue");
                    backupOldConfig.Add(cfg);

                }

            }
            catch (Exception)
            {
                // Any failure returns Fail. Lists and index entries added before the failure stay
                // in place.
                spResult = SPResult.Fail;
            }
            CloseConnection();
            return spResult;
        }
        #endregion Backups
        #endregion New from V2 Code
    }    
}
