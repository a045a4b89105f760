/*
 * Fact subtype named "Table" with no members of its own; FactCollection recreates it from that
 * name, keeping Fact's metrics and dimensions.
 */
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;

namespace alnevan.galnelio.feature.analytics
{
    [Bindable(true)]
    public class FactTable : Fact
    {
        public FactTable() : base(Names.Table) { }
        public FactTable(string name) : base(name) { }
        public FactTable(PropertyCollection properties) : base(properties) { }

        public static class Names
        {
            public const string Table = "Table";
        }
    }
}
