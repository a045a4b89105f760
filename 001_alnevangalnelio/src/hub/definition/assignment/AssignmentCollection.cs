using System;

using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.assignment {
    /// <summary>
    /// A collection of <see cref="Assignment"/>s.
    /// </summary>
    /// <seealso cref="Assignment" />
    public class AssignmentCollection : PropertiedCollection<Assignment> {
        /// <summary>
        ///     Constructs a <see cref="AssignmentCollection"/> instance with a supplied name.
        /// </summary>
        /// <param name="name"> The name of this instance.</param>
        public AssignmentCollection(string name) : base(name, createAssignment) { }

        /// <summary>
        ///     Constructs a <see cref="AssignmentCollection"/> instance from property values.
        /// </summary>
        /// <param name="properties"> The initial enumeration of properties to construct this instance from.</param>
        public AssignmentCollection(PropertyCollection properties) : base(properties, createAssignment) { }

        /// <summary>
        /// Chooses the assignment type by stored name. "Time" and "Text" are matched by literal
        /// strings. Unknown names yield null.
        /// </summary>
        private static Assignment createAssignment(PropertyCollection properties) {
            switch (properties.PropertyName) {
                case Boolean.Names.Boolean: return new Boolean(properties);
                case CurrentDate.Names.CurrentDate: return new CurrentDate(properties);
                case CurrentDateTime.Names.CurrentDateTime: return new CurrentDateTime(properties);
                case Date.Names.Date: return new Date(properties);
                case "Time": return new Time(properties);
                case DateTime.Names.DateTime: return new DateTime(properties);
                case Empty.Names.Empty: return new Empty(properties);
                case Number.Names.Number: return new Number(properties);
                case Integer.Names.Integer: return new Integer(properties);
                case "Text": return new Text(properties);
                case Resolve.Names.Resolve: return new Resolve(properties);
                case SmartString.Names.SmartString: return new SmartString(properties);
                case CurrentProject.Names.CurrentProject: return new CurrentProject(properties);

                default: return null; // should cause an error if used.
            }
        }
    }
}
