/*
 * Launch access request carrying the user's email, app host key and version, an optional code and
 * page size, a culture and a launch mode.
 */
using Newtonsoft.Json;

namespace alnevan.galnelio.launch
{
    public class LaunchAccessRequest
    {
        [JsonProperty(PropertyName = "Email", Required = Required.Always)]
        public string Email
        {
            get;
            set;
        }

        public string AppHostKey { get; set; }

        public string AppHostVersion { get; set; }

        public int? Code { get; set; }

        public int? PageSize { get; set; }

        public string CultureCode { get; set; }

        public LaunchMode LaunchMode { get; set; }

        public LaunchAccessRequest()
        {
            // The culture defaults to "en", so a request deserialized or built without one still
            // names a culture.
            CultureCode = "en";
        }
    }
}
