/*
 * Ordered collection of view definition changes, built from a new collection name or from stored
 * properties, with HubDefViewDef.Create making each item.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class HubDefViewDefCollection : PropertiedCollection<HubDefViewDef>
    {
        public HubDefViewDefCollection(String collectionName) : base(collectionName, HubDefViewDef.Create) { }
        public HubDefViewDefCollection(PropertyCollection properties) : base(properties, HubDefViewDef.Create) { }
    }
}
