/*
 * Represents a name/value pair kept in the inherited property collection under the Name and Value
 * keys, with setters that return this for chaining. Only Value carries the ExpressionEditor
 * attribute.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.rest
{
    [Bindable(true)]
    public class Header :alnevan.galnelio.property.Propertied
    {
        public Header():base(Names.Header)
        {

        }

        /// <summary>
        /// Wraps the given collection as is, without seeding it with the Header type name.
        /// </summary>
        public Header(alnevan.galnelio.property.PropertyCollection properties):base(properties)
        {

        }

        private static class Names
        {
            public const String Header = "Header";
            public const String Name = "Name";
            public const String Value = "Value";
        }

        [Bindable(true)]
        public String Name()
        {
            return this.Properties.String(Names.Name);
        }

        [Bindable(true)]
        [ExpressionEditor]
        public String Value()
        {
            return this.Properties.String(Names.Value);
        }

        public Header Name(String name)
        {
            this.Properties.String(Header.Names.Name, name);
            return this;
        }

        public Header Value(String value)
        {
            this.Properties.String(Header.Names.Value, value);
            return this;
        }
    }
}
