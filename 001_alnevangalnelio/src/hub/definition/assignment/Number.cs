using System.ComponentModel;

using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.assignment {
    /// <summary>
    ///     An assignment value that represents a simple numeric value.
    /// </summary>
    [Bindable(true)]
    public class Number : VariableAssignment {
        /// <summary>
        /// Backed by a decimal, unlike Integer, which uses long.
        /// </summary>
        internal static class Names {
            public const string Number = "Number";
            public const string Value = "Value";
        }

        /// <summary>
        ///     Returns the decimal value of this assignment.
        /// </summary>
        [Bindable(true)]
        public decimal? Value() {
            // Null when unset.
            return Properties.DecimalOrDefault("Value");
        }

        /// <summary>
        ///     Sets the numeric value of this assignment.
        /// </summary>
        /// <param name="value">The new decimal value.</param>
        /// <returns>This instance of <see cref="Number"/>, for property set chaining.</returns>
        public Number Value(decimal? value) {
            Properties.Decimal("Value", value);

            return this;
        }

        public override EntityAttributeDataType DataType() {
            return EntityAttributeDataType.Number;
        }

        /// <summary>
        ///     Constructs an instance of <see cref="Number"/>.
        /// </summary>
        public Number() : base(Names.Number) { }

        /// <summary>
        ///     Constructs an instance of <see cref="Number"/> from a <see cref="PropertyCollection"/>.
        /// </summary>
        /// <param name="properties">A <see cref="PropertyCollection"/> containing the value of this assignment.</param>
        public Number(PropertyCollection properties) : base(properties) { }

        public override object Clone() {
            return new Number(Properties.Clone());
        }
    }
}
