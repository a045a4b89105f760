/*
 * Static extension helpers for dates, doubles, enums used as flags and sequences, with no shared
 * state between them. The sequence helpers come in two kinds. Flatten, WhereNotNull, WithoutLast,
 * Yield and Batch are lazy and run only when their result is enumerated. The ToList, ToHashSet,
 * ToSortedList, ToDictionary and Apply helpers run over the whole source at once. Flatten uses
 * Yield to put each item in front of its own descendants.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.utility
{
    #region DateTime Extensions

    public static class DateTimeExtensions
    {
        public static DateTime? NullIfMinValue(this DateTime dateTime)
        {
            // DateTime.MinValue is treated as "no value" and becomes null; any other value comes
            // back unchanged.
            return dateTime == DateTime.MinValue ? (DateTime?)null : dateTime;
        }

        public static string ToShortDateTimeString(this DateTime dateTime)
        {
            // Uses the current thread culture, so the text differs between machines; the invariant
            // variant below does not.
            return string.Format("{0} {1}", dateTime.ToShortDateString(), dateTime.ToShortTimeString());
        }

        public static string ToShortDateTimeInvariantString(this DateTime dateTime)
        {
            return dateTime.ToShortDateInvariantString() + " " + dateTime.ToShortTimeInvariantString();
        }

        public static string ToShortDateInvariantString(this DateTime dateTime)
        {
            // The invariant "d" format gives month/day/year, for example 03/07/2024.
            return dateTime.ToString("d", System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string ToShortTimeInvariantString(this DateTime dateTime)
        {
            return dateTime.ToString("t", System.Globalization.CultureInfo.InvariantCulture);
        }

        public static DateTime ToDateTimeWithoutNanoseconds(this DateTime dateTime)
        {
            // A tick is 100 ns and TicksPerMillisecond is 10,000, so this truncates to whole
            // milliseconds while keeping Kind: ticks 1,234,567 become 1,230,000.
            return new DateTime(dateTime.Ticks - (dateTime.Ticks % TimeSpan.TicksPerMillisecond), dateTime.Kind);
        }
    }

    #endregion DateTime Extensions

    #region Double Extensions

    public static class DoubleExtensions
    {
        public static bool IsValid(this Double value)
        {
            // Only NaN and positive or negative infinity are rejected; zero and all finite values
            // pass.
            return !Double.IsNaN(value) && !Double.IsInfinity(value);
        }
    }

    #endregion

    #region Enumerable Helpers

    public static class EnumerableExtensions
    {
        #region ToList Extension

        public static List<U> ToList<T, U>(this IEnumerable<T> enumerable, Func<T, U> converter)
        {
            return enumerable.Select(converter).ToList();
        }

        #endregion ToList Extension

        #region Enums as flags

        public static T Add<T>(this Enum type, T value)
        {
            // Unboxes both operands as int, so it works only when the enum's underlying type is
            // int; other underlying types throw InvalidCastException. Example: 1 | 2 gives 3.
            return (T)(object)((int)(object)type | (int)(object)value);
        }

        public static T Remove<T>(this Enum type, T value)
        {
            // Clears the bits of value: 3 & ~2 gives 1. Bits that are not set are left as they
            // are.
            return (T)(object)((int)(object)type & ~(int)(object)value);
        }

        #endregion Enums as flags

        #region Flatten

        /// <summary>
        /// Extracts all children of same type (or same interface) and all children of the resulting set until the resulting set is
        /// empty.
        /// </summary>
        /// <typeparam name="T">The tpe</typeparam>
        /// <param name="enumerable">The enumerable</param>
        /// <param name="func">The function to apply</param>
        /// <returns>Gives yield returns for all sets and sub sets until all sets are empty</returns>
        public static IEnumerable<T> Flatten<T>(
            this IEnumerable<T> enumerable, Func<T, IEnumerable<T>> func, bool includeSelf = true) where T : class
        {
            // Pre-order and lazy: each item comes first, then its children flattened recursively.
            // A null child sequence counts as empty. The recursive calls pass false so inner
            // sequences are not prepended again.
            var flatResult = enumerable.SelectMany(c => c.Yield().Concat(func(c)?.Flatten(func, false) ?? Enumerable.Empty<T>()));
            // Only a sequence that is itself a T (a node type that also enumerates T) is put
            // before its contents.
            if (includeSelf && enumerable is T self)
            {
                flatResult = new[] { self }.Concat(flatResult);
            }

            return flatResult;
        }

        #endregion Flatten

        #region ToHashSet

        public static HashSet<T> ToHashSetGalnelio<T>(this IEnumerable<T> enumerable)
        {
            // A null source gives an empty set, and duplicate items collapse to one.
            return new HashSet<T>(enumerable ?? Enumerable.Empty<T>());
        }

        #endregion ToHashSet

        #region ToSortedList Extension

        public static SortedList<TKey, TSource> ToSortedListGalnelio<TSource, TKey>(
            this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            var sorted = new SortedList<TKey, TSource>();

            foreach (var item in source)
            {
                // Indexer assignment, so a duplicate key keeps the last item instead of throwing.
                // Keys are kept sorted by TKey's default comparer.
                sorted[keySelector(item)] = item;
            }

            return sorted;
        }

        public static SortedList<TKey, TValue> ToSortedListGalnelio<TSource, TKey, TValue>(
            this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TValue> valueSelector)
        {
            var sorted = new SortedList<TKey, TValue>();

            foreach (var item in source)
            {
                sorted[keySelector(item)] = valueSelector(item);
            }

            return sorted;
        }

        #endregion ToSortedList Extension

        #region ToDictionaryCaseInsensitve Extension

        public static Dictionary<string, T> ToDictionaryCaseInsensitve<T>(
            this IEnumerable<T> enumerable, Func<T, string> keySelector)
        {
            // Keys that differ only in case count as duplicates, and ToDictionary throws
            // ArgumentException on them.
            return enumerable.ToDictionary(keySelector, StringComparer.OrdinalIgnoreCase);
        }

        public static Dictionary<string, TValue> ToDictionaryCaseInsensitve<T, TValue>(
            this IEnumerable<T> enumerable, Func<T, string> keySelector, Func<T, TValue> valueSelector)
        {
            return enumerable.ToDictionary(keySelector, valueSelector, StringComparer.OrdinalIgnoreCase);
        }

        #endregion ToDictionaryCaseInsensitve Extension

        #region ToDictionarySafe Extension

        // Like ToDictionary, but doesn't throw if there are duplicate keys. The earlier key takes priority over the later ones.
        public static Dictionary<TKey, T> ToDictionarySafe<T, TKey>(
            this IEnumerable<T> enumerable, Func<T, TKey> keySelector)
        {
            var result = new Dictionary<TKey, T>();
            // Reverse buffers the whole source, so earlier items overwrite later ones. Example:
            // (a,1),(a,2) is walked as (a,2),(a,1), leaving a→1.
            foreach (var item in enumerable.Reverse())
            {
                result[keySelector(item)] = item;
            }

            return result;
        }

        // Like ToDictionary, but doesn't throw if there are duplicate keys. The earlier key takes priority over the later ones.
        public static Dictionary<TKey, TValue> ToDictionarySafe<T, TKey, TValue>(
            this IEnumerable<T> enumerable, Func<T, TKey> keySelector, Func<T, TValue> valueSelector)
        {
            var result = new Dictionary<TKey, TValue>();
            foreach (var item in enumerable.Reverse())
            {
                result[keySelector(item)] = valueSelector(item);
            }

            return result;
        }

        #endregion ToDictionarySafe Extension

        #region WhereNotNull Extension

        public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> enumerable)
        {
            // Lazy; for non-nullable value types nothing is ever removed.
            return enumerable.Where(e => e != null);
        }

        #endregion WhereNotNull Extension

        #region WithoutLast Extension

        /// <summary>
        /// Returns the enumerable without the last item of the given enumerable.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="enumerable"></param>
        /// <returns></returns>
        public static IEnumerable<T> WithoutLast<T>(this IEnumerable<T> enumerable)
        {
            // The using block disposes the enumerator even if the caller stops enumerating early.
            using (var enumerator = enumerable.GetEnumerator())
            {
                if (!enumerator.MoveNext())
                {
                    yield break;
                }

                // One item is held back and yielded only once another item is known to follow.
                // [1,2,3] gives 1,2, and a single item gives nothing.
                var current = enumerator.Current;

                while (enumerator.MoveNext())
                {
                    yield return current;
                    current = enumerator.Current;
                }
            }
        }

        #endregion WithoutLast Extension

        public static IEnumerable<T> Yield<T>(this T item)
        {
            // Wraps one item as a one-element sequence; Flatten depends on this.
            yield return item;
        }

        public static IEnumerable<IEnumerable<T>> Batch<T>(
            this IEnumerable<T> items,
            int batchSize)
        {
            // Integer division of the index groups the items: with batchSize 3, seven items give
            // batches of 3, 3 and 1. A batchSize of 0 throws DivideByZeroException once the result
            // is enumerated.
            return items.Select((item, itemIndex) => new { item, itemIndex })
                .GroupBy(x => x.itemIndex / batchSize)
                .Select(g => g.Select(x => x.item));
        }

        public static void Apply<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            // Runs at once, not lazily, and calls action once per item in order.
            foreach (T value in enumerable)
            {
                action(value);
            }
        }
    }

    #endregion Enumerable Helpers
}
