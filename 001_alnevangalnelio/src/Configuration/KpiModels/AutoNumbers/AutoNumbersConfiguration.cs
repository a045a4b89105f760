/*
 * Auto-number settings keyed by name, each a list of JSON token maps. The constructor starts with
 * an empty dictionary, and SourceType can be set only inside this assembly.
 */
using System.Collections.Generic;
using alnevan.galnelio.common;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace alnevan.galnelio.Configuration.KpiModels.AutoNumbers
{
    public class AutoNumbersConfiguration
    {
        public AutoNumbersConfiguration()
        {
            this.AutoNumbers = new Dictionary<string, List<Dictionary<string, JToken>>>();
        }

        public Dictionary<string, List<Dictionary<string, JToken>>> AutoNumbers { get; set; }

        public SourceType SourceType { get; internal set; }
    }
}
