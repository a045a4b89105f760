/*
 * Binds a named query parameter to a path, with a scope for resolving that path and an optional
 * entity filter string. All values live in the property collection, read by getters and written by
 * chaining setters. Bindable and the path editor attribute mark what is exposed for binding and
 * editing.
 */
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.query
{
    [Bindable(true)]
    public class QueryParameterPath : Propertied
    {
        private static class Names
        {
            public const string QueryParameterPath = "QueryParameterPath";
            public const string Name = "Name";
            public const string Path = "Path";
            public const string PathScope = "PathScope";
            public const string EntityFilter = "EntityFilter";
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public QueryParameterPath Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        [Bindable(true)]
        public string EntityFilter()
        {
            return Properties.String(Names.EntityFilter);
        }

        public QueryParameterPath EntityFilter(string entityFilter)
        {
            Properties.String(Names.EntityFilter, entityFilter);
            return this;
        }

        [Bindable(true)]
        public PathScope PathScope()
        {
            // The default is found by parsing the name "Default" into PathScope on each call, so
            // PathScope must have a member with that name or Enum.Parse throws ArgumentException.
            return Properties.EnumOrDefault(Names.PathScope, (PathScope)System.Enum.Parse(typeof(PathScope), "Default"));
        }

        public QueryParameterPath PathScope(PathScope pathScope)
        {
            Properties.Enum(Names.PathScope, pathScope);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public QueryParameterPath Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        /// <summary>
        /// Roots a new collection as QueryParameterPath; the other constructor wraps existing
        /// properties.
        /// </summary>
        public QueryParameterPath() : base(Names.QueryParameterPath)
        {
        }

        public QueryParameterPath(PropertyCollection properties) : base(properties)
        {
        }
    }
}
