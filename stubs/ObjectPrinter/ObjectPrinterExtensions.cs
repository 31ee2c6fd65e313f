// Stand-in for the ObjectPrinter package's DumpToString extension. ObjectPrinter is not served by any
// registry here. The stand-in writes a readable dump of an object: simple values as text, lists item
// by item, other objects as their type name and their public properties and fields, nested objects
// indented; an object met again on the same path is not dumped a second time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace ObjectPrinter
{
    /// <summary>
    /// Dumps objects to readable text.
    /// </summary>
    public static class ObjectPrinterExtensions
    {
        private const string Indent = "    ";
        private const int MaxDepth = 8;

        /// <summary>
        /// A readable dump of the object's public values.
        /// </summary>
        public static string DumpToString(this object value)
        {
            var builder = new StringBuilder();
            Dump(builder, value, "", new List<object>());
            return builder.ToString();
        }

        private static void Dump(StringBuilder builder, object value, string indent, List<object> path)
        {
            if (value == null)
            {
                builder.Append("null");
                return;
            }

            Type type = value.GetType();
            if (value is string)
            {
                builder.Append('"').Append(value).Append('"');
                return;
            }
            if (type.IsPrimitive || type.IsEnum || value is decimal || value is DateTime || value is DateTimeOffset
                || value is TimeSpan || value is Guid || value is Type)
            {
                builder.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
                return;
            }
            if (path.Any(p => ReferenceEquals(p, value)) || path.Count >= MaxDepth)
            {
                builder.Append(TypeName(type)).Append(" {...}");
                return;
            }

            path.Add(value);
            string inner = indent + Indent;
            var enumerable = value as IEnumerable;
            if (enumerable != null)
            {
                builder.Append(TypeName(type)).AppendLine().Append(indent).Append('[');
                foreach (object item in enumerable)
                {
                    builder.AppendLine().Append(inner);
                    Dump(builder, item, inner, path);
                }
                builder.AppendLine().Append(indent).Append(']');
            }
            else
            {
                builder.Append(TypeName(type)).AppendLine().Append(indent).Append('{');
                foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (!property.CanRead || property.GetIndexParameters().Length > 0)
                        continue;
                    builder.AppendLine().Append(inner).Append(property.Name).Append(" = ");
                    object member;
                    try
                    {
                        member = property.GetValue(value, null);
                    }
                    catch (Exception ex)
                    {
                        Exception cause = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                        builder.Append('<').Append(cause.GetType().Name).Append(": ").Append(cause.Message).Append('>');
                        continue;
                    }
                    Dump(builder, member, inner, path);
                }
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    builder.AppendLine().Append(inner).Append(field.Name).Append(" = ");
                    Dump(builder, field.GetValue(value), inner, path);
                }
                builder.AppendLine().Append(indent).Append('}');
            }
            path.RemoveAt(path.Count - 1);
        }

        /// <summary>
        /// The type's name, with its generic arguments written out (List&lt;Int32&gt;).
        /// </summary>
        private static string TypeName(Type type)
        {
            int tick = type.Name.IndexOf('`');
            if (!type.IsGenericType || tick < 0)
                return type.Name;
            return type.Name.Substring(0, tick) + "<" + string.Join(", ", type.GetGenericArguments().Select(TypeName)) + ">";
        }
    }
}
