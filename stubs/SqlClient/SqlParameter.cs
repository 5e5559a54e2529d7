// Stand-in for Microsoft.Data.SqlClient.SqlParameter and SqlParameterCollection: MySqlConnector
// parameters; a parameter keeps the type of the value it was given, as a typed SQL Server
// parameter does, so a Guid comes back as a Guid from an output column MariaDB returns as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace Microsoft.Data.SqlClient
{
    public sealed class SqlParameter
    {
        internal readonly MySqlParameter Inner;
        private readonly Type m_ValueType;

        internal SqlParameter(MySqlParameter inner, Type valueType)
        {
            Inner = inner;
            m_ValueType = valueType;
        }

        public string ParameterName => Inner.ParameterName;

        public ParameterDirection Direction
        {
            get => Inner.Direction;
            set => Inner.Direction = value;
        }

        public object Value
        {
            get
            {
                object value = Inner.Value;
                if (m_ValueType == typeof(Guid))
                {
                    if (value is string text) return Guid.Parse(text);
                    if (value is byte[] bytes && bytes.Length == 16) return new Guid(bytes);
                }
                return value;
            }
            set => Inner.Value = value;
        }
    }

    public sealed class SqlParameterCollection : IEnumerable<SqlParameter>
    {
        private readonly MySqlParameterCollection m_Inner;
        private readonly List<SqlParameter> m_Parameters = new List<SqlParameter>();

        internal SqlParameterCollection(MySqlParameterCollection inner)
        {
            m_Inner = inner;
        }

        public SqlParameter this[string parameterName] =>
            m_Parameters.Find(p => Normalize(p.ParameterName) == Normalize(parameterName))
            ?? throw new IndexOutOfRangeException(parameterName);

        public SqlParameter AddWithValue(string parameterName, object value)
        {
            SqlParameter parameter = new SqlParameter(m_Inner.AddWithValue(parameterName, value), value?.GetType());
            m_Parameters.Add(parameter);
            return parameter;
        }

        public void Clear()
        {
            m_Inner.Clear();
            m_Parameters.Clear();
        }

        public IEnumerator<SqlParameter> GetEnumerator() => m_Parameters.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        // SQL Server names carry '@'; MySQL procedure parameters do not.
        private static string Normalize(string name) => name.TrimStart('@').ToLowerInvariant();
    }
}
