/*
 * Base for data-link changes inside a view definition; Create builds an AddHubDefViewDefDataLink
 * only when the property collection is named "Add", and returns null for any other name.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public abstract class HubDefViewDefDataLink : Propertied
    {
        public HubDefViewDefDataLink(String name) : base(name) { }
        public HubDefViewDefDataLink(PropertyCollection properties) : base(properties) { }
        public static HubDefViewDefDataLink Create(PropertyCollection properties)
        {
            if (properties.PropertyName == "Add")
            {
                return new AddHubDefViewDefDataLink(properties);
            }
            return null;
        }
    }
}
