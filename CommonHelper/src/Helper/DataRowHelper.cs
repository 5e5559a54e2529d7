using System;
using System.Data;

namespace CommonHelper.Helper
{
    /// <summary>
    /// Reads typed values from the rows of a DataTable.
    /// </summary>
    public static class DataRowHelper
    {
        /// <summary>The column's value as a number; 0 when the row has none (null or DBNull).</summary>
        public static int GetIntFromDataRow(this DataRow row, string columnName)
        {
            object value = row[columnName];
            return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }
    }
}
