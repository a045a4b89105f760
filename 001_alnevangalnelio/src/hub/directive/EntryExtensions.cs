/*
 * Flattens entry trees into lists in depth-first pre-order: each entry comes before its children,
 * and children are visited in their stored order.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.hub.directive
{
    public static class EntryExtensions
    {
        public static IEnumerable<Entry> AllEntries(this Entry entry)
        {
            var entries = new List<Entry>();
            entries.Add(entry);
            fillEntries(entries, entry.Entries());
            return entries;
        }
        /// <summary>
        /// Applies the same walk to each root in turn, so for roots A (with child A1) and B the
        /// result is A, A1, B.
        /// </summary>
        public static IEnumerable<Entry> AllEntries(this IEnumerable<Entry> entries)
        {
            var allEntries = new List<Entry>();
            foreach (var entry in entries)
            {
                allEntries.Add(entry);
                fillEntries(allEntries, entry.Entries());
            }
            return allEntries;
        }
        private static void fillEntries(List<Entry> entries, IEnumerable<Entry> fromEntries)
        {
            foreach (var entry in fromEntries)
            {
                entries.Add(entry);
                fillEntries(entries, entry.Entries());
            }
        }
    }
}
