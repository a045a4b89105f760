using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.utility
{
    public static class ListExtensions
    {
        /// <summary>
        /// Performs a replace of the calling IList with the IList passed in, keeping the original ordering so that
        /// NotifyCollectionChanged and CollectionChanged event handlers fire in UI bindings in the proper order. We
        /// cannot simply clear the calling collection and re-insert all the data from the other collection since the
        /// UI can incorrect handle the synchronization and treat removes and adds as move operations
        /// </summary>
        /// <param name="source"></param>
        /// <param name="items"></param>
        /// <typeparam name="T"></typeparam>
        public static void ReplaceWith<T>(this IList<T> source, IList<T> items)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (source.Count <= i)
                {
                    source.Add(items[i]);
                    continue;
                }
                // Compares by reference, so an equal but distinct item is still replaced; on a
                // match nothing is raised for that index.
                if (!ReferenceEquals(source[i], items[i]))
                {
                    source.RemoveAt(i);
                    source.Insert(i, items[i]);
                }
            }

            // Trims surplus items from the end one at a time.
            while (source.Count > items.Count)
            {
                source.RemoveAt(items.Count);
            }
        }
    }
}
