/*
 * Schema of one entity definition: its name plus a string-keyed attribute map that starts empty.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.datasource.schema
{
    public class EntitySchema(string entityDefName)
    {
        public string EntityDefName { get; set; } = entityDefName; 
        public IDictionary<string, EntitySchemaAttribute> Attributes { get; set; } = new Dictionary<string, EntitySchemaAttribute>();
    }
}
