/*
 * Defines the abstract report filter over a property collection, and the factory that turns stored
 * property collections back into concrete filters. Filter has read accessors and a data-source
 * list. That list is rebuilt from a stored DataSources collection when properties are set, or
 * created when the first source is added. Filter<T> adds fluent setters that return the deriving
 * type, so calls such as new DateFilter().Name(..).Label(..) chain without casts.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.report.filter
{
    public abstract class Filter : Propertied
    {
        /// <summary>
        /// Null until a stored DataSources collection is wrapped or a first source is added; until
        /// then DataSources() returns the shared empty ordered list.
        /// </summary>
        protected FilterDataSourceCollection _dataSources;

        public abstract EntityAttributeDataType DataType();

        public Filter(string name) : base(name)
        {
        }

        public string Label()
        {
            return Properties.String("Label");
        }

        public string Name()
        {
            return Properties.String("Name");
        }

        public IOrdered<FilterDataSource> DataSources()
        {
            return _dataSources ?? OrderedHelper<FilterDataSource>.Empty;
        }

        public Filter(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Picks the concrete type from PropertyName, for example Lookup gives a LookupFilter; any
        /// name other than Text, Lookup or Date gives null.
        /// </summary>
        internal static Filter Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case TextFilter.Names.Text:
                    return new TextFilter(properties);
                case LookupFilter.Names.Lookup:
                    return new LookupFilter(properties);
                case DateFilter.Names.Date:
                    return new DateFilter(properties);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Runs the base step first, then wraps a stored DataSources collection if one exists;
        /// otherwise _dataSources keeps its current value.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var dataSourcesPropertyCollection = Properties.Properties(Names.DataSources);
            if (dataSourcesPropertyCollection != null) { _dataSources = new FilterDataSourceCollection(dataSourcesPropertyCollection); }
        }

        internal static class Names
        {
            public const string DataSources = "DataSources";
        }
    }

    /// <summary>
    /// T is the deriving class in every shown subclass, such as DateFilter :
    /// Filter&lt;DateFilter&gt;, so this as T returns the same object for chaining.
    /// </summary>
    public abstract class Filter<T> : Filter where T : Filter
    {
        public Filter(string name)
            : base(name)
        {
        }

        public Filter(PropertyCollection properties)
            : base(properties)
        {
        }

        public T Label(string label)
        {
            Properties.String("Label", label);
            return this as T;
        }

        public T Name(string name)
        {
            Properties.String("Name", name);
            return this as T;
        }

        public T DataSource(FilterDataSource dataSource)
        {
            // The collection is made only on the first add, under the same DataSources name that
            // onPropertiesSet reads back.
            if (_dataSources == null) { _dataSources = new FilterDataSourceCollection(Properties.New(Names.DataSources)); }
            _dataSources.Add(dataSource);
            return this as T;
        }
    }
}
