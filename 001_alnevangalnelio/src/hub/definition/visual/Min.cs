/*
 * An Aggregate that reports Min as its AggregateType and uses "Min" both as its root key and as
 * its Type, replacing the inherited "Aggregate" value for this field.
 */
using alnevan.galnelio.entity.aggregate;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    [System.ComponentModel.Bindable(true)]
    public class Min : Aggregate<Min>
    {
        public override string Type => Names.Min;
        public override AggregateType AggregateType => AggregateType.Min;

        public Min() : base(Names.Min)
        {
        }

        public Min(PropertyCollection properties) : base(properties)
        {
        }

        private static class Names
        {
            public const string Min = "Min";
        }
    }
}
