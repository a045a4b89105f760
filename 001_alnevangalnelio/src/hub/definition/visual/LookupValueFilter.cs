/*
 * Defines a filter that holds one Value string in a property set named Filter, together with a
 * collection of such filters. The collection hands LookupValueFilter.Create to its base as the
 * factory, so each item it builds from stored properties becomes a LookupValueFilter wrapping
 * those properties.
 */
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class LookupValueFilter : Propertied
    {
        public LookupValueFilter() : base(Names.Filter)
        {
        }

        public LookupValueFilter(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public string Value()
        {
            return Properties.String("Value");
        }
        public LookupValueFilter Value(string value)
        {
            Properties.String("Value", value);
            return this;
        }

        /// <summary>
        /// Factory passed to the collection base so items can be rebuilt from their property sets.
        /// </summary>
        public static LookupValueFilter Create(PropertyCollection properties)
        {
            return new LookupValueFilter(properties);
        }
        
        public static class Names
        {
            public const string Filter = "Filter";
        }
    }

    public class LookupValueFilterCollection : PropertiedCollection<LookupValueFilter>
    {
        public LookupValueFilterCollection(PropertyCollection properties) : base(properties, LookupValueFilter.Create)
        {
        }

        /// <summary>
        /// Builds the collection from a name rather than from existing properties, with the same
        /// factory as the other constructor.
        /// </summary>
        public LookupValueFilterCollection(string name) : base(name, LookupValueFilter.Create)
        {
        }
    }
}
