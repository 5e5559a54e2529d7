// Stand-in for Microsoft.Data.SqlClient.SqlConnection: opens a MySqlConnector connection to MariaDB
// from a SQL Server style connection string.
using System.Data;
using MySqlConnector;

namespace Microsoft.Data.SqlClient
{
    public sealed class SqlConnection
    {
        internal readonly MySqlConnection Inner;

        public SqlConnection(string connectionString)
        {
            Inner = new MySqlConnection(SqlConnectionStringTranslator.ToMySql(connectionString));
        }

        public ConnectionState State => Inner.State;

        public void Open() => Inner.Open();

        public void Close() => Inner.Close();

        public SqlTransaction BeginTransaction() => new SqlTransaction(Inner.BeginTransaction());
    }
}
