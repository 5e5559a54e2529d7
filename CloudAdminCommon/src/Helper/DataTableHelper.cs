using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace CloudAdminCommon.Helper
{
    /// <summary>Turns a list of objects into a table for grids: one column per public property.</summary>
    public static class DataTableHelper
    {
        /// <summary>
        /// A table named after the type, with a column per public readable property (in declaration
        /// order, nullable types by their underlying type) and a row per item.
        /// </summary>
        public static DataTable ToDataTable<T>(IList<T> items)
        {
            DataTable table = new DataTable(typeof(T).Name);
            List<PropertyInfo> properties = new List<PropertyInfo>();
            foreach (PropertyInfo property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetIndexParameters().Length > 0)
                    continue;
                properties.Add(property);
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            }
            if (items == null)
                return table;
            foreach (T item in items)
            {
                DataRow row = table.NewRow();
                foreach (PropertyInfo property in properties)
                {
                    row[property.Name] = property.GetValue(item, null) ?? DBNull.Value;
                }
                table.Rows.Add(row);
            }
            return table;
        }
    }
}
