/*
 * Data-store settings: an enabled flag and app names, on top of what StaticAppConfiguration
 * provides.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace alnevan.galnelio.Configuration.KpiModels.DataStore
{
    public class DataStoreConfiguration : StaticAppConfiguration
    {
        public bool IsEnabled { get; set; }

        public List<string> Apps { get; set; }
    }
}
