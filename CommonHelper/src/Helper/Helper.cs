using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;

namespace CommonHelper.Helper
{
    public static class Helper
    {
        public static StringCollection StringCollectionToUpper(IEnumerable<string> values)
        {
            StringCollection result = new StringCollection();
            foreach (string value in values)
                result.Add(value.ToUpperInvariant());
            return result;
        }

        /// <summary>
        /// The Guid in the row's column, stored as a Guid or as its text; Guid.Empty when the
        /// column holds no value.
        /// </summary>
        public static Guid GetGuidFromDataRow(DataRow row, string column)
        {
            object value = row[column];
            if (value == null || value == DBNull.Value)
            {
                return Guid.Empty;
            }
            return value is Guid guid ? guid : new Guid(value.ToString());
        }
    }
}
