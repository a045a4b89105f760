using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace alnevan.galnelio.kpi.domain.environmentcopy
{
    /// <summary>
    /// An environment copy export to start. The service's fields are kept as they arrive, so the object goes back unchanged when it is sent.
    /// </summary>
    public class EnvironmentCopyExportJob
    {
        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; } = new Dictionary<string, JToken>();
    }
}
