/*
 * One shared empty IOrdered<T> instance per element type, returned in place of null collections.
 */
namespace alnevan.galnelio.collection
{
    public static class OrderedHelper<T>
    {
        public static readonly IOrdered<T> Empty = new EmptyOrdered<T>();
    }
}
