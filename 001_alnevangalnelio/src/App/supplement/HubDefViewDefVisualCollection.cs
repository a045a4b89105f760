/*
 * Ordered collection of visual changes; each stored child becomes an item through
 * HubDefViewDefVisual.Create, which picks the subclass from the child's name.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class HubDefViewDefVisualCollection : PropertiedCollection<HubDefViewDefVisual>
    {
        public HubDefViewDefVisualCollection(String collectionName) : base(collectionName, HubDefViewDefVisual.Create) { }
        public HubDefViewDefVisualCollection(PropertyCollection properties) : base(properties, HubDefViewDefVisual.Create) { }
    }
}
