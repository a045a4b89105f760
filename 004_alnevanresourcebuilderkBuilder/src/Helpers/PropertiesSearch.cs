using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace alnevan.resourcebuilder.kBuilder.Helpers
{
    public static class PropertiesSearch
    {
        /// <summary>
        /// ToArray runs the search once at call time. A lazy result would re-invoke the getters on
        /// every enumeration.
        /// </summary>
        public static IEnumerable<(object obj, PropertyInfo pi)> Search(string text, IEnumerable<object> objects)
        {
            return SearchImpl(text, objects).ToArray();
        }

        /// <summary>
        /// ToArray forces the replacements to happen even when the caller ignores the result.
        /// </summary>
        public static IEnumerable<(object obj, PropertyInfo pi)> Replace(string sourceText, string replaceText, IEnumerable<object> objects)
        {
            return ReplaceImpl(sourceText, replaceText, objects).ToArray();
        }

        private static IEnumerable<(object obj, PropertyInfo pi)> SearchImpl(string text, IEnumerable<object> objects)
        {
            foreach (var obj in objects)
            {
                // Only writable string properties with public getter and setter qualify. CanWrite
                // comes first so SetMethod is non-null. Matching is ordinal and case-sensitive.
                // Null values never match, while empty text matches every non-null value.
                foreach (var pi in obj.GetType().GetRuntimeProperties().Where(pi =>
                    pi.CanWrite
                    && pi.GetMethod.IsPublic
                    && pi.SetMethod.IsPublic
                    && pi.PropertyType == typeof(string)
                    && (pi.GetMethod.Invoke(obj, null) as string)?.Contains(text) == true))
                {
                    yield return (obj, pi);
                }
            }
        }

        private static IEnumerable<(object obj, PropertyInfo pi)> ReplaceImpl(string sourceText, string replaceText, IEnumerable<object> objects)
        {
            // Replacing text with itself, or replacing empty text, changes nothing, so nothing is returned.
            if (sourceText == replaceText || sourceText?.Length == 0)
                yield break;

            // Search is materialised before any setter runs, so the writes cannot change which
            // items are visited.
            foreach (var item in Search(sourceText, objects))
            {
                var value = item.pi.GetMethod.Invoke(item.obj, null) as string;
                value = value.Replace(sourceText, replaceText);
                try
                {
                    item.pi.SetMethod.Invoke(item.obj, new object[] { value });
                }
                catch
                {
                    //Some editors doesn't call NotifyOfPropertyChange in SetMethod but it changes the underlying type
                    //due to this behaviour exeception can be thrown.
                    //ignore it because in this case we should be able to set value.
                    continue;
                }
                // Only items whose setter succeeded are returned.
                yield return item;
            }
        }
    }
}
