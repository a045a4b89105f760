/*
 * A MathDataLink stored under the "Subtract" element name; it adds no members of its own beyond
 * that name and its constructors.
 */
using System.ComponentModel;

using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.datalink
{
    [Bindable(true)]
    public class SubtractDataLink
        : MathDataLink
    {
        protected static class Names
        {
            public const string Subtract = nameof(Subtract);
        }

        public SubtractDataLink()
            : base(Names.Subtract) { }

        public SubtractDataLink(PropertyCollection properties)
            : base(properties) { }
    }
}
