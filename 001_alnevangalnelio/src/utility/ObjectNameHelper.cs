using System;
using System.Linq;

namespace alnevan.galnelio.utility
{
    /// <summary>
    /// Names of objects and paths: a composite name joins its parts with '.', as "App.EntityDef"
    /// (a reference: the app, then the object) or "Order.Lines.Amount" (a path of attributes).
    /// </summary>
    public static class ObjectNameHelper
    {
        public const char Separator = '.';

        public static string CreateCompositeObjectName(string qualifier, string name)
        {
            if (string.IsNullOrEmpty(qualifier))
            {
                return name;
            }
            if (string.IsNullOrEmpty(name))
            {
                return qualifier;
            }
            return qualifier + Separator + name;
        }

        public static bool IsCompositeName(this string name)
        {
            return !string.IsNullOrEmpty(name) && name.IndexOf(Separator) >= 0;
        }

        public static bool IsMultiPartName(this string name)
        {
            return GetNamedParts(name).Length > 1;
        }

        public static string[] GetNamedParts(this string name)
        {
            return string.IsNullOrEmpty(name) ? new string[0] : name.Split(Separator);
        }

        public static string GetFirstSegment(this string name)
        {
            return GetNamedParts(name).FirstOrDefault() ?? name;
        }

        public static string GetLastSegment(string name)
        {
            return GetNamedParts(name).LastOrDefault() ?? name;
        }

        public static string GetLastNamedPart(string name)
        {
            return GetLastSegment(name);
        }

        /// <summary>The object part of a composite name: the text after its last separator.</summary>
        public static string GetObjectNameFromCompositeName(this string name)
        {
            return GetLastSegment(name);
        }

        /// <summary>The app part of a reference "App.Object"; null where the name has no app part.</summary>
        public static string GetAppNameFromRefValue(this string refValue)
        {
            if (!IsCompositeName(refValue))
            {
                return null;
            }
            return refValue.Substring(0, refValue.IndexOf(Separator));
        }

        /// <summary>The object part of a reference "App.Object": all after the app part.</summary>
        public static string GetObjectNameFromRefValue(this string refValue)
        {
            if (!IsCompositeName(refValue))
            {
                return refValue;
            }
            return refValue.Substring(refValue.IndexOf(Separator) + 1);
        }

        public static string DequalifyIfNecessary(string name)
        {
            return IsCompositeName(name) ? GetObjectNameFromCompositeName(name) : name;
        }

        /// <summary>
        /// Drops the app part of a name of several parts, "App.Entity.Attribute" giving "Entity.Attribute";
        /// with an app name given, only that app's part is dropped.
        /// </summary>
        public static string DequalifyMultiplePartName(string name, string appName = null)
        {
            var parts = GetNamedParts(name);
            if (parts.Length < 2 || (appName != null && parts[0] != appName))
            {
                return name;
            }
            return BuildPath(parts, 1);
        }

        public static string BuildPath(this string[] parts)
        {
            return BuildPath(parts, 0);
        }

        public static string BuildPath(this string[] parts, int start)
        {
            return BuildPath(parts, start, parts.Length - 1);
        }

        /// <summary>Joins the parts from start to end, both included.</summary>
        public static string BuildPath(this string[] parts, int start, int end)
        {
            if (start > end)
            {
                return string.Empty;
            }
            return string.Join(Separator.ToString(), parts, start, end - start + 1);
        }

        public static string BuildPath(this string name, int start)
        {
            return BuildPath(GetNamedParts(name), start);
        }

        /// <summary>Splits "Path.To.Attribute" into "Path.To" and "Attribute"; a single name has no path part.</summary>
        public static void ParsePathAndAttribute(string path, out string pathPart, out string attributePart)
        {
            var parts = GetNamedParts(path);
            pathPart = parts.Length > 1 ? BuildPath(parts, 0, parts.Length - 2) : null;
            attributePart = parts.Length > 0 ? parts[parts.Length - 1] : path;
        }

        /// <summary>The property name an object name maps to: its parts joined with '_'.</summary>
        public static string GetPropertyNameFromObjectName(string name)
        {
            return name?.Replace(Separator, '_');
        }

        /// <summary>The entity part of a data source field "Entity.Attribute".</summary>
        public static string GetEntityNameFromDataSourceField(string dataSourceField)
        {
            var parts = GetNamedParts(dataSourceField);
            return parts.Length > 1 ? BuildPath(parts, 0, parts.Length - 2) : dataSourceField;
        }

        /// <summary>Names are equal where their object parts are, ignoring case.</summary>
        public static bool NamesAreEqual(string name1, string name2)
        {
            return string.Equals(DequalifyIfNecessary(name1), DequalifyIfNecessary(name2), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Attribute names are equal where they match, or match once a first part marked with '*'
        /// (a list, as "Lines*.Amount") loses its star.
        /// </summary>
        public static bool AttributeNamesAreEqual(string attributeName, string name)
        {
            if (attributeName == name)
            {
                return true;
            }
            return unstarred(attributeName) == unstarred(name);
        }

        private static string unstarred(string name)
        {
            var parts = GetNamedParts(name);
            if (parts.Length == 0 || !parts[0].EndsWith("*"))
            {
                return name;
            }
            parts[0] = parts[0].Substring(0, parts[0].Length - 1);
            return BuildPath(parts);
        }
    }
}
