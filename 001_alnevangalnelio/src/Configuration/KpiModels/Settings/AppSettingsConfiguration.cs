/*
 * Per-app settings: a source type, free-form string values and two cost configuration objects, all
 * settable.
 */
using System.Collections.Generic;
using alnevan.galnelio.cost.feature.configuration;

namespace alnevan.galnelio.Configuration.KpiModels.Settings
{
    public class AppSettingsConfiguration
    {
        public AppSettingsConfiguration()
        {
            // Values starts empty rather than null, so callers can add entries directly.
            Values = new Dictionary<string, string>();
        }
        
        public SourceType SourceType { get; set; }

        public Dictionary<string, string> Values { get; set; }

        public CostProjectConfigurationSettings CostProjectConfigurationSettings { get; set; }

        public CostConfigurationSetting CostConfiguration { get; set;}
    }
}
