/*
 * Uses reflection to read the names or the values of the public static string fields declared
 * directly on a type. Both methods apply the same field filter.
 */
using System;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Helpers
{
    public static class ConstantsReflector
    {
        public static string[] GetNames(Type constantsType)
        {
            // DeclaredOnly leaves out fields from base types, and non-string fields are skipped,
            // so constants of other types do not appear.
            return constantsType.GetFields(System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)
                .Where(fi => fi.FieldType == typeof(string))
                .Select(fi => fi.Name)
                .ToArray();
        }

        public static string[] GetValues(Type constantsType)
        {
            return constantsType.GetFields(System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)
                .Where(fi => fi.FieldType == typeof(string))
                .Select(fi => (string)fi.GetValue(null))
                .ToArray();
        }
    }
}
