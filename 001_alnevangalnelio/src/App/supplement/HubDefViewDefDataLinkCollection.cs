/*
 * Ordered collection of data-link changes; HubDefViewDefDataLink.Create turns each child into an
 * item and gives null for any child not named "Add".
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class HubDefViewDefDataLinkCollection : PropertiedCollection<HubDefViewDefDataLink>
    {
        public HubDefViewDefDataLinkCollection(String collectionName) : base(collectionName, HubDefViewDefDataLink.Create) { }
        public HubDefViewDefDataLinkCollection(PropertyCollection properties) : base(properties, HubDefViewDefDataLink.Create) { }
    }
}
