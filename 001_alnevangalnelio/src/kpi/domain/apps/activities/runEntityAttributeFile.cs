/*
 * Describes a file held by an attribute; batchDomainKey and batchId are left out of the JSON when
 * null.
 */
using Newtonsoft.Json;

namespace alnevan.galnelio.kpi.domain.apps.activities
{   public class runEntityAttributeFile
    {
        public string identifier { get; set; }

        public string name { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string batchDomainKey { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string batchId { get; set; }
    }
}
