using System.ComponentModel;

using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.assignment {
    /// <summary>
    ///     An assignment value that represents a simple integer value.
    /// </summary>
    [Bindable(true)]
    public class Integer : VariableAssignment {
        /// <summary>
        /// Backed by a long, so values up to long.MaxValue fit.
        /// </summary>
        internal static class Names {
            public const string Integer = "Integer";
            public const string Value = "Value";
        }

        /// <summary>
        ///     Returns the integer value of this assignment.
        /// </summary>
        [Bindable(true)]
        public long? Value() {
            // Null when unset.
            return Properties.LongOrDefault("Value");
        }

        /// <summary>
        ///     Sets the integer value of this assignment.
        /// </summary>
        /// <param name="value">The new integer value.</param>
        /// <returns>This instance of <see cref="Integer"/>, for property set chaining.</returns>
        public Integer Value(long? value) {
            Properties.Long("Value", value);

            return this;
        }

        public override EntityAttributeDataType DataType() {
            return EntityAttributeDataType.Integer;
        }

        /// <summary>
        ///     Constructs an instance of <see cref="Integer"/>.
        /// </summary>
        public Integer() : base(Names.Integer) { }

        /// <summary>
        ///     Constructs an instance of <see cref="Integer"/> from a <see cref="PropertyCollection"/>.
        /// </summary>
        /// <param name="properties">A <see cref="PropertyCollection"/> containing the value of this assignment.</param>
        public Integer(PropertyCollection properties) : base(properties) { }

        public override object Clone() {
            return new Integer(Properties.Clone());
        }
    }
}
