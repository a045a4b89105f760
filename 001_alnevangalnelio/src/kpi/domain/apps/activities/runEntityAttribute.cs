/*
 * A named attribute carrying a text value, child entities or a file. objectValue, Cardinality and
 * dataType stay in memory only; Cardinality decides whether resolved pending entities become one
 * object or an array.
 */
using alnevan.galnelio.entity;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace alnevan.galnelio.kpi.domain.apps.activities
{   public class runEntityAttribute
    {
        public string name { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string value { get; set; }

        [JsonIgnore]
        public object objectValue { get; set; }

        [JsonIgnore]
        public Cardinality Cardinality { get; set; }

        public List<runEntity> entities { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public runEntityAttributeFile file { get; set; }

        [JsonIgnore]
        public EntityAttributeDataType? dataType { get; set; }
    }
}
