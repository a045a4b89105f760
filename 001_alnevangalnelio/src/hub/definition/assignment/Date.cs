using System;
using System.ComponentModel;

using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.assignment {
    /// <summary>
    ///     An assignment value that represents a simple date value.
    /// </summary>
    [Bindable(true)]
    public class Date : VariableAssignment {
        /// <summary>
        /// Holds a date-only value. DateTime holds a date with time.
        /// </summary>
        internal static class Names {
            public const string Date = "Date";
            public const string Value = "Value";
        }

        /// <summary>
        ///     Returns the date value of this assignment.
        /// </summary>
        [Bindable(true)]
        public System.DateTime? Value() {
            // Read through DateOrDefault. DateTime assignments use DateTimeOrDefault.
            return Properties.DateOrDefault("Value");
        }

        /// <summary>
        ///     Sets the date value of this assignment.
        /// </summary>
        /// <param name="value">The new date value.</param>
        /// <returns>This instance of <see cref="Date"/>, for property set chaining.</returns>
        public Date Value(System.DateTime? value) {
            Properties.Date("Value", value);

            return this;
        }

        public override EntityAttributeDataType DataType() {
            return EntityAttributeDataType.Date;
        }

        /// <summary>
        ///     Constructs an instance of <see cref="Date"/>.
        /// </summary>
        public Date() : base(Names.Date) { }

        /// <summary>
        ///     Constructs an instance of <see cref="Date"/> from a <see cref="PropertyCollection"/>.
        /// </summary>
        /// <param name="properties">A <see cref="PropertyCollection"/> containing the value of this assignment.</param>
        public Date(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Copies the properties, so the clone does not share them with this instance.
        /// </summary>
        public override object Clone() {
            return new Date(Properties.Clone());
        }
    }
}
