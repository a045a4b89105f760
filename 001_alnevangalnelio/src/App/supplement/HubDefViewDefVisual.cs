/*
 * Base for visual changes inside a view definition. Create maps the property collection's name to
 * a subclass: "Add", "Update" and "Remove" give the matching Add, Update or Remove visual. Any
 * other name gives null, including the same word in different letter case, such as "add".
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public abstract class HubDefViewDefVisual : Propertied
    {
        public HubDefViewDefVisual(String name) : base(name) { }
        public HubDefViewDefVisual(PropertyCollection properties) : base(properties) {}
        public static HubDefViewDefVisual Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Add":
                    return new AddHubDefViewDefVisual(properties);
                case "Update":
                    return new UpdateHubDefViewDefVisual(properties);
                case "Remove":
                    return new RemoveHubDefViewDefVisual(properties);
            }
            return null;
        }
    }
}
