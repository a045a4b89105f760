using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.utility
{
    public static class ListHelper
    {
        public static IEnumerable<T> ToEnumerable<T>(params T[] items)
        {
            return items;
        }

        /// <summary>
        /// Action to execute on a specified list in batch sizes.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="items">Sequence to break into specified number of batches.</param>
        /// <param name="batchSize">The number of items per batch.</param>
        /// <param name="batcher">Action to execute on each batch iteration.</param>
        public static void Batch<T>(this IEnumerable<T> items, int batchSize, Action<List<T>> batcher)
        {
            // Need a lists for index based access
            var batchList = items.ToList();
            // Each pass copies the remaining list, so total work grows quadratically with the
            // number of batches. A batchSize of 0 or less yields an empty first batch and batcher
            // is never called.
            var batch = batchList.Take(batchSize).ToList();
            batchList = batchList.Skip(batchSize).ToList();
            while (batch.Count > 0)
            {
                batcher( batch );
                batch = batchList.Take(batchSize).ToList();
                batchList = batchList.Skip(batchSize).ToList();
            }
        }
    }
}
