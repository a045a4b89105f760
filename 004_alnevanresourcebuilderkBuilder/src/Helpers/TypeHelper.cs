/*
 * String extension parsers for bool, decimal, int and DateTime, each returning a default for null
 * or unparsable text. The non-nullable forms pass their default into the nullable form, so their
 * .Value call never meets null. IsInstanceOfGenericType walks an object's base types looking for a
 * given open generic definition.
 */
using System;

namespace alnevan.resourcebuilder.kBuilder.Helpers;

public static class TypeHelper
{
    public static bool? ToNullableBoolean(this string value, bool? defaultValue = null)
    {
        if (value == null)
            return defaultValue;
        // Accepts "true" or "False" in any case, with surrounding whitespace; "1" or "yes" fall
        // back to the default.
        if (bool.TryParse(value, out var result))
            return result;
        return defaultValue;
    }

    public static bool ToBoolean(this string value, bool defaultValue = false)
    {
        // The default passed in is never null, so .Value cannot throw.
        return ToNullableBoolean(value, defaultValue).Value;
    }

    public static decimal? ToNullableDecimal(this string value, decimal? defaultValue = null)
    {
        if (value == null)
            return defaultValue;

        // Parses with the current culture, so whether "1,5" or "1.5" is read correctly depends on
        // the locale.
        if (decimal.TryParse(value, out var result))
            return result;

        return defaultValue;
    }

    public static decimal ToDecimal(this string value, decimal defaultValue = decimal.Zero)
    {
        return ToNullableDecimal(value, defaultValue).Value;
    }

    public static int? ToNullableInteger(this string value, int? defaultValue = null)
    {
        if (value == null)
            return defaultValue;

        // Out-of-range text such as "3000000000" fails to parse and returns the default.
        if (int.TryParse(value, out var result))
            return result;

        return defaultValue;
    }


    public static int ToInteger(this string value, int defaultValue = 0)
    {
        return ToNullableInteger(value, defaultValue).Value;
    }

    public static DateTime? ToNullableDateTime(this string value, DateTime? defaultValue = null)
    {
        if (value == null)
            return defaultValue;
        // Uses current-culture date formats.
        if (DateTime.TryParse(value, out var result))
            return result;
        return defaultValue;
    }

    public static DateTime ToDateTime(this string value, DateTime defaultValue)
    {
        return ToNullableDateTime(value, defaultValue).Value;
    }

    /// <summary>
    /// Only base classes are checked, not interfaces; genericType must be an open definition such
    /// as typeof(List&lt;&gt;), and instance must not be null.
    /// </summary>
    public static bool IsInstanceOfGenericType(Type genericType, object instance)
    {
        var type = instance.GetType();
            
        while (type != null)
        {
            if (type.IsGenericType && type.GetGenericTypeDefinition() == genericType)
                return true;
            type = type.BaseType;
        }
        return false;
    }
}
