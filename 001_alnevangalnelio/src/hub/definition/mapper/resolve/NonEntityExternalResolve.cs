/*
 * Resolve named NonEntityExternal that stores a path and a field-paths string in its property
 * collection, with chaining setters that return this type.
 */
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapper.resolve
{
    [Bindable(true)]
    public class NonEntityExternalResolve : Resolve
    {
        [Bindable(true)]
        [PathEditor]
        public string Path() => Properties.String(Names.Path);

        public NonEntityExternalResolve Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        /// <summary>
        /// FieldPaths is held as one string; nothing here splits or checks it.
        /// </summary>
        [Bindable(true)]
        public string FieldPaths() => Properties.String(Names.FieldPaths);

        public NonEntityExternalResolve FieldPaths(string fieldPaths)
        {
            Properties.String(Names.FieldPaths, fieldPaths);
            return this;
        }

        /// <summary>
        /// New instances are named NonEntityExternal; the second constructor keeps the name of the
        /// loaded collection.
        /// </summary>
        public NonEntityExternalResolve() : base(Names.NonEntityExternal)
        {
        }

        public NonEntityExternalResolve(PropertyCollection properties) : base(properties)
        {
        }

        public static class Names
        {
            public const string NonEntityExternal = "NonEntityExternal";
            public const string Path = "Path";
            public const string FieldPaths = "FieldPaths";
        }
    }
}
