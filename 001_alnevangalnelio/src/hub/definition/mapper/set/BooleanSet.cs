/*
 * Set kind named Boolean whose nullable value is stored as a bool; Set.Create builds it for nodes
 * named Boolean.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapper.set
{
    [Bindable(true)]
    public class BooleanSet : Set
    {

        /// <summary>
        /// Reads the value with null as its fallback rather than false.
        /// </summary>
        [Bindable(true)]
        public bool? Value() => Properties.BoolOrDefault(Names.Value, null);

        public BooleanSet Value(bool? value)
        {
            Properties.Bool(Names.Value, value);
            return this;
        }

        /// <summary>
        /// Hides the base On to return BooleanSet for chaining; the cast cannot fail because the
        /// base method returns this.
        /// </summary>
        public new BooleanSet On(EntityOn on)
        {
            return (BooleanSet)base.On(on);
        }

        public BooleanSet() : base(Names.Boolean)
        {
        }

        public BooleanSet(PropertyCollection properties) : base(properties)
        {
        }

        public static class Names
        {
            public const string Boolean = "Boolean";
            public const string Value = "Value";
        }
    }
}
