using System;
using System.ComponentModel;

using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.assignment {
    /// <summary>
    ///     An assignment value that represents simple character data.
    /// </summary>
    public partial class Text {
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
    }
}
