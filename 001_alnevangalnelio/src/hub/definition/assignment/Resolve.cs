using System.ComponentModel;

using alnevan.galnelio.entity;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.package;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.assignment {
    /// <summary>
    ///     An assignment value that is resolved from a path.
    /// </summary>
    [Bindable(true)]
    public class Resolve : Assignment {
        /// <summary>
        /// Derives from Assignment, not VariableAssignment, and does not override DataType, so it
        /// reports Default.
        /// </summary>
        internal static class Names {
            public const string Resolve = "Resolve";
            public const string ResolveType = "ResolveType";
            public const string ResolvePath = "ResolvePath";
            public const string ToText = "ToText";
        }

        /// <summary>
        ///     Returns the path to resolve on.
        /// </summary>
        [Bindable(true)]
        [PathEditor]
        public string ResolvePath() {
            return Properties.String("ResolvePath");
        }

        /// <summary>
        ///     Sets the path to resolve on.
        /// </summary>
        /// <param name="path">Path to resolve on.</param>
        /// <returns>This instance of <see cref="Resolve"/>, for property set chaining.</returns>
        public Resolve ResolvePath(string path) {
            Properties.String("ResolvePath", path);

            return this;
        }

        /// <summary>
        ///     Returns the type of resolution this assignment should make.
        /// </summary>
        [Bindable(true)]
        public ResolveType ResolveType() {
            // Defaults to Partition when no type is stored. The qualified name avoids a clash with
            // this method's name.
            return Properties.EnumOrDefault("ResolveType", assignment.ResolveType.Partition);
        }

        /// <summary>
        ///     Sets the type of resolution this assignment should make.
        /// </summary>
        /// <param name="type">Type of resolution to make.</param>
        /// <returns>This instance of <see cref="Resolve"/>, for property set chaining.</returns>
        public Resolve ResolveType(ResolveType type) {
            Properties.Enum("ResolveType", type);

            return this;
        }

        protected MappingToText _toText;

        /// <summary>
        ///     Returns the culturized rules for this assignment.
        /// </summary>
        [Bindable(true)]
        public MappingToText ToText() {
            return _toText;
        }

        /// <summary>
        ///     Culturizes the current assignment.
        /// </summary>
        /// <param name="toText">Culturized rules.</param>
        /// <returns>This instance of <see cref="Resolve"/>, for property set chaining.</returns>
        public Resolve ToText(MappingToText toText) {
            _toText = toText;
            return this;
        }

        /// <summary>
        ///     Constructs an instance of <see cref="Resolve"/>.
        /// </summary>
        public Resolve() : base(Names.Resolve) { }

        /// <summary>
        ///     Constructs an instance of <see cref="Resolve"/> from a <see cref="PropertyCollection"/>.
        /// </summary>
        /// <param name="properties">A <see cref="PropertyCollection"/> containing the value of this assignment.</param>
        public Resolve(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// A stored "ToText" collection is rebuilt into the cache after load.
        /// </summary>
        protected override void onPropertiesSet() {
            base.onPropertiesSet();

            PropertyCollection toTextProps = Properties.Properties("ToText");

            if (toTextProps != null) {
                _toText = new MappingToText(toTextProps);
            }
        }
    }
}
