/*
 * Holds one entry of a lookup list change: a display label and a stored value string, both kept in
 * the property collection and set through setters that return this for chaining. Create maps the
 * collection's name to a subclass. "Add", "Update" and "Remove" give the matching subclass, and
 * any other name, including a different letter case, gives null.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class LookupListValue : Propertied
    {
        public String Label()
        {
            return Properties.String("Label");
        }
        public LookupListValue Label(String label)
        {
            Properties.String("Label", label);
            return this;
        }
        /// <summary>
        /// Reads the "Value" key of this entry, which is distinct from the entry object itself.
        /// </summary>
        public String Value()
        {
            return Properties.String("Value");
        }
        public LookupListValue Value(String value)
        {
            Properties.String("Value", value);
            return this;
        }
        public LookupListValue(String name) : base(name) { }
        public LookupListValue(PropertyCollection properties) : base(properties) { }
        public static LookupListValue Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Add":
                    return new AddLookupListValue(properties);
                case "Update":
                    return new UpdateLookupListValue(properties);
                case "Remove":
                    return new RemoveLookupListValue(properties);
            }
            return null;
        }
    }
}
