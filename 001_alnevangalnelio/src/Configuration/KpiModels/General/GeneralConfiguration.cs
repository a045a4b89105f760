/*
 * General settings: a source type, a label, and an enabled flag where null means unset.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace alnevan.galnelio.Configuration.KpiModels.General
{
    public class GeneralConfiguration
    {
        public SourceType SourceType { get; set; }

        public bool? IsEnabled { get; set; }

        public string Label { get; set; }
    }
}
