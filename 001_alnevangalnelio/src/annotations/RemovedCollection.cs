/*
 * Builds its Removed items from stored property collections through the createRemoved factory
 * handed to PropertiedCollection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.annotations
{
    public class RemovedCollection : PropertiedCollection<Removed>
    {
        public RemovedCollection(PropertyCollection properties) : base(properties, createRemoved) { }

        private static Removed createRemoved(PropertyCollection properties)
        {
            return new Removed(properties);
        }
    }
}
