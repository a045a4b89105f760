/*
 * Describes a link that stores a To path and an optional decimal Value as properties under the
 * element name Number, which the collection factory matches to rebuild it.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.datalink
{
    /// <summary>
    /// NumberDataLink - Set a Number value to an entity attribute.
    /// </summary>
    [Bindable(true)]
    public class NumberDataLink : DataLink
    {
        protected static class Names
        {
            public const string Text = "Number";
            public const string Value = "Value";
            public const string To = "To";
        }

        [Bindable(true)]
        [PathEditor]
        public string To() { return Properties.String(Names.To); }
        public NumberDataLink To(string to) { Properties.String(Names.To, to); return this; }
        [Bindable(true)]
        public decimal? Value() { return Properties.DecimalOrDefault(Names.Value); }
        /// <summary>
        /// Accepts null, which is passed to the property store unchanged.
        /// </summary>
        public NumberDataLink Value(decimal? value) { Properties.Decimal(Names.Value, value); return this; }

        public NumberDataLink()
            : base("Number")
        {
        }

        public NumberDataLink(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
