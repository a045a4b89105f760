using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace alnevan.galnelio.annotations.stamps.configuration;

/// <summary>
/// The user's stamp preferences. The service's fields are kept as they arrive, so the object goes
/// back unchanged when it is sent.
/// </summary>
public class MarkupStampPreferences
{
    [JsonExtensionData]
    public IDictionary<string, JToken> Fields { get; set; } = new Dictionary<string, JToken>();
}
