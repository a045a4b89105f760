using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace alnevan.galnelio.kpi.onboarding
{
    /// <summary>
    /// What an invitation brings along with it. The service's fields are kept as they arrive, so the object goes back unchanged when it is sent.
    /// </summary>
    public class InvitationArtifacts
    {
        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; } = new Dictionary<string, JToken>();
    }
}
