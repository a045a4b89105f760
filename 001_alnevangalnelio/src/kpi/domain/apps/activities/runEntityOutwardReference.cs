/*
 * Points from an entity to a document entity by id and definition name, with a reference type and
 * a file; each member is left out of the JSON at its default, for example an id of 0.
 */
using Newtonsoft.Json;

namespace alnevan.galnelio.kpi.domain.apps.activities
{   public class runEntityOutwardReference
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public long documentEntityId { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string documentEntityDef { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public runEntityOutwardReferenceType referenceType { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public runActivityFile file { get; set; }
    }
}
