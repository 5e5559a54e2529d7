// Stand-in for Microsoft.Data.SqlClient.SqlCommand: runs text commands and stored procedures
// (MySQL CALL through MySqlConnector's CommandType.StoredProcedure support) on MariaDB.
using System;
using System.Data;
using System.Threading.Tasks;
using MySqlConnector;

namespace Microsoft.Data.SqlClient
{
    public sealed class SqlCommand : IDisposable
    {
        private readonly MySqlCommand m_Inner = new MySqlCommand();
        private SqlConnection m_Connection;
        private SqlTransaction m_Transaction;

        public SqlCommand()
        {
            Parameters = new SqlParameterCollection(m_Inner.Parameters);
        }

        public SqlConnection Connection
        {
            get => m_Connection;
            set { m_Connection = value; m_Inner.Connection = value?.Inner; }
        }

        public SqlTransaction Transaction
        {
            get => m_Transaction;
            set { m_Transaction = value; m_Inner.Transaction = value?.Inner; }
        }

        public string CommandText
        {
            get => m_Inner.CommandText;
            set => m_Inner.CommandText = value;
        }

        public CommandType CommandType
        {
            get => m_Inner.CommandType;
            set => m_Inner.CommandType = value;
        }

        public SqlParameterCollection Parameters { get; }

        public int ExecuteNonQuery() => m_Inner.ExecuteNonQuery();

        public SqlDataReader ExecuteReader() => new SqlDataReader(m_Inner.ExecuteReader());

        public Task<int> ExecuteNonQueryAsync() => m_Inner.ExecuteNonQueryAsync();

        public async Task<SqlDataReader> ExecuteReaderAsync() => new SqlDataReader(await m_Inner.ExecuteReaderAsync().ConfigureAwait(false));

        public void Dispose() => m_Inner.Dispose();
    }
}
