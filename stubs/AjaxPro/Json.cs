// Stands in for the AJAX library's JSON conversion: results to JSON, JSON arguments to parameter types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace AjaxPro
{
    /// <summary>
    /// 日期写成 "\/Date(毫秒)\/"；DataTable 写成 {"Columns":["列名",..],"Rows":[{"列名":值,..},..]}，
    /// DataView 同 DataTable，DataSet 写成 {"Tables":[..]}，DataRow 写成 {"列名":值,..}；
    /// 其他对象写出公共属性和字段
    /// </summary>
    internal static class Json
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static string Serialize(object value)
        {
            StringBuilder sb = new StringBuilder();
            Write(sb, value, 0);
            return sb.ToString();
        }

        private static void Write(StringBuilder sb, object value, int depth)
        {
            if (value == null || value is DBNull || depth > 32)
                sb.Append("null");
            else if (value is string || value is char || value is Guid)
                WriteString(sb, value.ToString());
            else if (value is bool)
                sb.Append((bool)value ? "true" : "false");
            else if (value is Enum)
                sb.Append(Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture));
            else if (value is DateTime)
                sb.Append("\"\\/Date(").Append((long)(((DateTime)value).ToUniversalTime() - Epoch).TotalMilliseconds).Append(")\\/\"");
            else if (value is double || value is float)
            {
                double d = Convert.ToDouble(value);
                sb.Append(double.IsNaN(d) || double.IsInfinity(d) ? "null" : d.ToString("R", CultureInfo.InvariantCulture));
            }
            else if (value.GetType().IsPrimitive || value is decimal)
                sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            else if (value is DataSet)
            {
                sb.Append("{\"Tables\":");
                Write(sb, ((DataSet)value).Tables, depth + 1);
                sb.Append("}");
            }
            else if (value is DataTable)
                WriteTable(sb, ((DataTable)value).Columns, ((DataTable)value).Rows, depth);
            else if (value is DataView)
                WriteTable(sb, ((DataView)value).Table.Columns, (DataView)value, depth);
            else if (value is DataRowView)
                WriteRow(sb, ((DataRowView)value).Row, depth);
            else if (value is DataRow)
                WriteRow(sb, (DataRow)value, depth);
            else if (value is IDictionary)
            {
                sb.Append("{");
                bool first = true;
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    WriteName(sb, entry.Key.ToString(), ref first);
                    Write(sb, entry.Value, depth + 1);
                }
                sb.Append("}");
            }
            else if (value is IEnumerable)
            {
                sb.Append("[");
                bool first = true;
                foreach (object item in (IEnumerable)value)
                {
                    if (!first)
                        sb.Append(",");
                    first = false;
                    Write(sb, item, depth + 1);
                }
                sb.Append("]");
            }
            else
                WriteObject(sb, value, depth);
        }

        private static void WriteTable(StringBuilder sb, DataColumnCollection columns, IEnumerable rows, int depth)
        {
            sb.Append("{\"Columns\":[");
            for (int i = 0; i < columns.Count; i++)
            {
                if (i > 0)
                    sb.Append(",");
                WriteString(sb, columns[i].ColumnName);
            }
            sb.Append("],\"Rows\":[");
            bool first = true;
            foreach (object row in rows)
            {
                if (!first)
                    sb.Append(",");
                first = false;
                Write(sb, row, depth + 1);
            }
            sb.Append("]}");
        }

        private static void WriteRow(StringBuilder sb, DataRow row, int depth)
        {
            sb.Append("{");
            bool first = true;
            foreach (DataColumn column in row.Table.Columns)
            {
                WriteName(sb, column.ColumnName, ref first);
                Write(sb, row[column], depth + 1);
            }
            sb.Append("}");
        }

        private static void WriteObject(StringBuilder sb, object value, int depth)
        {
            sb.Append("{");
            bool first = true;
            foreach (PropertyInfo property in value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetIndexParameters().Length > 0)
                    continue;
                object item;
                try
                {
                    item = property.GetValue(value, null);
                }
                catch (TargetInvocationException)
                {
                    item = null;
                }
                WriteName(sb, property.Name, ref first);
                Write(sb, item, depth + 1);
            }
            foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                WriteName(sb, field.Name, ref first);
                Write(sb, field.GetValue(value), depth + 1);
            }
            sb.Append("}");
        }

        private static void WriteName(StringBuilder sb, string name, ref bool first)
        {
            if (!first)
                sb.Append(",");
            first = false;
            WriteString(sb, name);
            sb.Append(":");
        }

        private static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                if (c == '"' || c == '\\')
                    sb.Append('\\').Append(c);
                else if (c < ' ' || c == '\u2028' || c == '\u2029')
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
                else
                    sb.Append(c);
            }
            sb.Append('"');
        }

        /// <summary>
        /// 把 JavaScriptSerializer.DeserializeObject 得到的值转为参数类型
        /// </summary>
        public static object ConvertTo(object value, Type type)
        {
            Type underlying = Nullable.GetUnderlyingType(type);
            if (value == null)
                return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null;
            if (underlying != null)
                type = underlying;
            if (type.IsInstanceOfType(value))
                return value;
            if (type.IsEnum)
                return value is string ? Enum.Parse(type, (string)value, true) : Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            if (type == typeof(DateTime))
                return ToDateTime(value.ToString());
            if (type.IsArray)
            {
                object[] items = (object[])value;
                Array array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++)
                    array.SetValue(ConvertTo(items[i], type.GetElementType()), i);
                return array;
            }
            if (type.IsGenericType && type.GetGenericArguments().Length == 1 && value is object[])
            {
                Type itemType = type.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
                foreach (object item in (object[])value)
                    list.Add(ConvertTo(item, itemType));
                return list;
            }
            if (type == typeof(DataTable))
                return ToDataTable((IDictionary<string, object>)value);
            if (value is IDictionary<string, object>)
                return ToObject((IDictionary<string, object>)value, type);
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private static DateTime ToDateTime(string s)
        {
            if (s.StartsWith("/Date(") && s.EndsWith(")/"))
                return Epoch.AddMilliseconds(long.Parse(s.Substring(6, s.Length - 8), CultureInfo.InvariantCulture)).ToLocalTime();
            return DateTime.Parse(s);
        }

        /// <summary>
        /// {"Columns":["列名",..],"Rows":[{"列名":值,..},..]} 转为 DataTable（列的类型为 object）
        /// </summary>
        private static DataTable ToDataTable(IDictionary<string, object> value)
        {
            DataTable table = new DataTable();
            foreach (object column in (object[])value["Columns"])
                table.Columns.Add(column.ToString(), typeof(object));
            foreach (IDictionary<string, object> item in (object[])value["Rows"])
            {
                DataRow row = table.NewRow();
                foreach (DataColumn column in table.Columns)
                {
                    object cell;
                    row[column] = item.TryGetValue(column.ColumnName, out cell) && cell != null ? cell : DBNull.Value;
                }
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// JSON 对象转为类型的实例：按名称设置公共属性和字段
        /// </summary>
        private static object ToObject(IDictionary<string, object> value, Type type)
        {
            object result = Activator.CreateInstance(type);
            foreach (KeyValuePair<string, object> item in value)
            {
                PropertyInfo property = type.GetProperty(item.Key, BindingFlags.Public | BindingFlags.Instance);
                FieldInfo field = type.GetField(item.Key, BindingFlags.Public | BindingFlags.Instance);
                if (property != null && property.CanWrite)
                    property.SetValue(result, ConvertTo(item.Value, property.PropertyType), null);
                else if (field != null)
                    field.SetValue(result, ConvertTo(item.Value, field.FieldType));
            }
            return result;
        }
    }
}
