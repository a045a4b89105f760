using System.ComponentModel;

using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.assignment {
    /// <summary>
    ///     An assignment value that represents an empty or null value.
    /// </summary>
    [Bindable(true)]
    public class Empty : Assignment {
        /// <summary>
        /// Has no value properties. Its name alone marks the assignment as empty.
        /// </summary>
        internal static class Names {
            public const string Empty = "Empty";
        }

        /// <summary>
        ///     Constructs an instance of <see cref="Empty"/>.
        /// </summary>
        public Empty() : base(Names.Empty) { }

        /// <summary>
        ///     Constructs an instance of <see cref="Empty"/> from a <see cref="PropertyCollection"/>.
        /// </summary>
        /// <param name="properties">A <see cref="PropertyCollection"/> containing the value of this assignment.</param>
        public Empty(PropertyCollection properties) : base(properties) { }
    }
}
