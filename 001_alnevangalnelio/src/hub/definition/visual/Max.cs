/*
 * An Aggregate that reports Max as its AggregateType and uses "Max" both as its root key and as
 * its Type, replacing the inherited "Aggregate" value for this field.
 */
using alnevan.galnelio.entity.aggregate;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    [System.ComponentModel.Bindable(true)]
    public class Max : Aggregate<Max>
    {
        public override string Type => Names.Max;
        public override AggregateType AggregateType => AggregateType.Max;

        public Max() : base(Names.Max)
        {
        }

        public Max(PropertyCollection properties) : base(properties)
        {
        }

        private static class Names
        {
            public const string Max = "Max";
        }
    }
}
