namespace alnevan.galnelio.collection
{
    public static class OrderedExtensions
    {
        /// <summary>
        /// The collection itself, or the shared empty one when it was never created.
        /// </summary>
        public static IOrdered<T> NullSafe<T>(this IOrdered<T> ordered)
        {
            return ordered ?? OrderedHelper<T>.Empty;
        }
    }
}
