using System;

namespace alnevan.galnelio.hub.definition
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// The selected value of the object, or the default when the object is null.
        /// </summary>
        public static TResult UpdateObjectIfNull<T, TResult>(this T obj, Func<T, TResult> selector) where T : class
        {
            return obj == null ? default : selector(obj);
        }
    }
}
