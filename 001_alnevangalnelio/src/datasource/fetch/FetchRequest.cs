/*
 * Describes a data fetch: the page size and index, flags for which extra data to return, the
 * request key and name, the data source descriptor, an optional filter and parameter values.
 * Properties marked to ignore defaults are left out of the JSON when they hold 0, false or null.
 * CreateDatasource turns the descriptor's type string into a concrete data source.
 */
using alnevan.galnelio.reporting.filtering;
using alnevan.galnelio.reporting.parametervalues;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace alnevan.galnelio.datasource.fetch
{
    public class FetchRequest
    {
        /// <summary>
        /// Because defaults are ignored, a page size of 0 is not written at all.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int pageSize { get; set; }

        /// <summary>
        /// The first page, index 0, is serialized without a pageIndex property.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int pageIndex { get; set; }

        [JsonProperty(DefaultValueHandling =DefaultValueHandling.Ignore)]
        public bool includeEntityDef { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool includeHubPath { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool includeImplicits { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool ignoreSchema { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool includeSystem { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool convertUtcToLocalTime { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string key { get; set; } = null!;

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string DataSourceName { get; set; } = null!;

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool IncludeImageIds { get; set; }
        /// <summary>
        /// dataSource, filter and DataStoreParameterValues carry no attribute and follow the
        /// serializer's default settings.
        /// </summary>
        public FetchDataSource dataSource { get; set; } = null!;

        public Filter? filter { get; set; }
        public DataStoreParameterValueCollection DataStoreParameterValues { get; set; } = null!;

        public DataSourceBase CreateDatasource()
        {
            // The match is case-sensitive; "Legacy" and any unknown type give null, so callers get
            // no data source for them.
            switch (dataSource.type)
            {
                case "Query":
                    return new QueryDataSource(dataSource);
                case "DataStore":
                    return new DataStoreDataSource(dataSource);
                case "Legacy":
                    return null!;
                case "Static":
                    return new StaticDataSource(dataSource);
                default:
                    return null!;
            }
        }
    }
}
