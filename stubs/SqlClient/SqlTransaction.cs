// Stand-in for Microsoft.Data.SqlClient.SqlTransaction: a MySqlConnector transaction.
using MySqlConnector;

namespace Microsoft.Data.SqlClient
{
    /// <summary>
    /// Unlike SqlTransaction, this class is not IDisposable.
    /// </summary>
    public sealed class SqlTransaction
    {
        internal readonly MySqlTransaction Inner;

        internal SqlTransaction(MySqlTransaction inner)
        {
            Inner = inner;
        }

        public void Commit() => Inner.Commit();

        public void Rollback() => Inner.Rollback();
    }
}
