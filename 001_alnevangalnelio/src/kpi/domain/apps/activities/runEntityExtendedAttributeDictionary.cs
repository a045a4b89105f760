/*
 * Extended attributes as JSON tokens keyed by name, with type names turned off for the items.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace alnevan.galnelio.kpi.domain.apps.activities
{
    [JsonDictionary(ItemTypeNameHandling = TypeNameHandling.None)]
    public class runEntityExtendedAttributeDictionary: Dictionary<string, JToken>
    {
    }
}
