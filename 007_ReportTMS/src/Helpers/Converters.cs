using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace ReportTMS.Helpers
{
    /// <summary>
    /// Turns filter models into procedure parameters and result tables into models.
    /// </summary>
    public static class Converters
    {
        /// <summary>
        /// One parameter per public property of the filter, named as the property: a multi-select
        /// becomes a comma list (NULL when nothing is chosen), a null value NULL.
        /// </summary>
        public static Dictionary<string, object> ConvertFilter(object filter)
        {
            var result = new Dictionary<string, object>();
            foreach (var property in filter.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var value = property.GetValue(filter);
                if (value is string[] list)
                    result.Add(property.Name, list.Length == 0 ? DBNull.Value : string.Join(",", list));
                else
                    result.Add(property.Name, value ?? DBNull.Value);
            }
            return result;
        }

        /// <summary>
        /// Maps each row to a T by column name, ignoring case; NULL gives the property's default.
        /// </summary>
        public static List<T> ConvertDataTable<T>(this DataTable table) where T : new()
        {
            var properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite).ToList();
            var columns = properties.Select(p => table.Columns.Cast<DataColumn>().FirstOrDefault(c => string.Equals(c.ColumnName, p.Name, StringComparison.OrdinalIgnoreCase))).ToList();
            var list = new List<T>();
            foreach (DataRow row in table.Rows)
            {
                var item = new T();
                for (int i = 0; i < properties.Count; i++)
                {
                    if (columns[i] == null || row[columns[i]] == DBNull.Value)
                        continue;
                    var type = Nullable.GetUnderlyingType(properties[i].PropertyType) ?? properties[i].PropertyType;
                    var value = row[columns[i]];
                    properties[i].SetValue(item, type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type));
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// As ConvertDataTable, as an array.
        /// </summary>
        public static T[] ConvertDataTableToArray<T>(this DataTable table) where T : new()
        {
            return table.ConvertDataTable<T>().ToArray();
        }
    }
}
