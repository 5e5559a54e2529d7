using System;
using System.Data;

namespace CloudAdminCommon.Storage
{
    /// <summary>
    /// Reads typed values from the rows of a stored table; a missing value (DBNull) gives the
    /// type's empty value.
    /// </summary>
    public static class DataRowStorage
    {
        public static string GetStringFromDataRow(this DataRow row, string columnName)
        {
            object value = row[columnName];
            return value == DBNull.Value ? string.Empty : (string)value;
        }

        /// <summary>Like GetStringFromDataRow, for a column of any type.</summary>
        public static string GetToStringFromDataRow(this DataRow row, string columnName)
        {
            object value = row[columnName];
            return value == DBNull.Value ? string.Empty : value.ToString();
        }

        public static bool GetBooleanFromDataRow(this DataRow row, string columnName)
        {
            object value = row[columnName];
            return value != DBNull.Value && Convert.ToBoolean(value);
        }

        public static DateTime GetDateTimeFromDataRow(this DataRow row, string columnName)
        {
            object value = row[columnName];
            return value == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(value);
        }
    }
}
