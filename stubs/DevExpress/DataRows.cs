// Stand-in part of DevExpress reporting: reads the rows of a report's data source (JSON text or file,
// object lists, federation sources) and the value of a field path in a row.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using DevExpress.DataAccess.DataFederation;
using DevExpress.DataAccess.Json;
using DevExpress.DataAccess.ObjectBinding;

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
                    var root = string.IsNullOrWhiteSpace(text) ? null : toValue(JsonNode.Parse(text));
                    return rowsOf(navigate(root, dataMember));
                }
                case ObjectDataSource objects:
                    return objects.DataSource is Type ? new List<object>() : Read(objects.DataSource, dataMember ?? objects.DataMember);
                case FederationDataSource federation:
                {
                    var name = dataMember?.Split('.')[0];
                    var source = federation.Queries.FirstOrDefault(q => q.ActualName == name)?.Sources.FirstOrDefault()
                        ?? federation.Sources.FirstOrDefault(s => s.Name == name) ?? federation.Sources.FirstOrDefault();
                    var rest = dataMember != null && dataMember.Contains('.') ? dataMember.Substring(dataMember.IndexOf('.') + 1) : source?.DataMember;
                    return source == null ? new List<object>() : Read(source.DataSource, rest);
                }
                default:
                    return rowsOf(navigate(dataSource, dataMember));
            }
        }

        /// <summary>Follows a dotted path through nested rows; a missing step gives null.</summary>
        public static object GetValue(object row, string path)
        {
            return navigate(row, path);
        }

        private static object navigate(object value, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return value;
            }
            foreach (var step in path.Split('.'))
            {
                if (value == null)
                {
                    return null;
                }
                value = member(value, step);
            }
            return value;
        }

        private static object member(object value, string name)
        {
            if (value is IDictionary<string, object> dictionary)
            {
                return dictionary.TryGetValue(name, out var found) ? found : null;
            }
            if (value is IEnumerable list && !(value is string))
            {
                // A path through a list reads the first item, as a detail band would.
                var first = list.Cast<object>().FirstOrDefault();
                return first == null ? null : member(first, name);
            }
            return TypeDescriptor.GetProperties(value).Find(name, true)?.GetValue(value);
        }

        private static IList<object> rowsOf(object value)
        {
            if (value == null)
            {
                return new List<object>();
            }
            if (value is IEnumerable list && !(value is string) && !(value is IDictionary<string, object>))
            {
                return list.Cast<object>().ToList();
            }
            return new List<object> { value };
        }

        private static object toValue(JsonNode node)
        {
            switch (node)
            {
                case null:
                    return null;
                case JsonObject obj:
                    return obj.ToDictionary(p => p.Key, p => toValue(p.Value));
                case JsonArray array:
                    return array.Select(toValue).ToList();
                default:
                {
                    var element = node.GetValue<System.Text.Json.JsonElement>();
                    switch (element.ValueKind)
                    {
                        case System.Text.Json.JsonValueKind.True:
                            return true;
                        case System.Text.Json.JsonValueKind.False:
                            return false;
                        case System.Text.Json.JsonValueKind.Number:
                            return element.TryGetInt64(out var whole) ? whole : (object)decimal.Parse(element.GetRawText(), NumberStyles.Float, CultureInfo.InvariantCulture);
                        case System.Text.Json.JsonValueKind.String:
                            return element.GetString();
                        default:
                            return null;
                    }
                }
            }
        }
    }
}
