// Stand-in for Microsoft.Data.SqlClient.SqlCommand: runs text commands and stored procedures
// (MySQL CALL through MySqlConnector's CommandType.StoredProcedure support) on MariaDB.
// A procedure parameter the caller leaves out takes its declared default as on SQL Server: NULL,
// which the procedures read as "not given" (MariaDB has no parameter defaults).
// Text commands in SQL Server's dialect are handed on in MariaDB's: getutcdate() and sysobjects.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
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

        public int ExecuteNonQuery()
        {
            AddOmittedParameters();
            return m_Inner.ExecuteNonQuery();
        }

        public SqlDataReader ExecuteReader()
        {
            AddOmittedParameters();
            return new SqlDataReader(m_Inner.ExecuteReader());
        }

        public Task<int> ExecuteNonQueryAsync()
        {
            AddOmittedParameters();
            return m_Inner.ExecuteNonQueryAsync();
        }

        public async Task<SqlDataReader> ExecuteReaderAsync()
        {
            AddOmittedParameters();
            return new SqlDataReader(await m_Inner.ExecuteReaderAsync().ConfigureAwait(false));
        }

        private static readonly ConcurrentDictionary<string, List<string>> m_ProcedureParameters = new ConcurrentDictionary<string, List<string>>();

        private void AddOmittedParameters()
        {
            if (CommandType == CommandType.Text)
            {
                m_Inner.CommandText = ToMariaDb(m_Inner.CommandText);
            }
            if (CommandType != CommandType.StoredProcedure)
            {
                return;
            }
            // With no Connection set, this line throws NullReferenceException, while SqlCommand
            // throws InvalidOperationException.
            string key = m_Inner.Connection.Database + "." + CommandText;
            if (!m_ProcedureParameters.TryGetValue(key, out List<string> names))
            {
                names = new List<string>();
                using (MySqlCommand query = new MySqlCommand("SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @name AND ROUTINE_TYPE = 'PROCEDURE' AND PARAMETER_MODE = 'IN'", m_Inner.Connection, m_Inner.Transaction))
                {
                    query.Parameters.AddWithValue("@name", CommandText);
                    using (MySqlDataReader reader = query.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            names.Add(reader.GetString(0));
                        }
                    }
                }
                m_ProcedureParameters[key] = names;
            }
            // This stub sends every IN parameter the caller leaves out as NULL, while SQL Server
            // uses the default the procedure declares and fails the call when it declares none.
            foreach (string name in names)
            {
                if (!m_Inner.Parameters.Contains(name) && !m_Inner.Parameters.Contains("@" + name))
                {
                    Parameters.AddWithValue("@" + name, DBNull.Value);
                }
            }
        }

        // sysobjects lists the tables of the database with their names and creation dates.
        private static string ToMariaDb(string text)
        {
            text = Regex.Replace(text, @"\bgetutcdate\(\)", "UTC_TIMESTAMP(3)", RegexOptions.IgnoreCase);
            return Regex.Replace(text, @"\bsysobjects\b", "(SELECT TABLE_NAME AS name, CREATE_TIME AS crDate FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE()) sysobjects", RegexOptions.IgnoreCase);
        }

        public void Dispose() => m_Inner.Dispose();
    }
}
