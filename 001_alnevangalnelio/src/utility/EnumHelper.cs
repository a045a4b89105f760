using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.utility
{
    /// <summary>
    /// Extends the .Net Enum class to provide a more flexible method of enum string parsing 
    /// on top of the standard Parse method. If enum has [Flags] attribute then ToString
    /// will present all combined flags as single string, and Parse/TryParse will parse
    /// delimited string into combined enum value.
    /// </summary>
    public static class EnumHelper<T>
    {
        /// <summary>
        /// Holds every declared name of T, keyed with its exact casing; the static constructor
        /// fills it once per closed generic type.
        /// </summary>
        static readonly IDictionary<string, T> _typeCache = new Dictionary<string, T>();
        static IDictionary<string, int> _valueCache;
        static readonly bool _isFlagged;

        /// <summary>
        /// Runs once per T; a non-enum T makes every later use of this closed type throw
        /// TypeInitializationException.
        /// </summary>
        static EnumHelper()
        {
            if (!typeof(T).IsEnum)
                throw new InvalidOperationException("Specified generic parameter must be an enumeration.");

            string[] typeNames = Enum.GetNames(typeof(T));
            // For [Flags] enums each name is also stored as an int so delimited strings can be
            // OR-ed together in tryParse.
            _isFlagged = typeof(T).GetCustomAttributes(typeof(FlagsAttribute), true).Any();
            if (_isFlagged)
            {
                _valueCache = new Dictionary<string, int>();
            }

            foreach (var typeName in typeNames)
            {
                object value = Enum.Parse(typeof(T), typeName, false);

                _typeCache[typeName] = (T)value;
                if (_isFlagged)
                {
                    // A boxed enum unboxes only to its exact underlying type, so byte-backed enums
                    // are unboxed as byte and widened; other underlying types such as long or
                    // short are converted through Int64.
                    if (Enum.GetUnderlyingType(typeof(T)) == typeof(Byte))
                    {
                        _valueCache[typeName] = (Byte)value;
                    }
                    else
                    {
                        _valueCache[typeName] = unchecked((Int32)Convert.ToInt64(value));
                    }
                }
            }
        }

        public static Boolean Contains(String enumValue)
        {
            return _typeCache.ContainsKey(enumValue);
        }

        public static String[] GetNames()
        {
            return _typeCache.Keys.ToArray();
        }

        /// <summary>
        /// Null gives default(T), but an unknown name throws instead of falling back to the
        /// default.
        /// </summary>
        public static T ParseOrDefault(string value)
        {
            if (value == null)
                return default(T);
            T parsed;
            if (tryParse(value, out parsed))
                return parsed;
            else
                throw new NotSupportedException($"'{value}' is not a valid value of T. Valid values are: " + string.Join(", ", Enum.GetNames(typeof(T))));
        }

        public static T Parse(string enumValue)
        {
            T parsed;
            if (!tryParse(enumValue, out parsed))
                throw new InvalidOperationException($"Couldn't find enum value '{enumValue}'");
            return parsed;
        }

        public static T Parse(string enumValue, T defaultValue)
        {
            if (String.IsNullOrEmpty(enumValue))
                return defaultValue;

            T value;
            if (!tryParse(enumValue, out value))
                value = defaultValue;
            return value;
        }

        public static bool TryParse(string enumValue, out T value)
        {
            value = default(T);
            // Null or empty returns false here instead of reaching tryParse, which would throw on
            // null.
            if (String.IsNullOrEmpty(enumValue))
                return false;

            return tryParse(enumValue, out value);
        }

        public static string ToString(T enumValue)
        {
            if (_isFlagged)
            {
                var builder = new StringBuilder();
                // Each declared name whose bits are all set in the value is joined with '|'; a
                // zero-valued name always matches, so it is listed for every value.
                var value = unchecked((int)Convert.ToInt64(enumValue));
                foreach (var name in GetNames())
                {
                    var itemValue = _valueCache[name];
                    if ((value & itemValue) == itemValue)
                    {
                        if (builder.Length > 0)
                        {
                            builder.Append("|");
                        }
                        builder.Append(name.ToString());
                    }
                }

                return builder.ToString();
            }
            return enumValue.ToString();
        }

        public static List<T> ToList()
        {
            // Each name is parsed back through the exact-case lookup, giving one value per
            // declared name.
            return GetNames().Select(Parse).ToList();
        }

        public static Boolean HasFlag(T value, T flagValue)
        {
            var v = (Enum)Enum.ToObject(typeof(T), value);
            var f = (Enum)Enum.ToObject(typeof(T), flagValue);

            return v.HasFlag(f);
        }

        private static Boolean tryParse(String enumValue, out T value)
        {
            if (_isFlagged)
            {
                // Assume user is providing comma or pipe-delimited string and attempt to parse
                // This assumes the user has indeed flagged the enum type first which can not be confirmed
                var values = enumValue.Split(enumValue.Contains(',') ? ',' : '|');
                int parsedValue = 0;

                foreach (var item in values)
                {
                    var currentItem = item.Trim();
                    // Flag names are matched case-sensitively after trimming, and an unknown one
                    // makes the parse return false.
                    if (!_valueCache.ContainsKey(currentItem))
                    {
                        value = default(T);
                        return false;
                    }

                    parsedValue |= _valueCache[currentItem];
                }

                value = (T)Enum.ToObject(typeof(T), parsedValue);

                return true;
            }
            else if (_typeCache.ContainsKey(enumValue))
            {
                value = _typeCache[enumValue];
                return true;
            }

            // Falls back to a linear case-insensitive scan after the exact-case lookup misses.
            foreach (string type in _typeCache.Keys)
            {
                if (string.Equals(type, enumValue, StringComparison.OrdinalIgnoreCase))
                {
                    value = _typeCache[type];
                    return true;
                }
            }

            value = default(T);
            return false;
        }
    }
}
