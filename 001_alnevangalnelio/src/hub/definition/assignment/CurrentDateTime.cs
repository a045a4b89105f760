/*
 * An assignment whose value is the current date and time, with an optional offset described by a
 * count, a unit and a path to a date to offset from. The settings live only in the property
 * collection, and Clone passes Properties.Clone() to the property-collection constructor. Its data
 * type is DateTime, and new instances take the name "CurrentDateTime", the key
 * AssignmentCollection switches on to recreate this class.
 */
using System.ComponentModel;

using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.assignment {
    [Bindable(true)]
    public class CurrentDateTime : VariableAssignment {
        internal static class Names {
            public const string CurrentDateTime = "CurrentDateTime";
            public const string Offset = "Offset";
            public const string OffsetFrom = "OffsetFrom";
            public const string OffsetType = "OffsetType";
        }

        [Bindable(true)]
        public int? Offset() {
            // Returns null when no offset is stored; there is no zero default.
            return Properties.IntOrDefault("Offset");
        }

        public CurrentDateTime Offset(int? offset) {
            Properties.Int("Offset", offset);

            return this;
        }

        /// <summary>
        ///     Gets the property path of the date to offset from.
        /// </summary>
        [Bindable(true)]
        [PathEditor]
        public string OffsetFrom() {
            return Properties.String("OffsetFrom");
        }

        /// <summary>
        ///     Sets the property path of the date to offset from.
        /// </summary>
        /// <param name="offsetFrom">The new offset from path.</param> 
        /// <returns>This instance of <see cref="CurrentDateTime"/>, for property set chaining.</returns>
        public CurrentDateTime OffsetFrom(string offsetFrom) {
            Properties.String("OffsetFrom", offsetFrom);

            return this;
        }

        [Bindable(true)]
        public DateOffsetType OffsetType() {
            // Falls back to Day when no unit is stored.
            return Properties.EnumOrDefault("OffsetType", DateOffsetType.Day);
        }

        public CurrentDateTime OffsetType(DateOffsetType type) {
            Properties.Enum("OffsetType", type);

            return this;
        }

        public override EntityAttributeDataType DataType() {
            return EntityAttributeDataType.DateTime;
        }

        public CurrentDateTime() : base(Names.CurrentDateTime) { }

        public CurrentDateTime(PropertyCollection properties) : base(properties) { }

        public override object Clone() {
            return new CurrentDateTime(Properties.Clone());
        }
    }
}
