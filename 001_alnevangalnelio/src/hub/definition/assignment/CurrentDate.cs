/*
 * An assignment whose value is today's date, optionally shifted by an offset given as a count, a
 * unit and a path to a date to offset from. Every setting is read from and written to the property
 * collection, and each setter returns this for chaining. Its data type is Date, and new instances
 * take the name "CurrentDate", which AssignmentCollection matches to recreate this class.
 */
using System.ComponentModel;

using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.assignment {
    [Bindable(true)]
    public class CurrentDate : VariableAssignment {
        /// <summary>
        /// The accessors use literal keys equal to these constants, so changing a constant does not
        /// change the key that is stored.
        /// </summary>
        internal static class Names {
            public const string CurrentDate = "CurrentDate";
            public const string Offset = "Offset";
            public const string OffsetFrom = "OffsetFrom";
            public const string OffsetType = "OffsetType";
        }

        [Bindable(true)]
        public int? Offset() {
            return Properties.IntOrDefault("Offset");
        }

        public CurrentDate Offset(int? offset) {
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
        /// <returns>This instance of <see cref="CurrentDate"/>, for property set chaining.</returns>
        public CurrentDate OffsetFrom(string offsetFrom) {
            Properties.String("OffsetFrom", offsetFrom);

            return this;
        }

        [Bindable(true)]
        public DateOffsetType OffsetType() {
            // A missing unit reads as Day, whereas a missing Offset reads as null.
            return Properties.EnumOrDefault("OffsetType", DateOffsetType.Day);
        }

        public CurrentDate OffsetType(DateOffsetType type) {
            Properties.Enum("OffsetType", type);

            return this;
        }

        public override EntityAttributeDataType DataType() {
            return EntityAttributeDataType.Date;
        }

        public CurrentDate() : base(Names.CurrentDate) { }

        public CurrentDate(PropertyCollection properties) : base(properties) { }

        public override object Clone() {
            return new CurrentDate(Properties.Clone());
        }
    }
}
