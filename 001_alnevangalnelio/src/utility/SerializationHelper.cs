using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;

namespace alnevan.galnelio.utility
{
    /// <summary>
    /// Carries the public properties of a request object as one URL value: "Name=value&amp;..." with
    /// each value encoded, and the whole encoded again so it can stand in a query string.
    /// </summary>
    public static class SerializationHelper
    {
        public static string SerializeToUrlEncoded<T>(T value)
        {
            var pairs = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                .Select(p => new { p.Name, Value = p.GetValue(value) })
                .Where(p => p.Value != null)
                .Select(p => p.Name + "=" + WebUtility.UrlEncode(Convert.ToString(p.Value, CultureInfo.InvariantCulture)));

            return WebUtility.UrlEncode(string.Join("&", pairs));
        }

        /// <summary>
        /// Reads what SerializeToUrlEncoded wrote, whether or not the outer encoding was already
        /// taken off (as a web server does for a query value). Unknown names are ignored.
        /// </summary>
        public static T DeserializeFromUrlEncoded<T>(string data) where T : new()
        {
            var result = new T();
            if (string.IsNullOrEmpty(data))
            {
                return result;
            }

            if (data.IndexOf('=') < 0)
            {
                data = WebUtility.UrlDecode(data);
            }

            foreach (var pair in data.Split('&'))
            {
                var separator = pair.IndexOf('=');
                if (separator <= 0)
                {
                    continue;
                }

                var property = typeof(T).GetProperty(pair.Substring(0, separator), BindingFlags.Public | BindingFlags.Instance);
                if (property == null || !property.CanWrite)
                {
                    continue;
                }

                var text = WebUtility.UrlDecode(pair.Substring(separator + 1));
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                object propertyValue = type.IsEnum ? Enum.Parse(type, text)
                    : type == typeof(Guid) ? Guid.Parse(text)
                    : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                property.SetValue(result, propertyValue);
            }

            return result;
        }
    }
}
