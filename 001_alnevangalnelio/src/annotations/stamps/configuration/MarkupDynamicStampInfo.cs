using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace alnevan.galnelio.annotations.stamps.configuration;

/// <summary>
/// A dynamic stamp filled in for one entity. The service's fields are kept as they arrive, so the
/// object goes back unchanged when it is sent.
/// </summary>
public class MarkupDynamicStampInfo
{
    [JsonExtensionData]
    public IDictionary<string, JToken> Fields { get; set; } = new Dictionary<string, JToken>();
}
