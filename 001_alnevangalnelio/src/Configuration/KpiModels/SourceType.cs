using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace alnevan.galnelio.Configuration.KpiModels;

/// <summary>
/// Serialized by name, so renaming a member changes the JSON and stops old payloads from reading
/// back.
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum SourceType
{
    Inherit,   // Refers to an Entity Attribute
    Override,
}
