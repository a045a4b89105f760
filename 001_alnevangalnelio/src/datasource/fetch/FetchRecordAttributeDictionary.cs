/*
 * Holds a fetch record's attributes as string keys mapped to JSON tokens. The dictionary attribute
 * stops Newtonsoft from writing type names for the values.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace alnevan.galnelio.datasource.fetch
{
    [JsonDictionary(ItemTypeNameHandling = TypeNameHandling.None)]
    public class FetchRecordAttributeDictionary : Dictionary<string, JToken>
    {
        public FetchRecordAttributeDictionary()
        {
        }

        /// <summary>
        /// Copies the entries of the given dictionary into this one.
        /// </summary>
        public FetchRecordAttributeDictionary(Dictionary<string, JToken> values) : base(values)
        {
        }
    }
}
