/*
 * Set kind named Integer whose nullable value is stored as a long; Set.Create builds it for nodes
 * named Integer.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapper.set
{
    [Bindable(true)]
    public class IntegerSet : Set
    {

        /// <summary>
        /// Reads the value with null as its fallback rather than zero.
        /// </summary>
        [Bindable(true)]
        public long? Value() => Properties.LongOrDefault(Names.Value, null);

        public IntegerSet Value(long? value)
        {
            Properties.Long(Names.Value, value);
            return this;
        }

        /// <summary>
        /// Hides the base On to return IntegerSet for chaining; the cast cannot fail because the
        /// base method returns this.
        /// </summary>
        public new IntegerSet On(EntityOn on)
        {
            return (IntegerSet)base.On(on);
        }

        public IntegerSet() : base(Names.Integer)
        {
        }

        public IntegerSet(PropertyCollection properties) : base(properties)
        {
        }

        public static class Names
        {
            public const string Integer = "Integer";
            public const string Value = "Value";
        }
    }
}
