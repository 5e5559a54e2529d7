/*
 * Wraps a single SQL Server connection behind IDbProvider for the 2012 database. A caller opens
 * the connection and sets a stored procedure or SQL text. It then adds parameters and either fills
 * a DataSet, runs a non-query, or opens a reader and walks the rows with the typed getters.
 * DbProviderSql keeps one connection, one current command and at most one open reader, and setting
 * a new command closes the previous reader first. Exception mode decides whether a failure is
 * thrown or becomes an empty DataSet, -1 or no rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace UpgradeHelper2012.OldClasses
{
    /// <summary>
    /// Runs the stored procedures and statements of the 2012 database on one connection.
    /// </summary>
    public interface IDbProvider
    {
        string DatabaseFullName { get; set; }
        void OpenConnection(string connectionString);
        void OpenConnectionAsynch(string connectionString);
        void CloseConnection();
        void SetExceptionMode(bool throwExceptions);
        void SetLogMode(bool logMode);
        void SetParamLastUpdateBy(string userName);
        void SetCommand(string storedProcedure);
        void SetSqlCommand(string sql);
        void AddParameter(string name, DbType type, int size, object value);
        void ClearAllParameters();
        void ClearDataSet();
        DataSet ExecuteDataSet();
        int ExecuteNonQuery();
        void ExecuteReader();
        bool ReadNextRow();
        void CloseReader();
        int GetInt32FromReader(string column);
        string GetStringFromReader(string column);
        DateTime GetDateTimeFromReader(string column);
    }

    /// <summary>
    /// IDbProvider on SQL Server. Without exception mode a failed command gives an empty result.
    /// </summary>
    public class DbProviderSql : IDbProvider
    {
        private SqlConnection m_Connection;
        private SqlCommand m_Command;
        private SqlDataReader m_Reader;
        private DataSet m_DataSet;
        /// <summary>
        /// Starts true, so failures throw until SetExceptionMode(false) is called.
        /// </summary>
        private bool m_ThrowExceptions = true;
        private bool m_LogMode;
        private string m_LastUpdateBy = string.Empty;

        public string DatabaseFullName { get; set; } = string.Empty;

        public void OpenConnection(string connectionString)
        {
            m_Connection = new SqlConnection(connectionString);
            m_Connection.Open();
        }

        public void OpenConnectionAsynch(string connectionString)
        {
            m_Connection = new SqlConnection(connectionString);
            m_Connection.OpenAsync();
        }

        public void CloseConnection()
        {
            // The reader is closed and cleared first, so ReadNextRow gives false afterwards. A
            // connection that was never opened is skipped.
            CloseReader();
            if (m_Connection != null)
                m_Connection.Close();
        }

        public void SetExceptionMode(bool throwExceptions)
        {
            m_ThrowExceptions = throwExceptions;
        }

        public void SetLogMode(bool logMode)
        {
            m_LogMode = logMode;
        }

        public void SetParamLastUpdateBy(string userName)
        {
            m_LastUpdateBy = userName;
        }

        public void SetCommand(string storedProcedure)
        {
            NewCommand(storedProcedure, CommandType.StoredProcedure);
        }

        public void SetSqlCommand(string sql)
        {
            NewCommand(sql, CommandType.Text);
        }

        private void NewCommand(string text, CommandType type)
        {
            // Closing the open reader first matters because a SqlConnection by default allows only
            // one open reader. The new command also starts with no parameters.
            CloseReader();
            m_Command = new SqlCommand(text, m_Connection);
            m_Command.CommandType = type;
        }

        public void AddParameter(string name, DbType type, int size, object value)
        {
            // The Variant type is replaced at once by setting DbType, which selects the matching
            // SqlDbType. A C# null is sent as DBNull.Value, which ADO.NET sends as SQL NULL.
            SqlParameter p = m_Command.Parameters.Add(name, SqlDbType.Variant);
            p.DbType = type;
            p.Size = size;
            p.Value = value ?? DBNull.Value;
        }

        public void ClearAllParameters()
        {
            if (m_Command != null)
                m_Command.Parameters.Clear();
        }

        public void ClearDataSet()
        {
            m_DataSet = null;
        }

        public DataSet ExecuteDataSet()
        {
            // A new DataSet is created for every call, so earlier results never mix in. With
            // exceptions off, a failure returns whatever Fill loaded before failing, possibly
            // nothing.
            m_DataSet = new DataSet();
            try
            {
                new SqlDataAdapter(m_Command).Fill(m_DataSet);
            }
            catch (Exception)
            {
                if (m_ThrowExceptions)
                    throw;
            }
            return m_DataSet;
        }

        public int ExecuteNonQuery()
        {
            try
            {
                return m_Command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                if (m_ThrowExceptions)
                    throw;
                // Returns -1 on failure when exceptions are off. SqlCommand.ExecuteNonQuery itself
                // also returns -1 for statements that affect no counted rows, so -1 alone does not
                // prove a failure.
                return -1;
            }
        }

        public void ExecuteReader()
        {
            try
            {
                m_Reader = m_Command.ExecuteReader();
            }
            catch (Exception)
            {
                // With exceptions off, a failure leaves m_Reader null, because NewCommand cleared
                // it. ReadNextRow then returns false at once.
                if (m_ThrowExceptions)
                    throw;
            }
        }

        public bool ReadNextRow()
        {
            return m_Reader != null && m_Reader.Read();
        }

        public void CloseReader()
        {
            if (m_Reader != null)
                m_Reader.Close();
            // Clearing the field lets CloseReader be called any number of times.
            m_Reader = null;
        }

        public int GetInt32FromReader(string column)
        {
            // The typed getters need a current row, so call them only after ReadNextRow has
            // returned true.
            object value = m_Reader[column];
            // SQL NULL reads as 0. Other numeric types are converted, so a decimal 3.6 reads as 4.
            return value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        public string GetStringFromReader(string column)
        {
            object value = m_Reader[column];
            // SQL NULL reads as an empty string.
            return value == DBNull.Value ? string.Empty : Convert.ToString(value);
        }

        public DateTime GetDateTimeFromReader(string column)
        {
            object value = m_Reader[column];
            // SQL NULL reads as DateTime.MinValue.
            return value == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(value);
        }
    }
}
