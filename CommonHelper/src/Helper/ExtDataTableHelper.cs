using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace CommonHelper.Helper
{
    /// <summary>
    /// Tables of lists for grids: one column per public property (named like it), one row per item.
    /// </summary>
    public static class ExtDataTableHelper
    {
        public static DataTable ToDataTable<T>(IList<T> items)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new DataTable(typeof(T).Name);
            foreach (PropertyDescriptor property in properties)
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            foreach (T item in items)
            {
                DataRow row = table.NewRow();
                foreach (PropertyDescriptor property in properties)
                    row[property.Name] = property.GetValue(item) ?? DBNull.Value;
                table.Rows.Add(row);
            }
            return table;
        }
    }
}
