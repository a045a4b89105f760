/*
 * Describes a data source as a type string, with every other JSON property gathered into
 * attributes.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace alnevan.galnelio.datasource.fetch
{
    public class FetchDataSource
    {
        public string type { get; set; } = null!;

        [JsonExtensionData]
        public Dictionary<string, JToken>? attributes { get; set; }
    }

}
