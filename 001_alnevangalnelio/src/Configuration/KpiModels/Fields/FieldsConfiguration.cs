/*
 * Per-field display settings keyed by field name, each with a label and two BooleanType flags.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using alnevan.galnelio.common;

namespace alnevan.galnelio.Configuration.KpiModels.Fields
{
    public class FieldConfiguration
    {
        public string Label { get; set; }

        /// <summary>
        /// StringEnumConverter makes Json.NET write and read these enums by name instead of by
        /// number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public BooleanType IsRequired { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public BooleanType IsVisible { get; set; }
    }

    public class FieldsConfiguration
    {
        public FieldsConfiguration()
        {
            // Starts empty, so Values is non-null after construction.
            this.Values = new Dictionary<string, FieldConfiguration>();
        }

        public SourceType SourceType { get; set; }

        public Dictionary<string, FieldConfiguration> Values { get; set; }
    }
}
