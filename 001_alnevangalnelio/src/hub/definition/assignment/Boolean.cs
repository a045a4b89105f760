using System;
using System.ComponentModel;

using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.assignment {
    /// <summary>
    ///     An assignment value that represents a simple boolean value.
    /// </summary>
    [Bindable(true)]
    public class Boolean : VariableAssignment {
        /// <summary>
        /// The "Boolean" name is the key AssignmentCollection matches on.
        /// </summary>
        internal static class Names {
            public const string Boolean = "Boolean";
            public const string Value = "Value";
        }

        /// <summary>
        ///     Returns the boolean value of this assignment.
        /// </summary>
        [Bindable(true)]
        public bool? Value() {
            // Null means no value is stored, which is kept distinct from false.
            return Properties.BoolOrDefault("Value");
        }

        /// <summary>
        ///     Sets the boolean value of this assignment.
        /// </summary>
        /// <param name="value">The new boolean value.</param>
        /// <returns>This instance of <see cref="Boolean"/>, for property set chaining.</returns>
        public Boolean Value(bool? value) {
            Properties.Bool("Value", value);

            return this;
        }

        public override EntityAttributeDataType DataType() {
            return EntityAttributeDataType.Boolean;
        }

        /// <summary>
        ///     Constructs an instance of <see cref="Boolean"/>.
        /// </summary>
        public Boolean() : base(Names.Boolean) { }

        /// <summary>
        ///     Constructs an instance of <see cref="Boolean"/> from a <see cref="PropertyCollection"/>.
        /// </summary>
        /// <param name="properties">A <see cref="PropertyCollection"/> containing the value of this assignment.</param>
        public Boolean(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Copies the property collection, so the clone can be edited independently through its own
        /// properties.
        /// </summary>
        public override object Clone() {
            return new Boolean(Properties.Clone());
        }
    }
}
