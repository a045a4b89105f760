/*
 * Request for one page of activities; Json.NET rejects a payload whose Email is missing or null.
 */
using Newtonsoft.Json;

namespace alnevan.galnelio.launch
{
    public class ActivityFetchRequest
    {
        [JsonProperty(PropertyName = "Email", Required = Required.Always)]
        public string Email { get; set; }

        public int PageSize { get; set; }

        public int PageIndex { get; set; }
    }
}
