/*
 * Set kind named Number whose nullable value is stored as a decimal; Set.Create builds it for
 * nodes named Number.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapper.set
{
    [Bindable(true)]
    public class NumberSet : Set
    {
        /// <summary>
        /// Reads the value with null as its fallback rather than zero.
        /// </summary>
        [Bindable(true)]
        public decimal? Value() => Properties.DecimalOrDefault(Names.Value, null);

        public NumberSet Value(decimal? value)
        {
            Properties.Decimal(Names.Value, value);
            return this;
        }

        /// <summary>
        /// Hides the base On to return NumberSet for chaining; the cast cannot fail because the
        /// base method returns this.
        /// </summary>
        public new NumberSet On(EntityOn on)
        {
            return (NumberSet)base.On(on);
        }

        public NumberSet() : base(Names.Number)
        {
        }

        public NumberSet(PropertyCollection properties) : base(properties)
        {
        }

        public static class Names
        {
            public const string Number = "Number";
            public const string Value = "Value";
        }
    }
}
