/*
 * Ordered collection of lookup list changes; LookupList.Create builds each item as the Add or
 * Update subclass, chosen by the child's name.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class LookupListCollection : PropertiedCollection<LookupList>
    {
        public LookupListCollection(String collectionName) : base(collectionName, LookupList.Create) { }
        public LookupListCollection(PropertyCollection properties) : base(properties, LookupList.Create) { }
    }
}
