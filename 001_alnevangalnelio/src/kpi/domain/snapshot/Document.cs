/*
 * Abstract base for snapshot manifest entries that writes the shared EntityId and FileName
 * properties to a Newtonsoft JsonTextWriter, in async and blocking forms.
 */
using alnevan.galnelio.file;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.snapshot
{
    public abstract class Document : IJsonStreamable
    {
        public long EntityId { get; set; }
        public string FileName { get; set; }
        public string Subdirectory { get; set; }

        /// <summary>
        /// Writes bare properties, not an enclosing object; subclasses open the object, call this,
        /// then add their own fields. Subdirectory is not written.
        /// </summary>
        public virtual async Task SerializeAsync(JsonTextWriter writer)
        {
            await writer.WritePropertyNameAsync("EntityId");
            await writer.WriteValueAsync(EntityId);
            await writer.WritePropertyNameAsync("FileName");
            await writer.WriteValueAsync(FileName);
        }

        public void Serialize(JsonTextWriter writer)
        {
            writer.WritePropertyName("EntityId");
            writer.WriteValue(EntityId);
            writer.WritePropertyName("FileName");
            writer.WriteValue(FileName);
        }
    }
}
