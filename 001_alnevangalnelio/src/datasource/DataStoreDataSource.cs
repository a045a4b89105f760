/*
 * Data source kind "DataStore" holding SQL text, a media flag and id column, and a list of typed
 * parameters. Scalar settings live in the property collection. The parameters are wrapped in a
 * DataStoreParameterCollection kept in _parameters, which Parameter or IBuild.Prepare build lazily
 * and onPropertiesSet rebuilds from a stored "Parameters" child. Instances come from stored
 * properties, from fluent setters, or from a FetchDataSource's attributes.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.datasource.fetch;
using alnevan.galnelio.datasource.parameter;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.utility;
using Newtonsoft.Json.Linq;
using System.ComponentModel;

namespace alnevan.galnelio.datasource
{
    [Bindable(true)]
    [SqlDesigner("Sql")]
    [HideProperty("Sql")]
    public class DataStoreDataSource : DataSourceBase, IBuild
    {
        public static class Names
        {
            public const string DataStoreDataSource = "DataStoreDataSource";
        }

        /// <summary>
        /// Null until a parameter is added, Prepare runs, or the stored properties contain
        /// "Parameters".
        /// </summary>
        private DataStoreParameterCollection? _parameters;

        public override string type => "DataStore";

        public DataStoreDataSource()
            : base(Names.DataStoreDataSource)
        {
        }

        public DataStoreDataSource(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Copies only the attributes that are present; a missing key leaves that property unset.
        /// </summary>
        public DataStoreDataSource(FetchDataSource fetchDataSource)
            : base(Names.DataStoreDataSource)
        {
            if (fetchDataSource.attributes.TryGetValue("Name", out var valueToken))
            {
                Name(valueToken.Value<string>());
            }
            if (fetchDataSource.attributes.TryGetValue("IncludeMedia", out valueToken))
            {
                IncludeMedia(valueToken.Value<bool>());
            }
            // SQL is taken only when RawPropertyName is "Sql" and RawValue exists; e.g.
            // RawPropertyName "Other" leaves Sql unset even when a RawValue is present.
            if (fetchDataSource.attributes.TryGetValue("RawPropertyName", out valueToken) &&
                valueToken.Value<string>() == "Sql" &&
                fetchDataSource.attributes.TryGetValue("RawValue", out valueToken))
            {
                Sql(valueToken.Value<string>());
            }
        }

        public DataStoreDataSource Label(string? label)
        {
            Properties.String("Label", label);
            return this;
        }

        public DataStoreDataSource Name(string? name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        public string? Sql() => Properties.RawValue();

        public DataStoreDataSource Sql(string? sql)
        {
            Properties.SetRaw("Sql", sql);
            return this;
        }

        [Bindable(true)]
        public IOrdered<DataStoreParameter> Parameters()
        {
            // The shared empty placeholder is returned when no collection exists, so callers can
            // iterate without a null check.
            var parameters = _parameters;
            return parameters ?? OrderedHelper<DataStoreParameter>.Empty;
        }

        public DataStoreDataSource Parameter(DataStoreParameter parameter)
        {
            // Ensures the collection exists before the add, which is what makes the ! below hold.
            createParameters();

            _parameters!.Add(parameter);
            return this;
        }

        /// <summary>
        /// An unset flag reads as false.
        /// </summary>
        [Bindable(true)]
        public bool IncludeMedia() => Properties.BoolOrDefault("IncludeMedia", false)!.Value;

        public DataStoreDataSource IncludeMedia(bool includeMedia)
        {
            Properties.Bool("IncludeMedia", includeMedia);
            return this;
        }

        /// <summary>
        /// Falls back to "Id" when the stored value is null or NullIfEmpty yields null; e.g. unset
        /// gives "Id", while "MediaKey" gives "MediaKey".
        /// </summary>
        [Bindable(true)]
        public string? MediaIdColumn() => Properties.String("MediaIdColumn").NullIfEmpty() ?? "Id";

        public DataStoreDataSource MediaIdColumn(string mediaIdColumn)
        {
            Properties.String("MediaIdColumn", mediaIdColumn);
            return this;
        }

        private void createParameters()
        {
            if (_parameters == null)
            {
                // Wraps the collection returned by Properties.New("Parameters"); onPropertiesSet
                // looks under the same name.
                _parameters = new DataStoreParameterCollection(Properties.New("Parameters"));
            }
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Rebinds _parameters to the stored parameters after the base has written type; when
            // none are stored, the field keeps its previous value.
            PropertyCollection? parametersCollection = Properties.Properties("Parameters");
            if (parametersCollection != null)
            {
                _parameters = new DataStoreParameterCollection(parametersCollection);
            }
        }

        /// <summary>
        /// Prepare creates an empty parameter collection when none exists yet.
        /// </summary>
        void IBuild.Prepare() => createParameters();
    }
}
