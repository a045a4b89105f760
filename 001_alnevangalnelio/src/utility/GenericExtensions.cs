using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace alnevan.galnelio.utility
{
    public static class GenericExtensions
    {
        /// <summary>
        /// Hands the value to a selector, so that a null-conditional chain can go on through it.
        /// </summary>
        public static TResult Map<T, TResult>(this T value, Func<T, TResult> selector)
        {
            return selector(value);
        }

        /// <summary>
        /// The IsBetween() extension method provides a simple way to test if an item being compared
        /// falls within a given range. We can use our IsBetween() method with any testable type 
        /// (ints, decimals, dates, etc..) or any type that provides an overridden IComparer method
        /// </summary>
        public static Boolean IsBetween<T>(this T item, T start, T end,
            IComparer<T> comparer = null)
        {
            // Both bounds are inclusive.
            comparer = comparer ?? Comparer<T>.Default;
            return comparer.Compare(item, start) >= 0
                && comparer.Compare(item, end) <= 0;
        }

        /// <summary>
        /// The OrderByNatural() extension method provides us with a way to order an IEnumerable collection
        /// and provides proper sorting for all digits contained in a given string
        /// </summary>
        public static IEnumerable<T> OrderByNatural<T>(this IEnumerable<T> items,
            Func<T, String> selector, StringComparer stringComparer = null)
        {
            // Digit runs are left-padded with zeros to the longest run found in any item, so "a9"
            // sorts before "a10" as "a09" < "a10".
            var regex = new Regex(@"\d+", RegexOptions.Compiled);
            // Max over an empty sequence of int? is null, so an empty input or one with no digits
            // gives a width of 0 and no padding.
            int maxDigits = items
                .SelectMany(i => regex.Matches(selector(i) ?? "").Cast<Match>()
                    .Select(digitChunk => (int?)digitChunk.Value.Length))
                .Max() ?? 0;

            // The selector runs again for every item here, and items is enumerated twice, so a
            // one-shot sequence needs to be materialized first.
            return items.OrderBy(i => regex.Replace(selector(i) ?? "", match => match.Value.PadLeft(maxDigits, '0')),
                stringComparer ?? StringComparer.CurrentCulture);
        }

        /// <summary>
        /// GetValue() extension method for Dictionaries in order to pull the value from the KeyValuePair when the key
        /// exists and otherwise returns the defaultValue as null.
        /// </summary>
        /// <typeparam name="TK">Type representing the key for which you are trying to pull the value.</typeparam>
        /// <typeparam name="TV">Type representing the value returned by the dictionary for the given key</typeparam>
        /// <param name="dict">IDictionary for which the extension method is bound</param>
        /// <param name="key">Type representing the key for which you are trying to pull the value.</param>
        /// <param name="defaultValue">Value to return when the specified key is not found.</param>
        /// <returns>Value associated with the given key or null if not found.</returns>
        public static TV GetValue<TK, TV>(this IDictionary<TK, TV> dict, TK key, TV defaultValue = default(TV))
        {
            return dict.TryGetValue(key, out TV value) ? value : defaultValue;
        }
    }
}
