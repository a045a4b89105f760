/*
 * A Field whose Type and root key are both "Address", adding a fluent setter that writes the
 * "Path" key.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

#nullable enable

namespace alnevan.galnelio.hub.definition.visual
{
    [System.ComponentModel.Bindable(true)]
    public class Address : Field<Address>
    {
        public override string Type => Names.Address;

        public Address() : base(Names.Address)
        {
        }

        public Address(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// The parameter is named name but fills Path; the Address return type keeps chained calls
        /// typed.
        /// </summary>
        public Address Path(string? name)
        {
            Properties.String(Names.Path, name);
            return this;
        }

        private static class Names
        {
            public const string Address = "Address";
            public const string Path = "Path";
        }
    }
}
