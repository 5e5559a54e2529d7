// Stand-in for Microsoft.Data.SqlClient.SqlDataReader: reads MariaDB result rows through
// MySqlConnector, with the SQL Server typed getters the callers use.
using System.Data.SqlTypes;
using MySqlConnector;

namespace Microsoft.Data.SqlClient
{
    public sealed class SqlDataReader
    {
        private readonly MySqlDataReader m_Inner;

        internal SqlDataReader(MySqlDataReader inner)
        {
            m_Inner = inner;
        }

        public bool Read() => m_Inner.Read();

        public void Close() => m_Inner.Close();

        public int GetOrdinal(string name) => m_Inner.GetOrdinal(name);

        public bool IsDBNull(int i) => m_Inner.IsDBNull(i);

        public object GetValue(int i) => m_Inner.GetValue(i);

        public int GetInt32(int i) => m_Inner.GetInt32(i);

        public SqlString GetSqlString(int i) => new SqlString(m_Inner.GetString(i));

        public SqlGuid GetSqlGuid(int i) => new SqlGuid(m_Inner.GetGuid(i));
    }
}
