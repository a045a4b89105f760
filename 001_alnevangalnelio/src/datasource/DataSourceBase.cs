/*
 * Abstract root of the data source kinds, keeping Label and Name in its property collection and
 * writing each subclass's kind string under "type" in onPropertiesSet. Create picks the subclass
 * from a stored collection's PropertyName. The class attribute ties the type to DataSourceFactory,
 * which forwards to Create.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.datasource
{
    [PropertiedFactory(typeof(DataSourceFactory))]
    public abstract class DataSourceBase : Propertied
    {
        public DataSourceBase(string name)
            : base(name)
        {
        }

        public DataSourceBase(PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true)]
        [LabelEditor]
        public string? Label()
        {
            return Properties.String("Label");
        }

        [Bindable(true)]
        public string? Name()
        {
            return Properties.String("Name");
        }

        /// <summary>
        /// Maps a stored PropertyName to its subclass, e.g. "QueryDataSource" builds a
        /// QueryDataSource; any other name yields null.
        /// </summary>
        public static DataSourceBase Create(PropertyCollection properties) => properties.PropertyName switch
        {
            "LegacyDataSource" => new LegacyDataSource(properties),
            "QueryDataSource" => new QueryDataSource(properties),
            "DataStoreDataSource" => new DataStoreDataSource(properties),
            "DataSourceReference" => new DataSourceReference(properties),
            _ => null,
        };

        public abstract string type { get; }

        /// <summary>
        /// The base hook runs first, then the subclass's kind (e.g. "DataStore" or "Query") is
        /// written under "type".
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            Properties.String("type", type);
        }
    }
}
