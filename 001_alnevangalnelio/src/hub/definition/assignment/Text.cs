using System;
using System.ComponentModel;

using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.assignment {
    /// <summary>
    ///     An assignment value that represents simple character data.
    /// </summary>
    [Bindable(true)]
    public class Text : Assignment {
        /// <summary>
        /// Text with an optional backing Id, for values picked from a fixed list.
        /// </summary>
        internal static class Names {
            public const string Text = "Text";
            public const string Value = "Value";
            public const string Id = "Id";
        }

        /// <summary>
        ///     Constructs an instance of <see cref="Text"/>.
        /// </summary>
        public Text() : base(Names.Text) { }

        /// <summary>
        ///     Constructs an instance of <see cref="Text"/> from a <see cref="PropertyCollection"/>.
        /// </summary>
        /// <param name="properties">A <see cref="PropertyCollection"/> containing the value of this assignment.</param>
        public Text(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Get the backing value Id of this assignment.
        /// </summary>
        [Bindable(true)]
        public Guid? Id() {
            // Null when no backing id is stored.
            return Properties.GuidOrDefault("Id");
        }

        /// <summary>
        /// Set the backing value Id of this assignment.
        /// </summary>
        /// <param name="id">The unique id of text value eg. a static id is select input value.</param>
        /// <returns>This instance of <see cref="Text"/>, for property set chaining.</returns>
        public Text Id(Guid? id) {
            Properties.Guid("Id", id);
            return this;
        }

        /// <summary>
        ///     Returns the string value of this assignment.
        /// </summary>
        [Bindable(true)]
        public string Value() {
            return Properties.String("Value");
        }

        /// <summary>
        ///     Sets the string value of this assignment.
        /// </summary>
        /// <param name="value">The new string value.</param>
        /// <returns>This instance of <see cref="Text"/>, for property set chaining.</returns>
        public Text Value(string value) {
            Properties.String("Value", value);

            return this;
        }

        /// <summary>
        /// The type does not depend on whether Id is set.
        /// </summary>
        public override EntityAttributeDataType DataType() {
            return EntityAttributeDataType.Text;
        }
    }
}
