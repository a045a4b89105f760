/*
 * Document subtype carrying an entity's definition name and attributes, written as one JSON object
 * that adds EntityDefName and an Attributes array to the base fields.
 */
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.snapshot
{
    public class EntityDocument : Document
    {
        public string EntityDefName { get; set; }
        public EntityAttribute[] Attributes { get; set; }

        public override async Task SerializeAsync(JsonTextWriter writer)
        {
            // The object is opened here because base.SerializeAsync writes only bare properties.
            await writer.WriteStartObjectAsync();
            await base.SerializeAsync(writer);
            await writer.WritePropertyNameAsync("EntityDefName");
            await writer.WriteValueAsync(EntityDefName);
            await writer.WritePropertyNameAsync("Attributes");
            await writer.WriteStartArrayAsync();
            // A null Attributes array still produces an empty Attributes array rather than
            // omitting the key.
            if (Attributes != null)
            {
                foreach (var a in Attributes) await a.SerializeAsync(writer);
            }
            await writer.WriteEndArrayAsync();
            await writer.WriteEndObjectAsync();
        }
    }
}
