/*
 * Base types for named query parameters. The non-generic class exposes the name getter so that
 * mixed parameter kinds can share one collection. The generic subclass adds a name setter that
 * returns the concrete type T, so chained calls keep the derived type.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query
{
    public abstract class QueryParameter : Propertied
    {
        protected static class Names
        {
            public const string Name = "Name";
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String(QueryParameter.Names.Name);
        }

        /// <summary>
        /// The string argument is the root property name, not the parameter's Name value.
        /// </summary>
        public QueryParameter(string name) : base(name)
        {
        }

        public QueryParameter(PropertyCollection properties) : base(properties)
        {
        }
    }

    public abstract class QueryParameter<T> : QueryParameter where T : QueryParameter
    {
        public T Name(string name)
        {
            Properties.String(QueryParameter.Names.Name, name);
            return this as T;
        }

        public QueryParameter(string name) : base(name)
        {
        }

        public QueryParameter(PropertyCollection properties) : base(properties)
        {
        }
    }
}
