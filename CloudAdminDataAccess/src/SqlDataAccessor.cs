/*
 * Maps application calls for users, security groups, item properties, base items, logs and item
 * states onto SQL Server stored procedures, and reads result rows into the API's data objects.
 * Each method gets a command from CreateSqlCommand, which opens the shared m_Connection when
 * needed. It then binds parameters, runs the command and hands it to CloseSqlCommand in a finally
 * block, which closes the connection again unless a transaction is active. Between
 * StartTransaction and EndTransaction the flag m_ActiveTransaction makes every command join
 * m_Transaction on the one open connection. Most methods catch SQL errors and pass them to
 * ReportSqlError instead of throwing, while the user-maintenance methods and a few readers let
 * exceptions reach the caller. The global setting items are read on first property access and
 * cached until InitGlobalItems clears them.
 */
using System;
using Microsoft.Data.SqlClient;
using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Security;
using CloudAdminAPI.DataObjects;
using CloudAdminDataAccess.Properties;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;
using System.ComponentModel;

namespace CloudAdminDataAccess
{
    /// <summary>
    /// Both interfaces are served by one instance, so their members share m_Connection,
    /// m_Transaction and the transaction flag. Every member reads and replaces these fields without
    /// any locking.
    /// </summary>
    public class SqlDataAccessor : IDataAccessor, IDataAccessorSecurity
    {
        #region private Variables

        /// <summary>
        /// Static, so it switches parameter logging in ReportSqlError for every instance at once.
        /// When true, the name and value of each parameter of the failing command are added to the
        /// error message.
        /// </summary>
        public static bool LogParameterOnError = false;
        /// <summary>
        /// True from StartTransaction until EndTransaction. While it is set, CreateSqlCommand
        /// attaches m_Transaction instead of opening a connection, and CloseSqlCommand leaves the
        /// connection open so that later commands share it.
        /// </summary>
        private bool m_ActiveTransaction = false;

        /// <summary>
        /// The single connection all commands use. It is replaced by a new SqlConnection whenever
        /// it is null or not open, and EndTransaction sets it back to null.
        /// </summary>
        private SqlConnection m_Connection = null;
        /// <summary>
        /// Set by StartTransaction and cleared in the finally block of EndTransaction, whether the
        /// commit or rollback succeeded or not.
        /// </summary>
        private SqlTransaction m_Transaction = null;

        /// <summary>
        /// CheckVersion compares a stored schema version against these two static values. For
        /// example, version 18 with stored procedure version 5 gives StoredProcUpdate, while 18
        /// with 6 or more gives Valid.
        /// </summary>
        public static int CurrentDatabaseVersion = 18;
        public static int CurrentStoredProcVersion = 6;

        /// <summary>
        /// Schema versions that CheckVersion answers with UpdateNeeded. A version missing from this
        /// list, such as 6 to 10 or anything above 18, gives NotSupported unless it equals
        /// CurrentDatabaseVersion.
        /// </summary>
        private readonly List<int> VersionUpdatePossible = new()
        {
            0,
            1,2, 3, 4, 5,
            11, 12, 13,
            14, 15, 16,
            17
        };

        /// <summary>
        /// Holds the decrypted form, because both the constructor and the ConnectionString setter
        /// pass their input through DecryptConnectionString before storing it.
        /// </summary>
        private string m_ConnectionString = string.Empty;

        public bool ExportImportData = false;

        /// <summary>
        /// Set by OpenConnection when it fails and cleared when it succeeds. GlobalSettingsBaseItem
        /// rethrows it after its first read, and OpenConnectException exposes it to callers.
        /// </summary>
        private Exception m_OpenConnectException = null;

        /// <summary>
        /// Text built by the GlobalItemIdList setter from the ids it receives, with commas between
        /// them.
        /// </summary>
        private string m_GLobalItemIds = string.Empty;

        private List<Guid> m_GlobalItemIdList = null;
        /// <summary>
        /// Cached global items, each filled by ReadPropsForGlobalItem on first access while it is
        /// null. InitGlobalItems sets these three back to null, so they are read again for a new
        /// user.
        /// </summary>
        private BaseItem m_GlobalQuickConnectBaseItem = null;
        private BaseItem m_GlobalSettingsBaseItem = null;
        private BaseItem m_GlobalDefaultConnectionBaseItem = null;
        /// <summary>
        /// Unlike the other global items, this one starts as an empty BaseItem. It is never read
        /// from the database in this class and is not cleared by InitGlobalItems.
        /// </summary>
        private BaseItem m_GlobalSecurityBaseItem = new BaseItem();

        /// <summary>
        /// User whose base item, properties and usage ReadPropsForGlobalItem reads. It is set only
        /// by InitGlobalItems and is Guid.Empty before that.
        /// </summary>
        private Guid m_UserId = Guid.Empty;
        #endregion

        #region constructor
        /// <summary>
        /// Only stores the decrypted connection string. No connection is opened until
        /// OpenConnection, StartTransaction or the first command needs one.
        /// </summary>
        public SqlDataAccessor(string connectionString)
        {
            m_ConnectionString = CommonHelper.Helper.ConnectionHelper.DecryptConnectionString(connectionString);
        }


        #endregion

        #region Open / Close Connection (Database)

        /// <summary>
        /// Returns true when the ConnectionTest procedure runs and false when anything throws,
        /// keeping the exception in m_OpenConnectException for callers to inspect. A connection
        /// that is null or not open is first replaced by a new one; an open one is only tested.
        /// </summary>
        public bool OpenConnection()
        {
            try
            {
                if (m_Connection == null || m_Connection.State != ConnectionState.Open)
                {
                    // A new SqlConnection object is created instead of reopening the old one, so a
                    // connection closed by CloseSqlCommand or CloseConnection is simply dropped.
                    m_Connection = new SqlConnection(m_ConnectionString);
                    m_Connection.Open();

                    //make inital access to get the connection
                    using SqlCommand sqlCommand = CreateSqlCommand("ConnectionTest");
                    sqlCommand.ExecuteNonQuery();
                    m_OpenConnectException = null;
                }
                else
                {
                    using SqlCommand sqlCommand = CreateSqlCommand("ConnectionTest");
                    // If CreateSqlCommand fails it returns null, and ExecuteNonQuery then throws a
                    // NullReferenceException. The catch below turns that into a false result with
                    // the exception stored.
                    sqlCommand.ExecuteNonQuery();
                    m_OpenConnectException = null;
                }
            }
            catch (Exception ex)
            {
                m_OpenConnectException = ex;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Closes without disposing or nulling m_Connection. The next CreateSqlCommand or
        /// OpenConnection sees a state other than Open and creates a new connection.
        /// </summary>
        public void CloseConnection()
        {
            if (m_Connection != null)
            {
                m_Connection.Close();
            }
        }

        /// <summary>
        /// Opens a connection that stays open until EndTransaction and begins a transaction on it.
        /// The flag is set before the connection is opened, so it is already true if Open throws
        /// and that exception reaches the caller.
        /// </summary>
        public void StartTransaction()
        {
            m_ActiveTransaction = true;
            // A missing connection (EndTransaction drops it) or one that is not open is replaced.
            if (m_Connection == null || m_Connection.State != ConnectionState.Open)
            {
                m_Connection = new SqlConnection(m_ConnectionString);
                m_Connection.Open();
            }
            try
            {
                if (m_Connection != null)
                {
                    // If BeginTransaction throws, the empty catch drops the exception and
                    // m_Transaction keeps the value it had before, which is null after an
                    // EndTransaction.
                    m_Transaction = m_Connection.BeginTransaction();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears the transaction flag first, then commits or rolls back m_Transaction if there is
        /// one. The finally block drops the transaction and closes and nulls the connection, so the
        /// next command opens a fresh connection outside any transaction. A call without a prior
        /// StartTransaction just closes the connection.
        /// </summary>
        public void EndTransaction(bool commit)
        {
            m_ActiveTransaction = false;

            try
            {
                if (m_Transaction != null)
                {
                    if (commit)
                    {
                        m_Transaction.Commit();
                    }
                    else
                    {
                        m_Transaction.Rollback();
                    }
                }
            }
            catch (Exception)
            {
                // A failed commit reaches the caller, which then rolls back; a failed rollback
                // is dropped, as closing the connection below ends the transaction anyway.
                if (commit) throw;
            }
            finally
            {
                m_Transaction = null;
                if (m_Connection != null)
                {

                    m_Connection.Close();
                    m_Connection = null;
                }
            }
        }
        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Create informations for the MessageAccessor SQL Error with informations about the command
        /// </summary>
        /// <param name="ex"></param>
        private void ReportSqlError(Exception ex, SqlCommand command)
        {
            // With parameter logging on, the detail text is the procedure name, a space and one
            // line per parameter, such as "UserAdd @UserId = value\r\n@Name = value\r\n". A
            // parameter whose value is null contributes its name and " = " only.
            if (LogParameterOnError)
            {
                string parameters = string.Empty;
                if (command != null && command.Parameters != null)
                {

                    foreach (SqlParameter parameter in command.Parameters)
                    {
                        parameters += parameter.ParameterName + " = " + parameter.Value?.ToString();
                        parameters += "\r\n";
                    }
                }
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, Resources.ErrorOnSqlCommand, command != null ? command.CommandText + " " + parameters : string.Empty, ex);
            }
            else
            {
                // A null command gives an empty detail text, which is the case when
                // HasColumnAndNotDbNull reports a missing column or a caller got no command from
                // CreateSqlCommand.
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, Resources.ErrorOnSqlCommand, command != null ? command.CommandText : string.Empty, ex);
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="SqlCommand" />.
        /// </summary>
        /// <param name="commandName">The command name.</param>
        private SqlCommand CreateSqlCommand(string commandName)
        {
            
            // Every command is a stored procedure call on m_Connection. Any exception, such as a
            // failing Open, makes the method return null. Callers then hit a
            // NullReferenceException when they add parameters, which their catch blocks, where
            // present, report with an empty command text.
            try
            {
                SqlCommand sqlCommand = new();
                if (!m_ActiveTransaction)
                {
                    if (m_Connection == null || m_Connection.State != ConnectionState.Open)
                    {
                        m_Connection = new SqlConnection(m_ConnectionString);
                        m_Connection.Open();
                    }
                }
                else
                {
                    // The command joins the running transaction; SqlClient refuses commands
                    // without it on a connection that has an open transaction.
                    sqlCommand.Transaction = m_Transaction;
                }
                sqlCommand.Connection = m_Connection;
                sqlCommand.CommandText = commandName;
                sqlCommand.CommandType = CommandType.StoredProcedure;

                if (m_Connection == null || m_Connection.State != ConnectionState.Open)
                {
                    // A connection that is still not open after the block above makes the method
                    // call itself and start over. During an active transaction the block above
                    // never opens a connection, so every command then depends on StartTransaction
                    // having opened one; once that connection is lost, the command is null.
                    return m_ActiveTransaction ? null : CreateSqlCommand(commandName);
                }

                return sqlCommand;
            }
            catch (Exception)
            {
                return null;
            }


        }


        /// <summary>
        /// Counterpart of CreateSqlCommand, called from finally blocks. Outside a transaction it
        /// closes the command's connection, so each standalone call opens and closes the shared
        /// connection; inside a transaction the connection stays open for the next command. A null
        /// command ends in the empty catch, so callers may pass a command that was never created.
        /// </summary>
        private void CloseSqlCommand(SqlCommand command)
        {
            try
            {
                if (!m_ActiveTransaction)
                {
                    if (command.Connection != null)
                    {
                        command.Connection.Close();
                    }
                }

                command.Dispose();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region IDataAccessor Member

        /// <summary>
        /// The stored procedure version is only checked when the schema version matches exactly,
        /// and a value above CurrentStoredProcVersion still counts as Valid. Version 12 is in
        /// VersionUpdatePossible and gives UpdateNeeded, while version 8 or 19 gives NotSupported.
        /// </summary>
        public VersionCheck CheckVersion(int version, int storedProcVersion)
        {
            if (version == CurrentDatabaseVersion)
            {
                if (storedProcVersion < CurrentStoredProcVersion)
                {
                    return VersionCheck.StoredProcUpdate;
                }
                else
                {
                    return VersionCheck.Valid;
                }
            }
            else if (VersionUpdatePossible.Contains(version))
            {
                return VersionCheck.UpdateNeeded;
            }
            else
            {
                return VersionCheck.NotSupported;
            }
        }

        /// <summary>
        /// Always opens a new connection in place of m_Connection, runs ConnectionTest and closes
        /// it again. On failure the exception is passed back through ex and the result is false; on
        /// success ex is left as it was.
        /// </summary>
        public bool CheckDataSourceAvailable(ref Exception ex)
        {
            try
            {
                m_Connection = new SqlConnection(m_ConnectionString);
                m_Connection.Open();

                using (SqlCommand sqlCommand = CreateSqlCommand("ConnectionTest"))
                {
                    sqlCommand.ExecuteNonQuery();
                }
                m_Connection.Close();
            }
            catch (Exception ex2)
            {
                ex = ex2;
                return false;
            }
            return true;

        }

        /// <summary>
        /// Runs a text query instead of a stored procedure to read the creation date of the
        /// ItemProperties table from sysobjects. With no row it returns the local DateTime.Now, and
        /// a NULL date gives DateTime(0) through GetDateTimeFromReader. Errors are not caught and
        /// reach the caller after the finally block closes the reader and connection.
        /// </summary>
        public DateTime GetCreateDate()
        {
            SqlCommand command = null;
            SqlDataReader reader = null;
            try
            {
                if (m_Connection == null || m_Connection.State != ConnectionState.Open)
                {
                    m_Connection = new SqlConnection(m_ConnectionString);
                    m_Connection.Open();
                }

                command = new SqlCommand();
                command.Connection = m_Connection;
                command.CommandText = "select crDate as myDate from sysobjects where name = 'ItemProperties'";
                command.CommandType = CommandType.Text;

                reader = command.ExecuteReader();
                if (reader.Read())
                {
                    return GetDateTimeFromReader(reader, "myDate");
                }
                else
                {
                    return DateTime.Now;
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                CloseSqlCommand(command);
            }
        }

        /// <summary>
        /// Builds its own text command rather than a stored procedure, like GetCreateDate, and
        /// returns the server's current UTC time as read by GetDateTimeFromReader. Errors reach the
        /// caller.
        /// </summary>
        public DateTime GetCurrentDate()
        {
            SqlCommand command = null;
            SqlDataReader reader = null;
            try
            {
                if (m_Connection == null || m_Connection.State != ConnectionState.Open)
                {
                    m_Connection = new SqlConnection(m_ConnectionString);
                    m_Connection.Open();
                }

                command = new SqlCommand();
                command.Connection = m_Connection;
                command.CommandText = "select getutcdate() as currentdate";
                command.CommandType = CommandType.Text;

                reader = command.ExecuteReader();
                if (reader.Read())
                {
                    return GetDateTimeFromReader(reader, "currentdate");
                }
                else
                {
                    return DateTime.Now;
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                CloseSqlCommand(command);
            }
        }
        #endregion

        #region IDataAccessorSecurity Member

        /// <summary>
        /// Resets the settings, quick connect and default connection caches and stores the user to
        /// read them for. The next access to each property therefore reads it again from the
        /// database under the new user.
        /// </summary>
        public void InitGlobalItems(Guid userId)
        {
            m_GlobalSettingsBaseItem = null;
            m_GlobalQuickConnectBaseItem = null;
            m_GlobalDefaultConnectionBaseItem = null;
            m_UserId = userId;
        }

        /// <summary>
        /// Fills a cached global item only while it is null, and returns true only when it did so
        /// with an open connection. The new item is assigned before OpenConnection, so after a
        /// failed open the field keeps an item with only ItemId set, and later calls return false
        /// without reading again. For the default connection id, a stored base item replaces the
        /// new one before the properties and usage for m_UserId are attached.
        /// </summary>
        private bool ReadPropsForGlobalItem(ref BaseItem item, Guid id)
        {
            if (item == null)
            {
                item = new BaseItem();
                item.ItemId = id;
                if (OpenConnection())
                {
                    if (id == GlobalIds.ID_DEFAULT_CONNECTION)
                    {
                        // This preset image survives only when BaseItemGet finds no stored item;
                        // otherwise the stored item and its own ImageId take the place of the new
                        // one.
                        item.ImageId = ImageIds.Connection;
                        var baseItemFromDb = (BaseItem)BaseItemGet(id, m_UserId);
                        if (baseItemFromDb != null)
                        {
                            item = baseItemFromDb;
                        }
                    }

                    var props = PropertiesGet(m_UserId, id);
                    item.PropertiesData = props;

                    var usage = PropertiesUsageGet(m_UserId, id);
                    item.PropertiesUsage = usage;

                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// read records whether this access performs the first read, and only then is a failure
        /// from OpenConnection rethrown. Later accesses return the cached item without throwing,
        /// even if that first read failed.
        /// </summary>
        public BaseItem GlobalSettingsBaseItem
        {
            get
            {
                bool read = m_GlobalSettingsBaseItem == null;
                ReadPropsForGlobalItem(ref m_GlobalSettingsBaseItem, GlobalIds.ID_FOR_SETTINGS);

                if (read)
                {
                    if (m_OpenConnectException != null)
                    {
                        throw m_OpenConnectException;
                    }
                }
                return m_GlobalSettingsBaseItem;
            }
            set => m_GlobalSettingsBaseItem = value;
        }

        public BaseItem GlobalSecurityBaseItem
        {
            get => m_GlobalSecurityBaseItem;
            set => m_GlobalSecurityBaseItem = value;
        }

        /// <summary>
        /// NodeTypeId is set to Connection only on the access that actually read the item. A value
        /// assigned through the setter is returned as it is.
        /// </summary>
        public BaseItem GlobalDefaultConnectionBaseItem
        {
            get
            {
                if (ReadPropsForGlobalItem(ref m_GlobalDefaultConnectionBaseItem, GlobalIds.ID_DEFAULT_CONNECTION))
                {
                    m_GlobalDefaultConnectionBaseItem.NodeTypeId = NodeTypeIds.Connection;
                }

                return m_GlobalDefaultConnectionBaseItem;
            }
            set => m_GlobalDefaultConnectionBaseItem = value;
        }
        /// <summary>
        /// Reads properties and usage for the quick connect id on first access. The result of
        /// ReadPropsForGlobalItem is ignored here, so this getter never throws for a failed open.
        /// </summary>
        public BaseItem GlobalQuickConnectBaseItem
        {
            get
            {
                ReadPropsForGlobalItem(ref m_GlobalQuickConnectBaseItem, GlobalIds.ID_FOR_QUICKCONNECT);
                return m_GlobalQuickConnectBaseItem;
            }
            set => m_GlobalQuickConnectBaseItem = value;
        }
        /// <summary>
        /// The setter decrypts like the constructor but leaves m_Connection alone. An already open
        /// connection keeps its old settings until a later path creates a new SqlConnection.
        /// </summary>
        public string ConnectionString
        {
            get => m_ConnectionString;
            set => m_ConnectionString = CommonHelper.Helper.ConnectionHelper.DecryptConnectionString(value);
        }

        public Exception OpenConnectException
        {
            get
            {
                return m_OpenConnectException;
            }
        }

        /// <summary>
        /// Set-only. A null list resets m_GLobalItemIds to empty. Otherwise each id is appended
        /// with a comma placed before it whenever the string is already non-empty, so ids g1 and g2
        /// added to an empty string give "g1,g2".
        /// </summary>
        public List<Guid> GlobalItemIdList
        {
            set
            {
                m_GlobalItemIdList = value;
                if (m_GlobalItemIdList is null)
                {
                    m_GLobalItemIds = string.Empty;
                }
                else
                {
                    foreach (Guid id in m_GlobalItemIdList)
                    {
                        if (!string.IsNullOrEmpty(m_GLobalItemIds))
                        {
                            m_GLobalItemIds += ",";
                        }
                        m_GLobalItemIds += id.ToString();
                    }
                }

            }
        }
        /// <summary>
        /// Adds a user row through the UserAdd procedure from separate values; ConsoleUserAdd runs
        /// the same procedure with the fields of a ConsoleUser. Errors are reported and not thrown,
        /// so the caller cannot tell whether the row was added.
        /// </summary>
        public void InitializeUser(Guid userId, string username, string domain, string sid, int type)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("UserAdd");

                command.Parameters.AddWithValue("@UserId", userId);
                command.Parameters.AddWithValue("@Name", username);
                command.Parameters.AddWithValue("@Domain", domain);
                command.Parameters.AddWithValue("@Type", type);
                command.Parameters.AddWithValue("@Sid", sid);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
            }
            finally
            {
                CloseSqlCommand(command);
            }

        }

        public void ConsoleUserAdd(ConsoleUser user)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("UserAdd");

                command.Parameters.AddWithValue("@UserId", user.Id);
                command.Parameters.AddWithValue("@Name", user.Username);
                command.Parameters.AddWithValue("@Domain", user.Domain);
                command.Parameters.AddWithValue("@Type", user.UserType);
                command.Parameters.AddWithValue("@Sid", user.Sid);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
            }
            finally
            {
                CloseSqlCommand(command);
            }


        }
        /// <summary>
        /// Static helper that writes text as an Information entry to the Windows event log under a
        /// fixed source name; it uses no database connection.
        /// </summary>
        public static void DebugInfo(string text)
        {
            System.Diagnostics.EventLog.WriteEntry("Rocket Remote Desktop", text, System.Diagnostics.EventLogEntryType.Information);
        }

        /// <summary>
        /// Looks up the user's id through UserGetId, passing the protection type as its integer
        /// value, and uses only the first row. With no row or an error, the returned ConsoleUser
        /// keeps the values it had after construction, so callers get an object rather than null or
        /// an exception. UserType is not set from the result.
        /// </summary>
        public ConsoleUser InitializeUser(string username, string domain, string sid, EnvironmentProtectionTypes type, string extraTag)
        {
            ConsoleUser consoleUser = new();
            SqlCommand command = null;
            SqlDataReader reader = null;
            try
            {

                command = CreateSqlCommand("UserGetId");
                command.Parameters.AddWithValue("@Name", username);
                command.Parameters.AddWithValue("@Domain", domain);
                command.Parameters.AddWithValue("@Type", (int)type);
                command.Parameters.AddWithValue("@Sid", sid);
                command.Parameters.AddWithValue("@ExtraTag", extraTag);

                reader = command.ExecuteReader();
                if (reader.Read())
                {
                    consoleUser.Id = GetGuidFromReader(reader, "UserId");
                    consoleUser.Domain = domain;
                    consoleUser.Sid = sid;
                    consoleUser.Username = username;
                    if (HasColumnAndNotDbNull(reader, "ExtraTag"))
                    {
                        consoleUser.ExtraTag = GetStringFromReader(reader, "ExtraTag");
                    }
                }
            }
            catch (Exception ex)
            {
                if (reader != null)
                {
                    // Closing and nulling the reader before ReportSqlError keeps the finally block
                    // from closing it a second time; most reader methods below repeat this step.
                    reader.Close(); reader = null;
                }
                ReportSqlError(ex, command);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                CloseSqlCommand(command);
            }
            return consoleUser;
        }

        /// <summary>
        /// Reads every user row into a ConsoleUser, casting the integer Type column to
        /// SecurityUserTypes. If reading fails partway, the users read so far stay in the returned
        /// list and the error is only reported.
        /// </summary>
        public List<ConsoleUser> ConsoleUserGetAll()
        {
            List<ConsoleUser> consoleUsers = new();

            ConsoleUser consoleUser = null;
            SqlCommand command = null;
            SqlDataReader reader = null;
            try
            {

                command = CreateSqlCommand("UserGetAll");

                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    consoleUser = new ConsoleUser();
                    consoleUser.Id = GetGuidFromReader(reader, "UserId");
                    consoleUser.UserType = (SecurityUserTypes)GetInt32FromReader(reader, "Type");

                    consoleUser.Username = GetStringFromReader(reader, "Name");
                    consoleUser.Domain = GetStringFromReader(reader, "Domain");
                    consoleUser.Sid = GetStringFromReader(reader, "Sid");

                    // ExtraTag is optional, so a result without that column or with NULL in it
                    // still yields a user, though a missing column is still reported by
                    // HasColumnAndNotDbNull.
                    if (HasColumnAndNotDbNull(reader, "ExtraTag"))
                    {
                        consoleUser.ExtraTag = GetStringFromReader(reader, "ExtraTag");
                    }

                    consoleUsers.Add(consoleUser);
                }
            }
            catch (Exception ex)
            {
                if (reader != null)
                {
                    reader.Close(); reader = null;
                }
                ReportSqlError(ex, command);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                CloseSqlCommand(command);
            }
            return consoleUsers;
        }
        /// <summary>
        /// Returns the group member rows that the SecurityGroupUsersInvalidGroups procedure
        /// selects, one SecurityGroupUsers per row, with UserType cast from its integer column. On
        /// an error, the members read so far are returned.
        /// </summary>
        public List<SecurityGroupUsers> SecurityGroupUsersInvalidGroupGet()
        {
            List<SecurityGroupUsers> groupUsers = new();
            SqlCommand command = null;
            SqlDataReader reader = null;
            try
            {
                command = CreateSqlCommand("SecurityGroupUsersInvalidGroups");
                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    SecurityGroupUsers user = new SecurityGroupUsers();

                    user.Id = GetGuidFromReader(reader, "Id");
                    user.GroupId = GetGuidFromReader(reader, "GroupId");
                    user.Domain = GetStringFromReader(reader, "Domain");
                    user.SID = GetStringFromReader(reader, "Sid");
                    user.Username = GetStringFromReader(reader, "Username");
                    user.UserType = (SecurityGroupUserTypes)GetInt32FromReader(reader, "UserType");

                    groupUsers.Add(user);
                }
            }
            catch (Exception ex)
            {
                if (reader != null)
                {
                    reader.Close(); reader = null;
                }
                ReportSqlError(ex, command);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                CloseSqlCommand(command);
            }
            return groupUsers;
        }

        /// <summary>
        /// Rebuilds groups with their members from one joined result set. A new group starts
        /// whenever GroupId differs from the previous row, so the rows of each group must arrive
        /// next to each other; a group whose rows are split would appear twice. BuiltInGroup is
        /// true only for the admin group id.
        /// </summary>
        public List<SecurityGroup> SecurityGroupGetAll()
        {
            List<SecurityGroup> securityGroups = new List<SecurityGroup>();

            SecurityGroup group = null;

            Guid currentGroup = Guid.Empty;

            SqlCommand command = null;
            SqlDataReader reader = null;
            try
            {
                command = CreateSqlCommand("SecurityGroupGetAll");

                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    Guid newId = GetGuidFromReader(reader, "GroupId");
                    if (newId != currentGroup)
                    {
                        currentGroup = newId;
                        group = new SecurityGroup();
                        group.GroupId = newId;
                        group.BuiltInGroup = newId == SecurityGroup.AdminGroupId;
                        group.Groupname = GetStringFromReader(reader, "Groupname");
                        group.Description = GetStringFromReader(reader, "Description");

                        if (HasColumnAndNotDbNull(reader, "ExtraTag"))
                        {
                            group.ExtraTag = GetStringFromReader(reader, "ExtraTag");
                        }

                        securityGroups.Add(group);
                        group.GroupUsers = new List<SecurityGroupUsers>();
                    }

                    // A row with an empty member Id adds no member, so a group without users still
                    // appears with an empty GroupUsers list. For example, rows (G1, U1), (G1, U2),
                    // (G2, empty) give G1 with two members and G2 with none.
                    if (!GetGuidFromReader(reader, "Id").Equals(Guid.Empty))
                    {
                        SecurityGroupUsers users = new();
                        users.Id = GetGuidFromReader(reader, "Id");
                        users.GroupId = currentGroup;
                        users.Domain = GetStringFromReader(reader, "Domain");
                        users.SID = GetStringFromReader(reader, "Sid");
                        users.Username = GetStringFromReader(reader, "Username");
                        users.UserType = (SecurityGroupUserTypes)GetInt32FromReader(reader, "UserType");
                        if (group != null)
                        {
                            group.GroupUsers.Add(users);
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                if (reader != null)
                {
                    reader.Close(); reader = null;
                }
                ReportSqlError(ex, command);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                CloseSqlCommand(command);
            }
            return securityGroups;
        }

        /// <summary>
        /// Errors only reach ReportSqlError, and the result is true either way; the same holds for
        /// the other group and ident methods up to SecurityAssignmentsGroupItemGet.
        /// </summary>
        public bool SecurityGroupRemove(Guid groupId)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("SecurityGroupRemove");

                command.Parameters.AddWithValue("@GroupId", groupId);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
            }
            finally
            {
                CloseSqlCommand(command);
            }

            return true;

        }

        /// <summary>
        /// Creates a group from its id, name and description; unlike SecurityGroupSet it sends no
        /// ExtraTag. Failures are reported, and true is returned regardless.
        /// </summary>
        public bool SecurityGroupAdd(SecurityGroup group)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("SecurityGroupAdd");

                command.Parameters.AddWithValue("@GroupId", group.GroupId);
                command.Parameters.AddWithValue("@Groupname", group.Groupname);

                command.Parameters.AddWithValue("@Description", group.Description);

                command.ExecuteNonQuery();

                group.GroupId = (Guid)command.Parameters["@GroupId"].Value;
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
            }
            finally
            {
                CloseSqlCommand(command);
            }

            return true;

        }

        /// <summary>
        /// Deletes one member, identified by both the group id and the member Id.
        /// </summary>
        public bool SecurityGroupUsersRemove(SecurityGroupUsers groupUsers)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("SecurityGroupUsersDelete");

                command.Parameters.AddWithValue("@GroupId", groupUsers.GroupId);
                command.Parameters.AddWithValue("@Id", groupUsers.Id);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
            }
            finally
            {
                CloseSqlCommand(command);
            }

            return true;

        }

        public bool SecurityGroupUsersAdd(SecurityGroupUsers groupUsers)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("SecurityGroupUsersAdd");

                command.Parameters.AddWithValue("@Id", groupUsers.Id);
                // InputOutput lets the procedure send back an Id for the member, which the line
                // after ExecuteNonQuery writes into groupUsers.Id. On failure that line is skipped
                // and the Id stays as passed in.
                command.Parameters["@Id"].Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@GroupId", groupUsers.GroupId);
                command.Parameters.AddWithValue("@Sid", groupUsers.SID);
                command.Parameters.AddWithValue("@Domain", groupUsers.Domain);
                command.Parameters.AddWithValue("@Username", groupUsers.Username);
                command.Parameters.AddWithValue("@UserType", groupUsers.UserType);

                command.ExecuteNonQuery();
                groupUsers.Id = (Guid)command.Parameters["@Id"].Value;

            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
            }
            finally
            {
                CloseSqlCommand(command);
            }

            return true;

        }


        /// <summary>
        /// Updates the name, description and ExtraTag of the group with the given id.
        /// </summary>
        public bool SecurityGroupSet(SecurityGroup group)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("SecurityGroupSet");

                command.Parameters.AddWithValue("@GroupId", group.GroupId);
                command.Parameters.AddWithValue("@Groupname", group.Groupname);
                command.Parameters.AddWithValue("@Description", group.Description);
                command.Parameters.AddWithValue("@ExtraTag", group.ExtraTag);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
            }
            finally
            {
                CloseSqlCommand(command);
            }
            return true;
        }

        public bool SecurityIdentsOfGroupSet(SecurityGroupAssignments assignments)
        {
            SqlCommand command = null;
            try
            {
                string idents = string.Empty;
                command = CreateSqlCommand("SecurityIdentsOfGroupSet");

                command.Parameters.AddWithValue("@ItemId", assignments.ItemId);
                command.Parameters.AddWithValue("@GroupId", assignments.GroupId);

                // Each ident is followed by a comma, so ["A", "B"] becomes "A,B," and an empty
                // list becomes an empty string. A null SecurityIdents list throws here and is
                // reported like any SQL error.
                foreach (string s in assignments.SecurityIdents)
                {
                    idents += s + ",";
                }

                command.Parameters.AddWithValue("@Idents", idents);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
            }
            finally
            {
                CloseSqlCommand(command);
            }
            return true;

        }

        /// <summary>
        /// Removes the idents of one group on one item; the result is true even after a reported
        /// failure.
        /// </summary>
        public bool SecurityIdentsOfGroupRemove(SecurityGroupAssignments assignments)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("SecurityIdentsOfGroupRemove");

                command.Parameters.AddWithValue("@ItemId", assignments.ItemId);
                command.Parameters.AddWithValue("@GroupId", assignments.GroupId);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
            }
            finally
            {
                CloseSqlCommand(command);
            }
            return true;

        }

        /// <summary>
        /// Folds the ordered rows into one SecurityGroupAssignments per run of equal ItemId and
        /// GroupId. For example, rows (I1,G1,a), (I1,G1,b), (I1,G2,c), (I2,G1,d) give three
        /// entries: I1/G1 with a and b, I1/G2 with c, and I2/G1 with d.
        /// </summary>
        public List<SecurityGroupAssignments> SecurityAssignmentsAllGet()
        {
            List<SecurityGroupAssignments> securityAssignments = new List<SecurityGroupAssignments>();

            SqlCommand command = null;
            SqlDataReader reader = null;
            try
            {
                // Both trackers start at a fixed non-empty value, so a first row whose ItemId is
                // Guid.Empty still opens an entry.
                Guid currentItemId = new("00000000-0000-0000-0000-000000000001");
                Guid currentGroupId = new("00000000-0000-0000-0000-000000000001");

                SecurityGroupAssignments assignments = null;
                command = CreateSqlCommand("SecurityGroupAssignmentsForAllItemsGet");

                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    Guid itemId = GetGuidFromReader(reader, "ItemId");
                    Guid groupId = GetGuidFromReader(reader, "GroupId");

                    // A change of item always opens an entry, even if GroupId repeats; within the
                    // same item, only a change of GroupId does.
                    if (itemId != currentItemId)
                    {
                        currentGroupId = groupId;
                        currentItemId = itemId;
                        assignments = new SecurityGroupAssignments();
                        assignments.GroupId = groupId;
                        assignments.ItemId = itemId;
                        securityAssignments.Add(assignments);
                        assignments.SecurityIdents = new List<string>();
                    }
                    else
                    {
                        if (groupId != currentGroupId)
                        {
                            currentGroupId = groupId;
                            assignments = new SecurityGroupAssignments();
                            assignments.GroupId = groupId;
                            assignments.ItemId = itemId;
                            securityAssignments.Add(assignments);
                            assignments.SecurityIdents = new List<string>();
                        }
                    }

                    // An empty or NULL ident adds nothing, but the entry created for its row stays
                    // in the list with no idents.
                    string ident = GetStringFromReader(reader, "SecurityIdent");
                    if (!string.IsNullOrEmpty(ident))
                    {
                        if (assignments != null)
                        {
                            assignments.SecurityIdents.Add(ident);
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                if (reader != null)
                {
                    reader.Close(); reader = null;
                }
                ReportSqlError(ex, command);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                CloseSqlCommand(command);
            }
            return securityAssignments;
        }

        /// <summary>
        /// Returns the idents of one group on one item, skipping empty or NULL values. On an error,
        /// the idents read so far are returned.
        /// </summary>
        public List<string> SecurityAssignmentsGroupItemGet(Guid groupId, Guid itemId)
        {
            List<string> identList = new List<string>();

            SqlCommand command = null;
            SqlDataReader reader = null;
            try
            {
                command = CreateSqlCommand("SecurityIdentsOfGroupGet");

                command.Parameters.AddWithValue("@ItemId", itemId);
                command.Parameters.AddWithValue("@GroupId", groupId);

                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    string entry = GetStringFromReader(reader, "SecurityIdent");
                    if (!string.IsNullOrEmpty(entry))
                    {
                        identList.Add(entry);
                    }
                }


            }
            catch (Exception ex)
            {
                if (reader != null)
                {
                    reader.Close(); reader = null;
                }
                ReportSqlError(ex, command);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                CloseSqlCommand(command);
            }
            return identList;

        }

        /// <summary>
        /// Unlike the group methods above, both assignment removal methods return false when the
        /// procedure fails.
        /// </summary>
        public bool SecurityAssignmentsGroupItemRemove(Guid groupId, Guid itemId)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("SecurityGroupAssignmentsRemoveOne");

                command.Parameters.AddWithValue("@GroupId", groupId);
                command.Parameters.AddWithValue("@ItemId", itemId);


                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
                return false;
            }
            finally
            {
                CloseSqlCommand(command);
            }
            return true;
        }

        /// <summary>
        /// Takes only the item id and no group, in contrast to SecurityAssignmentsGroupItemRemove.
        /// </summary>
        public bool SecurityAssignmentsGroupItemRemoveAll(Guid itemId)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("SecurityGroupAssignmentsRemove");

                command.Parameters.AddWithValue("@ItemId", itemId);


                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
                return false;
            }
            finally
            {
                CloseSqlCommand(command);
            }
            return true;
        }

        #region Get values from reader e.g. Database

        /// <summary>
        /// Gets the Int32 from reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="columnIndex">Index of the column.</param>
        private int GetInt32FromReader(SqlDataReader reader, int columnIndex)
        {
            // A NULL value gives 0. GetInt32 needs the column to be a SQL int and throws for other
            // column types.
            if (reader.IsDBNull(columnIndex))
            {
                return 0;
            }
            else
            {
                return reader.GetInt32(columnIndex);
            }
        }

        /// <summary>
        /// Gets the Int32 from reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="column">The column name.</param>
        private int GetInt32FromReader(SqlDataReader reader, string column)
        {
            // GetOrdinal throws IndexOutOfRangeException when the result has no column of that
            // name; all the name-based overloads below share this rule.
            int columnIndex = reader.GetOrdinal(column);
            return GetInt32FromReader(reader, columnIndex);
        }

        /// <summary>
        /// Gets the Boolean from reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="columnIndex">Index of the column.</param>
        private bool GetBoolFromReader(SqlDataReader reader, int columnIndex)
        {
            if (reader.IsDBNull(columnIndex))
            {
                return false;
            }
            else
            {
                // Convert.ToBoolean accepts bit columns and numbers, so any nonzero number gives
                // true, while NULL gives false above.
                return Convert.ToBoolean(reader.GetValue(columnIndex));
            }
        }

        /// <summary>
        /// Gets the Boolean from reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="column">The column.s</param>
        private bool GetBoolFromReader(SqlDataReader reader, string column)
        {
            int columnIndex = reader.GetOrdinal(column);
            return GetBoolFromReader(reader, columnIndex);
        }

        /// <summary>
        /// Gets the string from reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="columnIndex">Index of the column.</param>
        private string GetStringFromReader(SqlDataReader reader, int columnIndex)
        {
            // NULL becomes string.Empty, so callers cannot tell a NULL column from an empty
            // string.
            if (reader.IsDBNull(columnIndex))
            {
                return string.Empty;
            }
            else
            {
                return Convert.ToString(reader.GetSqlString(columnIndex));
            }
        }

        /// <summary>
        /// Gets the string from reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="column">The column.</param>
        private string GetStringFromReader(SqlDataReader reader, string column)
        {
            int columnIndex = reader.GetOrdinal(column);
            return GetStringFromReader(reader, columnIndex);
        }

        /// <summary>
        /// Gets the date time from reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="columnIndex">Index of the column.</param>
        private DateTime GetDateTimeFromReader(SqlDataReader reader, int columnIndex)
        {
            if (reader.IsDBNull(columnIndex))
            {
                // A NULL date becomes DateTime(0), the same value as DateTime.MinValue.
                return new DateTime(0);
            }
            else
            {
                return Convert.ToDateTime(reader.GetValue(columnIndex));
            }
        }

        /// <summary>
        /// Gets the date time from reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="column">The column.</param>
        private DateTime GetDateTimeFromReader(SqlDataReader reader, string column)
        {
            int columnIndex = reader.GetOrdinal(column);
            return GetDateTimeFromReader(reader, columnIndex);

        }

        /// <summary>
        /// Gets the unique identifier from reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="columnIndex">Index of the column.</param>
        private Guid GetGuidFromReader(SqlDataReader reader, int columnIndex)
        {
            // NULL becomes Guid.Empty, which other parts of this class treat as no value, for
            // example the member Id test in SecurityGroupGetAll and the group id filters in the
            // login methods.
            if (reader.IsDBNull(columnIndex))
            {
                return Guid.Empty;
            }
            else
            {
                return reader.GetSqlGuid(columnIndex).Value;
            }
        }

        /// <summary>
        /// Gets the unique identifier from reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="column">The column.</param>
        private Guid GetGuidFromReader(SqlDataReader reader, string column)
        {
            int columnIndex = reader.GetOrdinal(column);
            return GetGuidFromReader(reader, columnIndex);
        }
        #endregion

        #endregion


        #region IDataAccessorProperties
        /// <summary>
        /// Removes the stored property data of one item, user and role property, and returns false
        /// when the procedure fails. Like all property methods, it names parameters without the @
        /// prefix.
        /// </summary>
        public bool PropertiesRemove(Guid itemId, Guid rolePropertyId, Guid userId)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("PropertiesRemove");

                command.Parameters.AddWithValue("ItemId", itemId);
                command.Parameters.AddWithValue("UserId", userId);
                command.Parameters.AddWithValue("RolePropertyId", rolePropertyId);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
                return false;
            }
            finally
            {
                CloseSqlCommand(command);
            }

            return true;
        }

        /// <summary>
        /// Writes the XML text of the properties for the item, user and role property in data;
        /// data.PropertiesId is sent as RolePropertyId.
        /// </summary>
        public bool PropertiesSet(PropertiesItemData data)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("PropertiesSet");

                command.Parameters.AddWithValue("UserId", data.UserId);
                command.Parameters.AddWithValue("RolePropertyId", data.PropertiesId);
                command.Parameters.AddWithValue("ItemId", data.ItemId);
                command.Parameters.AddWithValue("Data", data.XmlData);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
                return false;
            }
            finally
            {
                CloseSqlCommand(command);
            }

            return true;
        }


        /// <summary>
        /// Stores the usage type of a property as its integer value, keyed like PropertiesSet by
        /// item, user and role property.
        /// </summary>
        public bool PropertiesUsageSet(PropertiesItemUsage data)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("PropertiesUsageSet");

                command.Parameters.AddWithValue("ItemId", data.ItemId);
                command.Parameters.AddWithValue("UserId", data.UserId);
                command.Parameters.AddWithValue("RolePropertyId", data.PropertiesId);
                command.Parameters.AddWithValue("Usage", (int)data.UsageType);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
                return false;
            }
            finally
            {
                CloseSqlCommand(command);
            }

            return true;
        }

        /// <summary>
        /// Removes the usage entry for the item, user and role property; ItemCopy calls this for
        /// the base security usage of a copy.
        /// </summary>
        public bool PropertiesUsageRemove(PropertiesItemUsage data)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("PropertiesUsageRemove");

                command.Parameters.AddWithValue("ItemId", data.ItemId);
                command.Parameters.AddWithValue("UserId", data.UserId);
                command.Parameters.AddWithValue("RolePropertyId", data.PropertiesId);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
                return false;
            }
            finally
            {
                CloseSqlCommand(command);
            }

            return true;
        }

        /// <summary>
        /// Passes Guid.Empty for the item and role property; what an empty id selects is decided by
        /// the PropertiesGet procedure.
        /// </summary>
        public List<PropertiesItemData> PropertiesGet(Guid userId)
        {
            return _PropertiesGet(userId, Guid.Empty, Guid.Empty);
        }

        public List<PropertiesItemData> PropertiesGet(Guid userId, Guid itemId)
        {
            return _PropertiesGet(userId, itemId, Guid.Empty);
        }

        /// <summary>
        /// Returns the first row of the filtered result, or null when there is none or the query
        /// failed.
        /// </summary>
        public PropertiesItemData PropertiesGet(Guid userId, Guid itemId, Guid rolePropertyId)
        {
            List<PropertiesItemData> dataList = _PropertiesGet(userId, itemId, rolePropertyId);
            if (dataList.Count > 0)
            {
                return dataList[0];
            }
            else return null;
        }

        /// <summary>
        /// Shared by the PropertiesGet overloads: one PropertiesItemData per row, with the Data
        /// column as XmlData text. An error leaves the rows read so far in the list.
        /// </summary>
        public List<PropertiesItemData> _PropertiesGet(Guid userId, Guid itemId, Guid rolePropertyId)
        {
            List<PropertiesItemData> list = new();

            SqlCommand command = null;
            SqlDataReader reader = null;
            try
            {
                command = CreateSqlCommand("PropertiesGet");
                command.Parameters.AddWithValue("ItemId", itemId);
                command.Parameters.AddWithValue("UserId", userId);
                command.Parameters.AddWithValue("RolePropertyId", rolePropertyId);

                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    Guid readedItemId = GetGuidFromReader(reader, "ItemId");


                    PropertiesItemData data = new PropertiesItemData();
                    data.ItemId = readedItemId;
                    data.PropertiesId = GetGuidFromReader(reader, "RolePropertyId");
                    data.UserId = GetGuidFromReader(reader, "UserId");
                    data.XmlData = GetStringFromReader(reader, "Data");

                    list.Add(data);

                }
            }
            catch (Exception ex)
            {
                if (reader != null)
                {
                    reader.Close(); reader = null;
                }
                ReportSqlError(ex, command);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close(); reader = null;
                }
                CloseSqlCommand(command);
            }
            return list;
        }


        /// <summary>
        /// Empty ids give an empty result without a database call. A null list throws from
        /// GetCommaSeperatedList before the try block and reaches the caller.
        /// </summary>
        public List<PropertiesItemData> PropertiesGetByList(Guid userId, List<Guid> ids)
        {
            var result = new List<PropertiesItemData>();
            var itemIdList = GetCommaSeperatedList(ids);
            if (string.IsNullOrEmpty(itemIdList))
                return result;

            SqlCommand command = null;
            SqlDataReader reader = null;
            try
            {
                command = CreateSqlCommand("PropertiesGetByList");
                command.Parameters.AddWithValue("UserId", userId);
                command.Parameters.AddWithValue("ItemIdList", itemIdList);

                // The reader is opened asynchronously on a pool thread and waited for. The lambda
                // assigns the captured reader variable, and a failure arrives wrapped in an
                // AggregateException, which the catch below still takes.
                Task.Run(async () => { reader = await command.ExecuteReaderAsync(); }).Wait();

                while (reader.Read())
                {
                    var newItem = new PropertiesItemData()
                    {
                        ItemId = GetGuidFromReader(reader, "ItemId"),
                        PropertiesId = GetGuidFromReader(reader, "RolePropertyId"),
                        UserId = GetGuidFromReader(reader, "UserId"),
                        XmlData = GetStringFromReader(reader, "Data")
                    };
                    result.Add(newItem);
                }
            }
            catch (Exception ex)
            {
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }

                ReportSqlError(ex, command);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                CloseSqlCommand(command);
            }
            return result;
        }


        /// <summary>
        /// Like _PropertiesGet but filtered by item and role property only, so the rows of every
        /// user come back.
        /// </summary>
        public List<PropertiesItemData> PropertiesGetAllUsers(Guid itemId, Guid rolePropertyId)
        {
            List<PropertiesItemData> list = new();

            SqlCommand command = null;
            SqlDataReader reader = null;
            try
            {
                command = CreateSqlCommand("PropertiesGetAllUsers");
                command.Parameters.AddWithValue("ItemId", itemId);
                command.Parameters.AddWithValue("RolePropertyId", rolePropertyId);

                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    PropertiesItemData data = new PropertiesItemData();
                    data.ItemId = GetGuidFromReader(reader, "ItemId");
                    data.PropertiesId = GetGuidFromReader(reader, "RolePropertyId");
                    data.UserId = GetGuidFromReader(reader, "UserId");
                    data.XmlData = GetStringFromReader(reader, "Data");

                    list.Add(data);

                }
            }
            catch (Exception ex)
            {
                if (reader != null)
                {
                    reader.Close(); reader = null;
                }
                ReportSqlError(ex, command);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close(); reader = null;
                }
                CloseSqlCommand(command);
            }
            return list;
        }

        /// <summary>
        /// These overloads mirror those of PropertiesGet, with Guid.Empty for missing ids, and the
        /// three-id form returns the first entry or null.
        /// </summary>
        public List<PropertiesItemUsage> PropertiesUsageGet(Guid userId)
        {
            return _PropertiesUsageGet(userId, Guid.Empty, Guid.Empty);
        }

        public List<PropertiesItemUsage> PropertiesUsageGet(Guid userId, Guid itemId)
        {
            return _PropertiesUsageGet(userId, itemId, Guid.Empty);
        }

        public PropertiesItemUsage PropertiesUsageGet(Guid userId, Guid itemId, Guid rolePropertyId)
        {
            List<PropertiesItemUsage> usage = _PropertiesUsageGet(userId, itemId, rolePropertyId);
            if (usage.Count > 0) return usage[0];
            return null;
        }

        /// <summary>
        /// Builds one PropertiesItemUsage for each entry started by the check in the loop. A
        /// pending entry is added to the list only when the next one starts, or after the loop
        /// ends.
        /// </summary>
        public List<PropertiesItemUsage> _PropertiesUsageGet(Guid userId, Guid itemId, Guid rolePropertyId)
        {
            List<PropertiesItemUsage> list = new();
            SqlCommand command = null;
            SqlDataReader reader = null;
            try
            {
                command = CreateSqlCommand("PropertiesUsageGet");
                command.Parameters.AddWithValue("ItemId", itemId);
                command.Parameters.AddWithValue("UserId", userId);
                command.Parameters.AddWithValue("RolePropertyId", rolePropertyId);

                reader = command.ExecuteReader();

                Guid lastItemId = Guid.Empty;
                Guid lastPropId = Guid.Empty;

                PropertiesItemUsage last = null;

                while (reader.Read())
                {
                    Guid readedItemId = GetGuidFromReader(reader, "ItemId");

                    //Check for new item for adding the item to the result list
                    if ((lastItemId != readedItemId) || (lastPropId != GetGuidFromReader(reader, "RolePropertyId")))
                    {
                        if (last != null)
                        {
                            list.Add(last);
                        }

                        last = new PropertiesItemUsage();
                        last.ItemId = readedItemId;
                        last.PropertiesId = GetGuidFromReader(reader, "RolePropertyId");
                    }

                    // A row that does not start a new entry overwrites UserId and UsageType of the
                    // pending one.
                    if (last != null)
                    {
                        last.UserId = GetGuidFromReader(reader, "UserId");
                        last.UsageType = (PropertiesUsageTypes)GetInt32FromReader(reader, "Usage");
                    }
                }

                // Add last one
                if (last != null)
                {
                    list.Add(last);
                }
            }
            catch (Exception ex)
            {
                if (reader != null)
                {
                    reader.Close(); reader = null;
                }
                ReportSqlError(ex, command);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                CloseSqlCommand(command);
            }
            return list;

        }

        /// <summary>
        /// Joins the ids in list order with commas and no spaces, keeping duplicates: [g1, g2, g3]
        /// gives "g1,g2,g3", and one id gives just that id. An empty list gives an empty string,
        /// which the ByList methods use to skip the query.
        /// </summary>
        public static string GetCommaSeperatedList(List<Guid> ids)
        {
            string itemIdList = string.Empty;
            foreach (Guid id in ids)
            {
                if (!string.IsNullOrEmpty(itemIdList))
                {
                    itemIdList += ",";
                }
                itemIdList += id.ToString();
            }
            return itemIdList;
        }

        /// <summary>
        /// Builds usage entries the same way as _PropertiesUsageGet, for the items in ids. An empty
        /// list returns at once without a database call.
        /// </summary>
        public List<PropertiesItemUsage> PropertiesUsageGetByList(Guid userId, List<Guid> ids)
        {
            var result = new List<PropertiesItemUsage>();
            string itemIdList = GetCommaSeperatedList(ids);
            if (string.IsNullOrEmpty(itemIdList))
                return result;


            SqlCommand command = null;
            SqlDataReader reader = null;
            try
            {
                command = CreateSqlCommand("PropertiesUsageGetByList");
                command.Parameters.AddWithValue("UserId", userId);
                command.Parameters.AddWithValue("ItemIdList", itemIdList);

                reader = command.ExecuteReader();

                var lastItemId = Guid.Empty;
                var lastPropId = Guid.Empty;
                PropertiesItemUsage current = null;

                while (reader.Read())
                {
                    var readedItemId = GetGuidFromReader(reader, "ItemId");

                    //Check for new item for adding the item to the result list
                    if (lastItemId != readedItemId || lastPropId != GetGuidFromReader(reader, "RolePropertyId"))
                    {
                        if (current != null)
                        {
                            result.Add(current);
                        }

                        current = new PropertiesItemUsage();
                        current.ItemId = readedItemId;
                        current.PropertiesId = GetGuidFromReader(reader, "RolePropertyId");
                    }

                    if (current != null)
                    {
                        current.UserId = GetGuidFromReader(reader, "UserId");
                        current.UsageType = (PropertiesUsageTypes)GetInt32FromReader(reader, "Usage");
                    }
                }

                // Add last one
                if (current != null)
                {
                    result.Add(current);
                }
            }
            catch (Exception ex)
            {
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
                ReportSqlError(ex, command);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                CloseSqlCommand(command);
            }
            return result;
        }



        #endregion

        #region IDataAccessorBaseItems

        /// <summary>
        /// Copy all properties of the base item to the new given item and copy or creates all properties for given item
        /// </summary>
        /// <param name="baseItem">Source item BaseItems information for that we copy the properties</param>
        /// <param name="copyItemId">Item id for new item</param>
        /// <param name="copyParentItemId">Parent id for new item</param>
        /// <returns>True if copy succeeds</returns>
        public bool ItemCopy(IBaseItem baseItem, Guid copyItemId, Guid copyParentItemId)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("ItemCopy");

                command.Parameters.AddWithValue("ItemId", baseItem.ItemId);
                command.Parameters.AddWithValue("CopyItemId", copyItemId);
                command.Parameters.AddWithValue("CopyParentItemId", copyParentItemId);

                command.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
                return false;
            }
            finally
            {
                CloseSqlCommand(command);
            }

            // Runs only after the copy succeeded. It removes the Inherit usage of BaseSecurity on
            // the copy for the source item's user, and its result does not change the return
            // value.
            PropertiesItemUsage old = new()
            {
                ItemId = copyItemId,
                PropertiesId = NodeRolePropertyIds.BaseSecurity,
                UserId = baseItem.UserId,
                UsageType = PropertiesUsageTypes.Inherit
            };
            PropertiesUsageRemove(old);
            return true;
        }

        /// <summary>
        /// Removes the base item by id, returning false when the procedure fails.
        /// </summary>
        public bool BaseItemRemove(Guid itemId)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("BaseItemRemove");

                command.Parameters.AddWithValue("ItemId", itemId);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
                return false;
            }
            finally
            {
                CloseSqlCommand(command);
            }

            return true;
        }

        public bool BaseItemSet(IBaseItem baseItem)
        {
            SqlCommand command = null;
            try
            {
                // A null Description is replaced on the caller's object itself, not only in the
                // parameter, so the item keeps string.Empty afterwards.
                if (baseItem.Description == null)
                {
                    baseItem.Description = string.Empty;
                }

                command = CreateSqlCommand("BaseItemSet");

                command.Parameters.AddWithValue("ItemId", baseItem.ItemId);
                command.Parameters.AddWithValue("ParentItemId", baseItem.ParentItemId);
                command.Parameters.AddWithValue("UserId", baseItem.UserId);
                command.Parameters.AddWithValue("Text", baseItem.Text);
                command.Parameters.AddWithValue("NodeTypeId", baseItem.NodeTypeId);
                command.Parameters.AddWithValue("Description", baseItem.Description);
                command.Parameters.AddWithValue("ExternalId", baseItem.ExternalId);
                command.Parameters.AddWithValue("ImageId", baseItem.ImageId);
                command.Parameters.AddWithValue("Private", baseItem.Private);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
                return false;
            }
            finally
            {
                CloseSqlCommand(command);
            }

            return true;
        }

        /// <summary>
        /// Stores the item's Sort flag for the given user; the user comes from the argument, not
        /// from baseItem.UserId.
        /// </summary>
        public bool BaseItemSortSet(IBaseItem baseItem, Guid userId)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("BaseItemSortSet");

                command.Parameters.AddWithValue("ItemId", baseItem.ItemId);
                command.Parameters.AddWithValue("UserId", userId);
                command.Parameters.AddWithValue("Sort", baseItem.Sort);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
                return false;
            }
            finally
            {
                CloseSqlCommand(command);
            }

            return true;
        }

        /// <summary>
        /// Saves baseItem.Sequence through the BaseItemOrderSet procedure for the given user.
        /// </summary>
        public bool BaseItemSequenceSet(IBaseItem baseItem, Guid userId)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("BaseItemOrderSet");

                command.Parameters.AddWithValue("ItemId", baseItem.ItemId);
                command.Parameters.AddWithValue("UserId", userId);
                command.Parameters.AddWithValue("Sequence", baseItem.Sequence);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
                return false;
            }
            finally
            {
                CloseSqlCommand(command);
            }

            return true;
        }


        public bool BaseItemRolesAdd(Guid itemId, Guid roleId)
        {
            SqlCommand command = null;
            // CreateSqlCommand is called outside the try block here. A null result still fails
            // inside it, at the first parameter, and is reported with false as the result.
            command = CreateSqlCommand("BaseItemRolesAdd");
            try
            {
                command.Parameters.AddWithValue("ItemId", itemId);
                command.Parameters.AddWithValue("RoleId", roleId);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
                return false;
            }
            finally
            {
                CloseSqlCommand(command);
            }

            return true;
        }

        /// <summary>
        /// Counterpart of BaseItemRolesAdd for the same item and role pair, with the same false
        /// result on failure.
        /// </summary>
        public bool BaseItemRolesRemove(Guid itemId, Guid roleId)
        {
            SqlCommand command = null;
            command = CreateSqlCommand("BaseItemRolesRemove");
            try
            {
                command.Parameters.AddWithValue("ItemId", itemId);
                command.Parameters.AddWithValue("RoleId", roleId);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
                return false;
            }
            finally
            {
                CloseSqlCommand(command);
            }

            return true;
        }

        /// <summary>
        /// Groups the rows into one BaseItemRoleAssignments per run of equal ItemId, collecting
        /// their RoleId values. Returns null, not an empty list, both when there are no rows and
        /// when the query fails.
        /// </summary>
        public List<IBaseItemRoleAssignments> BaseItemRolesGet(Guid itemId)
        {
            SqlCommand command = CreateSqlCommand("BaseItemRolesGet");
            SqlDataReader reader = null;
            List<IBaseItemRoleAssignments> list = null;
            try
            {
                command.Parameters.AddWithValue("ItemId", itemId);

                reader = command.ExecuteReader();

                Guid lastItemId = Guid.Empty;
                List<Guid> roleList = null;
                while (reader.Read())
                {
                    Guid readedItemId = GetGuidFromReader(reader, "ItemId");
                    // Because lastItemId starts as Guid.Empty, a first row whose ItemId is empty
                    // opens no entry, and roleList stays null, so its RoleId is dropped.
                    if (lastItemId != readedItemId)
                    {
                        roleList = new List<Guid>();
                        BaseItemRoleAssignments item = new BaseItemRoleAssignments();
                        item.ItemId = readedItemId;
                        item.RoleIds = roleList;
                        lastItemId = item.ItemId;
                        if (list == null)
                        {
                            list = new List<IBaseItemRoleAssignments>();
                        }
                        list.Add(item);
                    }

                    Guid roleId = GetGuidFromReader(reader, "RoleId");

                    if (roleList != null)
                    {
                        roleList.Add(roleId);
                    }

                }
            }
            catch (Exception ex)
            {
                if (reader != null)
                {
                    reader.Close(); reader = null;
                }
                ReportSqlError(ex, command);
                return null;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                CloseSqlCommand(command);
            }
            return list;
        }

        /// <summary>
        /// Returns null both for no rows and for a failure, so callers must check for null before
        /// using the list; each row is mapped by GetBaseItemFromReader.
        /// </summary>
        public List<IBaseItem> BaseItemGetAll(Guid userId)
        {
            SqlCommand command = CreateSqlCommand("BaseItemGetAll");
            SqlDataReader reader = null;
            List<IBaseItem> list = null;
            try
            {
                command.Parameters.AddWithValue("UserId", userId);

                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    if (list == null)
                    {
                        list = new List<IBaseItem>();
                    }
                    list.Add(GetBaseItemFromReader(reader));
                }
            }
            catch (Exception ex)
            {
                if (reader != null)
                {
                    reader.Close(); reader = null;
                }
                ReportSqlError(ex, command);
                return null;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                CloseSqlCommand(command);
            }
            return list;
        }





        /// <summary>
        /// Returns the children of parentId as the procedure selects them for userId, with the same
        /// null results as BaseItemGetAll.
        /// </summary>
        public List<IBaseItem> BaseItemGetChilds(Guid parentId, Guid userId)
        {
            SqlCommand command = CreateSqlCommand("BaseItemGetChilds");
            SqlDataReader reader = null;
            List<IBaseItem> list = null;
            try
            {
                command.Parameters.AddWithValue("ParentItemId", parentId);
                command.Parameters.AddWithValue("UserId", userId);

                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    if (list == null)
                    {
                        list = new List<IBaseItem>();
                    }
                    list.Add(GetBaseItemFromReader(reader));
                }
            }
            catch (Exception ex)
            {
                if (reader != null)
                {
                    reader.Close(); reader = null;
                }
                ReportSqlError(ex, command);
                return null;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                CloseSqlCommand(command);
            }
            return list;
        }

        /// <summary>
        /// Returns the first row as a BaseItem, or null for no row or a failure;
        /// ReadPropsForGlobalItem relies on that null to keep its own preset item.
        /// </summary>
        public IBaseItem BaseItemGet(Guid itemId, Guid userId)
        {
            SqlCommand command = CreateSqlCommand("BaseItemGet");
            SqlDataReader reader = null;
            try
            {
                command.Parameters.AddWithValue("ItemId", itemId);
                command.Parameters.AddWithValue("UserId", userId);

                reader = command.ExecuteReader();

                if (reader.Read())
                {
                    // Returning from inside the try still runs the finally block, which closes the
                    // reader and the connection.
                    return GetBaseItemFromReader(reader);
                }
            }
            catch (Exception ex)
            {
                if (reader != null)
                {
                    reader.Close(); reader = null;
                }
                ReportSqlError(ex, command);
                return null;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                CloseSqlCommand(command);
            }
            return null;
        }

        /// <summary>
        /// Checks the reader for the named column that no exception is thrown
        /// </summary>
        private bool HasColumnAndNotDbNull(SqlDataReader r, string columnName)
        {
            // GetOrdinal throws IndexOutOfRangeException for a column the result lacks. That case
            // is reported as an error with no command and gives false, as does a NULL value; other
            // exception types are not caught here.
            try
            {
                int index = r.GetOrdinal(columnName);
                if (index < 0)
                    return false;
                if (r.IsDBNull(index))
                    return false;
            }
            catch (IndexOutOfRangeException e)
            {
                ReportSqlError(e, null);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the base item from reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        private BaseItem GetBaseItemFromReader(SqlDataReader reader)
        {
            BaseItem item = new()
            {
                ItemId = GetGuidFromReader(reader, "ItemId"),
                ParentItemId = GetGuidFromReader(reader, "ParentItemId"),
                UserId = GetGuidFromReader(reader, "UserId"),
                NodeTypeId = GetGuidFromReader(reader, "NodeTypeId"),
                ImageId = GetGuidFromReader(reader, "ImageId"),

                Text = GetStringFromReader(reader, "Text"),
                Description = GetStringFromReader(reader, "Description"),
                ExternalId = GetStringFromReader(reader, "ExternalId"),
                Private = GetBoolFromReader(reader, "Private")
            };

            // Sort, ParentSort and Sequence are optional columns. When missing or NULL they keep
            // the BaseItem's own values, except that ParentSort is set to false for an item
            // without a parent.
            if (HasColumnAndNotDbNull(reader, "Sort")) item.Sort = GetBoolFromReader(reader, "Sort");
            if (HasColumnAndNotDbNull(reader, "ParentSort")) item.ParentSort = GetBoolFromReader(reader, "ParentSort");
            else if (item.ParentItemId.Equals(Guid.Empty)) item.ParentSort = false;
            if (HasColumnAndNotDbNull(reader, "Sequence")) item.Sequence = GetInt32FromReader(reader, "Sequence");
            return item;
        }

        #endregion

        #region Log Management

        public bool LogsAdd(LogItem logItem)
        {
            SqlCommand command = null;
            try
            {
                // A null Username becomes string.Empty on the caller's object, so the parameter is
                // sent with a value.
                if (logItem.Username == null)
                {
                    logItem.Username = string.Empty;
                }

                command = CreateSqlCommand("LogsAdd");

                command.Parameters.AddWithValue("LogId", logItem.LogId);
                command.Parameters.AddWithValue("LogType", logItem.LogType);
                command.Parameters.AddWithValue("Username", logItem.Username);
                command.Parameters.AddWithValue("ItemName", logItem.ItemName);
                command.Parameters.AddWithValue("Computer", logItem.Computername);
                command.Parameters.AddWithValue("ItemId", logItem.ItemId);
                command.Parameters.AddWithValue("Details", logItem.Details);

                // A timestamp, converted to UTC, is sent only when the caller asks for it;
                // otherwise the call has no Timestamp parameter.
                if (logItem.SetTimestampByCode)
                {
                    command.Parameters.AddWithValue("Timestamp", logItem.Timestamp.ToUniversalTime());
                }

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // A failed error log entry is not reported, as the report would write another one.
                if (logItem.LogType != LogTypes.Error) ReportSqlError(ex, command);
                return false;
            }
            finally
            {
                CloseSqlCommand(command);
            }
            return true;
        }


        public bool LogsRemove(LogTypes logType, Guid itemId, List<Guid> logIds)
        {
            SqlCommand command = null;
            try
            {

                command = CreateSqlCommand("LogsRemove");

                // A null list becomes a single Guid.Empty id, so the procedure runs exactly once.
                // An empty list runs it zero times and still returns true.
                if (logIds == null)
                {
                    logIds = new();
                    logIds.Add(Guid.Empty);
                }

                foreach (Guid id in logIds)
                {
                    // The same command runs once per id, so the parameters are cleared first;
                    // otherwise AddWithValue would add a second ItemId, LogType and LogId on each
                    // pass.
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("ItemId", itemId);
                    command.Parameters.AddWithValue("LogType", (int)logType);
                    command.Parameters.AddWithValue("LogId", id);
                    // If one id fails, the ids after it are not processed and the result is false,
                    // while removals already done are not undone here.
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
                return false;
            }
            finally
            {
                CloseSqlCommand(command);
            }

            return true;
        }

        /// <summary>
        /// Both cleanup methods call the same procedure and pass 0 for the criterion they do not
        /// use, so LogsRemoveByDays(t, 30) sends Days 30 and Count 0.
        /// </summary>
        public void LogsRemoveByDays(LogTypes logType, int days)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("LogsRemoveByDaysAndCount");
                command.Parameters.Clear();
                command.Parameters.AddWithValue("LogType", (int)logType);
                command.Parameters.AddWithValue("Days", days);
                command.Parameters.AddWithValue("Count", 0);

                // The call is started asynchronously and waited for. Exceptions arrive wrapped in
                // an AggregateException, which the catch reports like any other.
                Task.Run(async () => { await command.ExecuteNonQueryAsync(); }).Wait();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
                return;
            }
            finally
            {
                CloseSqlCommand(command);
            }

        }

        /// <summary>
        /// LogsRemoveByCount(t, 500) sends Days 0 and Count 500 to the same procedure.
        /// </summary>
        public void LogsRemoveByCount(LogTypes logType, int count)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("LogsRemoveByDaysAndCount");
                command.Parameters.Clear();
                command.Parameters.AddWithValue("LogType", (int)logType);
                command.Parameters.AddWithValue("Days", 0);
                command.Parameters.AddWithValue("Count", count);

                Task.Run(async () => { await command.ExecuteNonQueryAsync(); }).Wait();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
                return;
            }
            finally
            {
                CloseSqlCommand(command);
            }
        }


        /// <summary>
        /// Filter dates are converted to UTC before sending, and each stored Timestamp is converted
        /// back to local time, so callers work in local time throughout. On an error, the entries
        /// read so far are returned.
        /// </summary>
        public List<LogItem> LogsGet(LogTypes logType, Guid itemId, DateTime startDate, DateTime endDate, string itemName, string username, string computer)
        {
            SqlCommand command = null;
            SqlDataReader reader = null;
            List<LogItem> list = new();
            try
            {
                command = CreateSqlCommand("LogsGet");

                command.Parameters.AddWithValue("LogType", (int)logType);
                command.Parameters.AddWithValue("ItemId", itemId);
                command.Parameters.AddWithValue("WhereDateStart", startDate.ToUniversalTime());
                command.Parameters.AddWithValue("WhereDateEnd", endDate.ToUniversalTime());
                command.Parameters.AddWithValue("WhereItemName", itemName);
                command.Parameters.AddWithValue("WhereUsername", username);
                command.Parameters.AddWithValue("WhereComputer", computer);

                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    LogItem item = new LogItem();
                    item.LogId = GetGuidFromReader(reader, "LogId");
                    item.LogType = (LogTypes)GetInt32FromReader(reader, "LogType");

                    item.Timestamp = GetDateTimeFromReader(reader, "Timestamp").ToLocalTime();
                    item.Username = GetStringFromReader(reader, "Username");
                    item.ItemId = GetGuidFromReader(reader, "ItemId");
                    item.ItemName = GetStringFromReader(reader, "ItemName");
                    item.Computername = GetStringFromReader(reader, "Computer");

                    item.Details = GetStringFromReader(reader, "Details");
                    list.Add(item);

                }
            }
            catch (Exception ex)
            {
                // Unlike most readers here, the reader is not closed before reporting; the finally
                // block closes it.
                ReportSqlError(ex, command);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                CloseSqlCommand(command);
            }

            return list;
        }

        #endregion

        #region Fast Access for Login

        /// <summary>
        /// Explicit interface implementation, so it can only be reached through an
        /// IDataAccessorSecurity reference. It splits the SIDs into batches whose quoted,
        /// comma-joined text stays within 3400 characters, runs the procedure once per batch and
        /// merges the group ids, skipping Guid.Empty and duplicates. Returns null on any failure.
        /// </summary>
        List<Guid> IDataAccessorSecurity.GetAllAssignedGroupsForSids(List<string> sids)
        {
            SqlCommand command = null;
            SqlDataReader reader = null;
            List<Guid> ids = new List<Guid>();
            try
            {
                bool finished;
                int sidCount = 0;
                // Each pass resumes at sidCount, where the previous pass stopped, and finished
                // stays true unless the length check ends the batch early.
                do
                {
                    // build sql stuff
                    System.Text.StringBuilder whereSection = new();
                    finished = true;

                    // An empty sids list leaves whereSection empty, and the procedure still runs
                    // once with an empty string.
                    while (sidCount < sids.Count)
                    {
                        whereSection.Append("'" + sids[sidCount] + "'");
                        sidCount++;

                        if (sidCount < sids.Count)
                        {
                            // The 3 counts the comma and two quotes that the next SID would add.
                            // For example, at length 3350 a 46-character SID gives 3399 and is
                            // appended, while a 48-character one gives 3401, ends the batch and
                            // becomes the first SID of the next pass.
                            if (whereSection.Length + sids[sidCount].Length + 3 > 3400)
                            {
                                finished = false;
                                break;
                            }
                            whereSection.Append(",");
                        }
                    }

                    // The previous pass's command is disposed without closing its connection,
                    // which the new command reuses; only the last command goes through
                    // CloseSqlCommand.
                    command?.Dispose();
                    command = CreateSqlCommand("SecuritySelectGroupsForSids");
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("Sids", whereSection.ToString());

                    reader = command.ExecuteReader();

                    while (reader.Read())
                    {
                        Guid uid = GetGuidFromReader(reader, "GroupId");
                        Guid emptyId = Guid.Empty;
                        if (!emptyId.Equals(uid) && !ids.Contains(uid)) ids.Add(uid);
                    }
                    // A SqlConnection allows one open reader at a time unless multiple active
                    // result sets are enabled, so the reader is closed before the next pass runs
                    // another one.
                    reader.Close();
                } while (!finished);

            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
                return null;
            }
            finally
            {
                CloseSqlCommand(command);
            }

            return ids;
        }

        /// <summary>
        /// Single-query form for a user name, with the same skipping of empty and repeated ids. It
        /// has no catch, so failures reach the caller after the finally block closes the reader and
        /// connection.
        /// </summary>
        public List<Guid> GetAllAssignedGroupsForUsername(string username)
        {
            SqlCommand command = null;
            SqlDataReader reader = null;
            List<Guid> ids = new();
            try
            {
                command = CreateSqlCommand("SecuritySelectGroupsForUsername");
                command.Parameters.AddWithValue("Username", username);

                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    var uid = GetGuidFromReader(reader, "GroupId");
                    var emptyId = Guid.Empty;
                    if (!emptyId.Equals(uid) && !ids.Contains(uid)) ids.Add(uid);
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                CloseSqlCommand(command);
            }
            return ids;
        }

        #endregion

        #region Extended User Methods
        /// <summary>
        /// Returns false as soon as any row has a UserCount above 0, and true when there are no
        /// rows or all counts are 0. Exceptions are not caught.
        /// </summary>
        public bool UserCheckUpdate(string userNew, string domainNew, string sidNew, SecurityUserTypes typeNew)
        {
            SqlCommand command = null;
            SqlDataReader reader = null;

            try
            {
                command = CreateSqlCommand("UserCheckUpdate");
                command.Parameters.AddWithValue("Name", userNew);
                command.Parameters.AddWithValue("Domain", domainNew);
                command.Parameters.AddWithValue("Sid", sidNew);
                command.Parameters.AddWithValue("Type", (int)typeNew);

                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    int count = GetInt32FromReader(reader, "UserCount");
                    // Returning inside the loop still runs the finally block, so the reader and
                    // connection are closed.
                    if (count > 0) return false;
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                CloseSqlCommand(command);
            }
            return true;
        }

        /// <summary>
        /// Writes the new domain, SID, name and type for an existing user id. There is no catch, so
        /// a failure reaches the caller.
        /// </summary>
        public void UserUpdate(Guid userId, string domainNew, string sidNew, string userNew, SecurityUserTypes typeNew)
        {
            SqlCommand command = null;

            try
            {
                command = CreateSqlCommand("UserUpdate");
                command.Parameters.AddWithValue("UserId", userId);
                command.Parameters.AddWithValue("Domain", domainNew);
                command.Parameters.AddWithValue("Sid", sidNew);
                command.Parameters.AddWithValue("Name", userNew);
                command.Parameters.AddWithValue("Type", (int)typeNew);

                command.ExecuteNonQuery();
            }
            finally
            {
                CloseSqlCommand(command);
            }
        }

        /// <summary>
        /// Stores user.ExtraTag through the UserSetTwoFa procedure. True is returned only when
        /// nothing was thrown, since failures propagate.
        /// </summary>
        public bool UserSet2FA(ConsoleUser user)
        {
            SqlCommand command = null;

            try
            {
                command = CreateSqlCommand("UserSetTwoFa");
                command.Parameters.AddWithValue("UserId", user.Id);
                command.Parameters.AddWithValue("ExtraTag", user.ExtraTag);

                command.ExecuteNonQuery();
            }
            finally
            {
                CloseSqlCommand(command);
            }
            return true;
        }

        /// <summary>
        /// Collects the Name column of each row, so a NULL name comes back as string.Empty.
        /// Failures reach the caller.
        /// </summary>
        public List<string> UserGetSingleUsernames()
        {
            SqlCommand command = null;
            SqlDataReader reader = null;
            List<string> list = new();
            try
            {
                command = CreateSqlCommand("UserGetSingleUsernames");

                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    list.Add(GetStringFromReader(reader, "Name"));
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                CloseSqlCommand(command);
            }
            return list;
        }

        /// <summary>
        /// Runs the ClearAll procedure with the id of the current user; any failure reaches the
        /// caller.
        /// </summary>
        public void ClearAll(Guid currentUserId)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("ClearAll");
                command.Parameters.AddWithValue("@CurrentUserId", currentUserId);

                command.ExecuteNonQuery();
            }
            finally
            {
                CloseSqlCommand(command);
            }
        }

        /// <summary>
        /// Removes a user by id through the UserRemove procedure; without a catch, errors
        /// propagate.
        /// </summary>
        public void UserDelete(Guid userId)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("UserRemove");
                command.Parameters.AddWithValue("UserId", userId);

                command.ExecuteNonQuery();
            }
            finally
            {
                CloseSqlCommand(command);
            }
        }


        #endregion

        #region Item State

        /// <summary>
        /// Reads every state row of the item into ItemStateProperties, casting StateType from its
        /// integer value. On an error, the rows read so far are returned.
        /// </summary>
        public List<ItemStateProperties> ItemStateGet(Guid itemId)
        {
            SqlCommand command = null;
            SqlDataReader reader = null;

            List<ItemStateProperties> list = new List<ItemStateProperties>();
            try
            {
                command = CreateSqlCommand("ItemStateGet");
                command.Parameters.AddWithValue("ItemId", itemId);
                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    ItemStateProperties item = new ItemStateProperties();
                    item.ItemId = GetGuidFromReader(reader, "ItemId");
                    item.StateType = (ItemStateTypes)GetInt32FromReader(reader, "StateType");
                    item.UserId = GetGuidFromReader(reader, "UserId");
                    // Start and End are stored as UTC by ItemStateSet and read in local time.
                    item.Start = GetDateTimeFromReader(reader, "StartTime").ToLocalTime();
                    item.End = GetDateTimeFromReader(reader, "EndTime").ToLocalTime();
                    item.Comment = GetStringFromReader(reader, "Comment");
                    item.AutoCheckin = GetBoolFromReader(reader, "AutoCheckin");
                    item.ExtraTag = GetStringFromReader(reader, "ExtraTag");
                    list.Add(item);

                }
                // The reader is closed here on success and again by the finally block; closing an
                // already closed SqlDataReader has no effect.
                reader.Close();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                CloseSqlCommand(command);
            }

            return list;
        }

        /// <summary>
        /// Saves one state of the item together with its comment, AutoCheckin flag and ExtraTag.
        /// Errors are reported, and true is returned either way.
        /// </summary>
        public bool ItemStateSet(ItemStateProperties props)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("ItemStateSet");
                command.Parameters.AddWithValue("ItemId", props.ItemId);
                command.Parameters.AddWithValue("StateType", (int)props.StateType);
                command.Parameters.AddWithValue("UserId", props.UserId);
                command.Parameters.AddWithValue("StartTime", props.Start.ToUniversalTime());
                command.Parameters.AddWithValue("EndTime", props.End.ToUniversalTime());
                command.Parameters.AddWithValue("Comment", props.Comment);
                command.Parameters.AddWithValue("AutoCheckin", props.AutoCheckin);
                command.Parameters.AddWithValue("ExtraTag", props.ExtraTag);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
            }
            finally
            {
                CloseSqlCommand(command);
            }

            return true;
        }

        /// <summary>
        /// Removes the states of the item through the ItemStateRemove procedure; the result is true
        /// even after a reported failure.
        /// </summary>
        public bool ItemStateRemove(Guid itemId)
        {
            SqlCommand command = null;
            try
            {
                command = CreateSqlCommand("ItemStateRemove");
                command.Parameters.AddWithValue("ItemId", itemId);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ReportSqlError(ex, command);
            }
            finally
            {
                CloseSqlCommand(command);
            }

            return true;
        }

        #endregion
    }
}
