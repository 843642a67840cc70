/*
 * Turns any in-memory sequence into an IDataReader by copying it into a DataTable, with one column
 * per scalar property and one row per item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Microsoft.Samples.EntityDataReader
{
    /// <summary>
    /// 把实体集合读成 IDataReader（供 SqlBulkCopy 批量写入）：实体的每个标量属性按声明顺序为一列。
    /// </summary>
    public static class EntityDataReader
    {
        public static IDataReader AsDataReader<T>(this IEnumerable<T> collection)
        {
            // A Nullable<T> property counts as T, while enums, EntityKey and other non-scalar
            // properties are skipped.
            PropertyInfo[] properties = typeof(T).GetProperties()
                .Where(p => IsScalar(Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType))
                .ToArray();
            DataTable table = new DataTable(typeof(T).Name);
            foreach (PropertyInfo p in properties)
                table.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            foreach (T item in collection)
                table.Rows.Add(properties.Select(p => p.GetValue(item, null) ?? DBNull.Value).ToArray());
            return table.CreateDataReader();
        }

        static bool IsScalar(Type type)
        {
            // Only these types qualify; bool and char count because they are primitive.
            return type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(Guid) || type == typeof(byte[]);
        }
    }
}
