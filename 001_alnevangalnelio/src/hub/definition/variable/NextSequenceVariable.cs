/*
 * Defines a "NextSequence" variable with three settings kept in the property collection: an
 * Entities expression, a SortType and a Padding width. Getters supply a default when a key is
 * absent, and setters return the instance so calls can be chained.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    public class NextSequenceVariable : Variable<NextSequenceVariable>
    {
        public static class Names
        {
            public const string NextSequence = "NextSequence";
            public const string SortType = "SortType";
            public const string Entities = "Entities";
            public const string Padding = "Padding";
        }

        public NextSequenceVariable() : base(Names.NextSequence)
        {
        }

        public NextSequenceVariable(PropertyCollection properties) : base(properties)
        {
        }

        [System.ComponentModel.Bindable(true)]
        [ExpressionEditor]
        public string Entities() => Properties.String("Entities");

        public NextSequenceVariable Entities(string entities)
        {
            Properties.String(Names.Entities, entities);
            return this;
        }

        public SortValueType SortType()
        {
            // Falls back to SortValueType.String when "SortType" was never written.
            return Properties.EnumOrDefault<SortValueType>(Names.SortType, SortValueType.String);
        }

        public NextSequenceVariable SortType(SortValueType sortType)
        {
            Properties.Enum(Names.SortType, sortType);
            return this;
        }

        public int Padding()
        {
            // IntOrDefault is given 0 as the fallback, and GetValueOrDefault turns any remaining
            // null into 0, so callers always receive a plain int and an unset padding reads as 0.
            return Properties.IntOrDefault(Names.Padding, 0).GetValueOrDefault();
        }

        public NextSequenceVariable Padding(int padding)
        {
            Properties.Int(Names.Padding, padding);
            return this;
        }
    }
}
