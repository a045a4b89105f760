using System;
using System.ComponentModel;

using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.assignment {
    /// <summary>
    ///     An assignment value that represents a DateTime value.
    /// </summary>
    [Bindable(true)]
    public class DateTime : VariableAssignment {
        /// <summary>
        /// Named DateTime, which hides System.DateTime in this namespace. That is why members here
        /// spell out System.DateTime.
        /// </summary>
        internal static class Names {
            public const string DateTime = "DateTime";
            public const string Value = "Value";
        }

        /// <summary>
        ///     Returns the DateTime value of this assignment.
        /// </summary>
        [Bindable(true)]
        public System.DateTime? Value() {
            // Null when unset.
            return Properties.DateTimeOrDefault("Value");
        }

        /// <summary>
        ///     Sets the DateTime value of this assignment.
        /// </summary>
        /// <param name="value">The new DateTime value.</param>
        /// <returns>This instance of <see cref="DateTime"/>, for property set chaining.</returns>
        public DateTime Value(System.DateTime? value) {
            Properties.DateTime("Value", value);

            return this;
        }

        public override EntityAttributeDataType DataType() {
            return EntityAttributeDataType.DateTime;
        }

        /// <summary>
        ///     Constructs an instance of <see cref="DateTime"/>.
        /// </summary>
        public DateTime() : base(Names.DateTime) { }

        /// <summary>
        ///     Constructs an instance of <see cref="DateTime"/> from a <see cref="PropertyCollection"/>.
        /// </summary>
        /// <param name="properties">A <see cref="PropertyCollection"/> containing the value of this assignment.</param>
        public DateTime(PropertyCollection properties) : base(properties) { }

        public override object Clone() {
            return new DateTime(Properties.Clone());
        }
    }
}
