/*
 * Converts between the three-state BooleanType and bool or bool?. Default maps to null, or to a
 * default value supplied by the caller.
 */
using alnevan.galnelio.common;

namespace alnevan.resourcebuilder.kBuilder.Helpers;

public static class BooleanTypeHelper
{
    /// <summary>
    /// Anything other than Default or True maps to false, including enum values outside the named
    /// ones.
    /// </summary>
    public static bool? ToNullableBoolean(this BooleanType value)
    {
        if (value == BooleanType.Default)
            return null;
        else if (value == BooleanType.True)
            return true;
        else
            return false;
    }

    /// <summary>
    /// A null input becomes Default, so a round trip through ToNullableBoolean keeps all three
    /// states.
    /// </summary>
    public static BooleanType ToBooleanType(this bool? value)
    {
        if (!value.HasValue)
            return BooleanType.Default;
        else if (value.Value)
            return BooleanType.True;
        else
            return BooleanType.False;
    }

    /// <summary>
    /// BooleanType.Default with defaultValue true yields true; True and False ignore the default.
    /// </summary>
    public static bool ToBoolean(this BooleanType value, bool defaultValue)
    {
        if (value == BooleanType.Default)
            return defaultValue;
        else if (value == BooleanType.True)
            return true;
        else
            return false;
    }

    /// <summary>
    /// A plain bool can never produce Default.
    /// </summary>
    public static BooleanType ToBooleanType(this bool value)
    {
        if (value)
            return BooleanType.True;
        else
            return BooleanType.False;
    }
}
