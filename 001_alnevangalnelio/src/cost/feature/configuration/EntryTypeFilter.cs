/*
 * Wraps a single string value in a property set named "Filter", together with a collection type
 * that holds such filters for GuardConfiguration.
 */
#region Using Directives

using System;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

#endregion

namespace alnevan.galnelio.cost.feature.configuration
{
    [Bindable(true)]
    public class EntryTypeFilter : Propertied
    {
        public static class Names
        {
            public const string Filter = "Filter";
        }

        public EntryTypeFilter() : base(Names.Filter)
        {

        }

        public EntryTypeFilter(PropertyCollection properties)
                    : base(properties)
        {
        }

        [Bindable(true)]
        public string Value()
        {
            return Properties.String("Value");
        }

        public EntryTypeFilter Value(string value)
        {
            Properties.String("Value", value);
            return this;
        }

        /// <summary>
        /// This is the factory the name-based collection constructor passes to its base to build
        /// filters from stored properties.
        /// </summary>
        public static EntryTypeFilter Create(PropertyCollection properties)
        {
            return new EntryTypeFilter(properties);
        }
    }

    public class EntryTypeFilterCollection : PropertiedCollection<EntryTypeFilter>
    {

        public EntryTypeFilterCollection(string collectionName)
                : base(collectionName, EntryTypeFilter.Create)
        {
        }

        /// <summary>
        /// Wraps an existing property collection. Only the name-based constructor supplies
        /// EntryTypeFilter.Create to the base.
        /// </summary>
        public EntryTypeFilterCollection(PropertyCollection properties):base(properties)
        {
            
        }
    }
}
