// Stand-in part of DevExpress reporting: reads the rows of a report's data source (a JSON source's text or file,
// an object source's objects, a federation's source, or any list of objects) and a field's value in a row.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.DataAccess.DataFederation;
using DevExpress.DataAccess.Json;
using DevExpress.DataAccess.ObjectBinding;
using System.Text.Json;

namespace DevExpress.XtraReports.Native
{
    internal static class DataRows
    {
        public static IList<object> Read(object dataSource, string dataMember)
        {
            switch (dataSource)
            {
                case null:
                    return new List<object>();
                case JsonDataSource json:
                {
                    var text = json.JsonSource?.GetJsonString();
                    return rowsOf(GetValue(string.IsNullOrWhiteSpace(text) ? null : toValue(JsonDocument.Parse(text).RootElement), dataMember));
                }
                case ObjectDataSource objects:
                    return Read(objects.DataSource, dataMember ?? objects.DataMember);
                case FederationDataSource federation:
                {
                    // The data member names the source (its first part) and the member within it.
                    var parts = (dataMember ?? string.Empty).Split('.', 2);
                    var source = federation.Sources.FirstOrDefault(s => s.Name == parts[0]) ?? federation.Sources.FirstOrDefault();
                    return source == null ? new List<object>() : Read(source.DataSource, parts.Length > 1 ? parts[1] : source.DataMember);
                }
                default:
                    return rowsOf(GetValue(dataSource, dataMember));
            }
        }

        /// <summary>Follows a dotted path through a row; a path through a list reads its first item, a missing step gives null.</summary>
        public static object GetValue(object row, string path)
        {
            foreach (var step in string.IsNullOrEmpty(path) ? new string[0] : path.Split('.'))
            {
                if (row is IEnumerable list && !(row is string) && !(row is IDictionary<string, object>))
                {
                    row = list.Cast<object>().FirstOrDefault();
                }
                switch (row)
                {
                    case null:
                        return null;
                    case IDictionary<string, object> values:
                        row = values.TryGetValue(step, out var found) ? found : null;
                        break;
                    default:
                        row = TypeDescriptor.GetProperties(row).Find(step, true)?.GetValue(row);
                        break;
                }
            }
            return row;
        }

        private static object toValue(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    return element.EnumerateObject().ToDictionary(p => p.Name, p => toValue(p.Value));
                case JsonValueKind.Array:
                    return element.EnumerateArray().Select(toValue).ToList();
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    return element.GetDecimal();
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return element.GetBoolean();
                default:
                    return null;
            }
        }

        private static IList<object> rowsOf(object value)
        {
            if (value is IEnumerable list && !(value is string) && !(value is IDictionary<string, object>))
            {
                return list.Cast<object>().ToList();
            }
            return value == null ? new List<object>() : new List<object> { value };
        }
    }
}
