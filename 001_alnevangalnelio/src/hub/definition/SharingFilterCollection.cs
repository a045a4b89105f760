/*
 * Typed collection of SharingFilter items. Whether it is created new by name or over existing
 * properties, the base class gets createSharingFilter to wrap each child PropertyCollection as a
 * SharingFilter.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.definition
{
    public class SharingFilterCollection : PropertiedCollection<SharingFilter>
    {
        /// <summary>
        /// Creates an instance of SharingFilterCollection.
        /// </summary>
        /// <param name="name"></param>
        public SharingFilterCollection(string name)
            : base(name, createSharingFilter)
        { }

        public SharingFilterCollection(PropertyCollection properties)
            : base(properties, createSharingFilter)
        {
        }

        private static SharingFilter createSharingFilter(PropertyCollection properties)
        {
            return new SharingFilter(properties);
        }
    }
}
