using System.ComponentModel;

using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.assignment {
    /// <summary>
    ///     An assignment value that represents a mapped string using replacements.
    /// </summary>
    [Bindable(true)]
    public class SmartString : Assignment {
        /// <summary>
        /// Value holds a format expression with replacement tokens.
        /// </summary>
        internal static class Names {
            public const string SmartString = "SmartString";
            public const string Value = "Value";
        }

        /// <summary>
        ///     Constructs an instance of <see cref="SmartString"/>.
        /// </summary>
        public SmartString() : base(Names.SmartString) { }

        /// <summary>
        ///     Constructs an instance of <see cref="SmartString"/> from a <see cref="PropertyCollection"/>.
        /// </summary>
        /// <param name="properties">A <see cref="PropertyCollection"/> containing the value of this assignment.</param>
        public SmartString(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Returns the value of the smartstring.
        /// </summary>
        [Bindable(true)]
        public string Value() {
            return Properties.String("Value");
        }

        /// <summary>
        /// Sets the format expression of the smart string value.
        /// </summary>
        /// <param name="value">The format expressions eg. /SP/Path/To/Property /PH</param>
        /// <returns>This instance of <see cref="SmartString"/>, for property set chaining.</returns>
        public SmartString Value(string value) {
            Properties.String("Value", value);
            return this;
        }

        /// <summary>
        /// Reports Text, the same type as a plain Text assignment.
        /// </summary>
        public override EntityAttributeDataType DataType() {
            return EntityAttributeDataType.Text;
        }
    }
}
