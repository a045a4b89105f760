using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace alnevan.galnelio.kpi.domain.analytics
{
    /// <summary>
    /// When an analytics dashboard was last refreshed. The service's fields are kept as they arrive, so the object goes back unchanged when it is sent.
    /// </summary>
    public class AnalyticsDashboardLastRefresh
    {
        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; } = new Dictionary<string, JToken>();
    }
}
