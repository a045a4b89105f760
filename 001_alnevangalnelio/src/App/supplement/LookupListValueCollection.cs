/*
 * Ordered collection of lookup list entries; LookupListValue.Create builds each one as an Add,
 * Update or Remove entry.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class LookupListValueCollection : PropertiedCollection<LookupListValue>
    {
        public LookupListValueCollection(String collectionName) : base(collectionName, LookupListValue.Create) { }
        public LookupListValueCollection(PropertyCollection properties) : base(properties, LookupListValue.Create) { }
    }
}
