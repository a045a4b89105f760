/*
 * Default entity definitions grouped by list key. TryCreateAndGetEntityDef first finds or creates
 * the list, then finds or creates the named definition inside it. Repeated calls with the same
 * pair therefore return the same object, and a newly made definition starts with an empty
 * attribute map.
 */
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using alnevan.galnelio.common;

namespace alnevan.galnelio.Configuration.KpiModels.Defaults
{
    public class DefaultsConfiguration
    {
        public DefaultsConfiguration()
        {
            this.Lists = new Dictionary<string, List<EntityDefConfiguration>>();
        }

        public Dictionary<string, List<EntityDefConfiguration>> Lists { get; set; }

        public EntityDefConfiguration TryCreateAndGetEntityDef(string listKey, string entityDefName)
        {
            // A missing key gets a new empty list that is stored right away, so the definition
            // added below lands in the dictionary.
            if (!this.Lists.TryGetValue(listKey, out var list))
            {
                list = new List<EntityDefConfiguration>();

                this.Lists.Add(listKey, list);
            }

            // Name comparison is exact and case-sensitive; if two entries share a name, the first
            // one is returned.
            var entityDef = list.FirstOrDefault((e) => e.Name == entityDefName);

            if (entityDef == null)
            {
                entityDef = new EntityDefConfiguration() { Name = entityDefName, Attributes = new Dictionary<string, string>() };

                list.Add(entityDef);
            }

            return entityDef;
        }
    }

    public class EntityDefConfiguration
    {
        public string Name { get; set; }

        public Dictionary<string, string> Attributes { get; set; }

        public SourceType SourceType { get; set; }

    }
}
